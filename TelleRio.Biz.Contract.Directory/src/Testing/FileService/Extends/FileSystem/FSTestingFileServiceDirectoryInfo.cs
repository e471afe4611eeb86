/*
 * File-system version of the file service layout. Segments are joined with Path.Combine, and a
 * candidate's package folder holds one folder per assessment SID with the divide list (named by
 * DataPackageDivideListNaming) and the data segments.
 */
using TelleRio.Biz.Contract.Directory.Common.Extends.FileSystem;

namespace TelleRio.Biz.Contract.Directory.Testing.FileService.Extends.FileSystem
{
    /// <summary>
    ///  文件服务目录信息。
    /// </summary>
    public class FSTestingFileServiceDirectoryInfo : TestingFileServiceDirectoryInfoBase
    {
        public FSTestingFileServiceDirectoryInfo(string fileServiceDirPath)
            : base(fileServiceDirPath)
        {
        }

        protected override string CombinePaths(params string[] paths)
        {
            return FSDirectory.CombinePath(paths);
        }

        public override string GetDownloadCandidatePackageDivideListPath(string candidateSID, string assessmentSID)
        {
            return this.CombinePaths(this.GetDownloadCandidatePackageDirPath(candidateSID), assessmentSID,
                Support.Packaging.Division.DataPackageDivideListNaming.DefaultName);
        }

        public override string GetDownloadCandidatePackageSegmentPath(string candidateSID, string assessmentSID, string dataSegmentName)
        {
            return this.CombinePaths(this.GetDownloadCandidatePackageDirPath(candidateSID), assessmentSID, dataSegmentName);
        }
    }
}
