/*
 * Abstract contract for the server area: the paper data space with one package folder per paper
 * SID, the output space with its package temp folder (one folder per apply-assessment), and the log
 * space.
 */
namespace TelleRio.Biz.Contract.Directory.Testing.Server
{
    public abstract class TestingServerDirectoryInfoBase
    {
        public abstract string GetDirPath();

        public abstract string GetPaperDataSpaceDirPath();

        public abstract string GetPaperDataPackageDirPath(string paperSID);

        /// <summary>
        /// Like GetPaperDataPackageDirPath, but gives null when the paper's package folder is not
        /// on disk.
        /// </summary>
        public abstract string FindPaperDataPackageDirPath(string paperSID);

        public abstract string GetOutputSpaceDirPath();

        public abstract string GetOutputPackageTempDirPath();

        public abstract string GetOutputApplyPackageTempDirPath(string applyAssessment);

        public abstract string GetLogSpaceDirPath();
    }
}
