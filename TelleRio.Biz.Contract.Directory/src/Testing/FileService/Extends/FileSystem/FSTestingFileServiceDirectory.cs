/*
 * Wraps a file-service root path in an FSTestingFileServiceDirectoryInfo and hands out directory
 * objects built from the paths that info computes. The static CreateDirectory works apart from any
 * instance: it builds its own info from the given root and passes the download, candidate and
 * upload space paths to FSDirectory.EnsureExsits, in that order. Instance methods read the
 * DirectoryInfo property on every call. Replacing it therefore changes the paths of objects
 * created afterwards, but not of objects already handed out.
 */
using TelleRio.Biz.Contract.Directory.Common.Extends.FileSystem;

namespace TelleRio.Biz.Contract.Directory.Testing.FileService.Extends.FileSystem
{
    /// <summary>
    ///  文件服务目录。
    /// </summary>
    public class FSTestingFileServiceDirectory : ITestingFileServiceDirectory
    {
        /// <summary>
        ///  使用指定的文件服务根目录路径，创建<c>评测文件服务目录</c>对象的新实例。
        /// </summary>
        /// <param name="directoryInfo">指定的<c>评测文件服务目录信息</c>对象。</param>
        public FSTestingFileServiceDirectory(FSTestingFileServiceDirectoryInfo directoryInfo)
        {
            this.DirectoryInfo = directoryInfo;
        }

        /// <summary>
        ///  使用指定的文件服务根目录路径，创建<c>评测文件服务目录</c>对象的新实例。
        /// </summary>
        /// <param name="dirPath">指定的<c>文件服务目录</c>路径。</param>
        public FSTestingFileServiceDirectory(string dirPath)
            : this(new FSTestingFileServiceDirectoryInfo(dirPath))
        {
        }

        /// <summary>
        ///  创建<c>评测文件服务目录</c>下的各子目录。
        /// </summary>
        /// <param name="fileServiceDirPath">指定的文件服务目录路径。</param>
        public static void CreateDirectory(string fileServiceDirPath)
        {
            // fileServiceDirPath is not checked here for null or empty; it goes straight into a
            // fresh info object, so the result never depends on any instance's DirectoryInfo.
            FSTestingFileServiceDirectoryInfo dirInfo = new FSTestingFileServiceDirectoryInfo(fileServiceDirPath);

            FSDirectory.EnsureExsits(dirInfo.GetDownloadSpaceDirPath());

            FSDirectory.EnsureExsits(dirInfo.GetDownloadAccountSpaceDirPath());

            FSDirectory.EnsureExsits(dirInfo.GetDownloadCandidateSpaceDirPath());

            FSDirectory.EnsureExsits(dirInfo.GetDownloadResourceSpaceDirPath());

            //*****************************************************************************//

            FSDirectory.EnsureExsits(dirInfo.GetCandidateSpaceDirPath());

            FSDirectory.EnsureExsits(dirInfo.GetCandidatePhotoSpaceDirPath());

            //*****************************************************************************//

            FSDirectory.EnsureExsits(dirInfo.GetUploadSpaceDirPath());

            FSDirectory.EnsureExsits(dirInfo.GetUploadReplySpaceDirPath());
        }

        /// <summary>
        /// Holds the info given to the constructor or the DirectoryInfo setter, with no null check.
        /// The getters below dereference it, so a null value fails with NullReferenceException on
        /// the first call.
        /// </summary>
        private FSTestingFileServiceDirectoryInfo r;
        /// <summary>
        ///  获取或设置评测文件服务目录信息。
        ///  <value>评测文件服务目录信息。</value>
        /// </summary>
        public FSTestingFileServiceDirectoryInfo DirectoryInfo
        {
            get { return this.r; }
            set { this.r = value; }
        }

        #region ITestingFileServiceDirectory 成员

        /// <summary>
        ///  获取评测文件服务目录信息。
        /// </summary>
        /// <returns>返回评测文件服务目录信息。</returns>
        public TestingFileServiceDirectoryInfoBase GetDirectoryInfo()
        {
            return this.DirectoryInfo;
        }

        /// <summary>
        /// 获取评测回复空间目录操作对象。
        /// </summary>
        /// <returns>返回评测回复空间目录操作对象。</returns>
        public Reply.ITestingReplySpaceDirectory GetTestingReplySpaceDirectory()
        {
            // A new reply-space object is built on each call from the upload reply space path,
            // which is also one of the paths CreateDirectory passes to EnsureExsits. The object
            // receives only the path string, so later changes to DirectoryInfo do not reach
            // objects already returned.
            return new Reply.Extends.FileSystem.FSTestingReplySpaceDirectory(this.DirectoryInfo.GetUploadReplySpaceDirPath());
        }

        /// <summary>
        ///  获取人员机器部署包目录操作对象。
        /// </summary>
        /// <param name="candidateSID">指定人员SID。</param>
        /// <returns>返回人员机器部署包目录操作对象。</returns>
        public ITestingPackageDeployDirectory GetTestingPackageDeployDirectory(string candidateSID)
        {
            // The per-candidate package path is passed straight through; neither this method nor
            // CreateDirectory sends it to EnsureExsits.
            return new FSTestingPackageDeployDirectory(this.DirectoryInfo.GetDownloadCandidatePackageDirPath(candidateSID));
        }
        #endregion
    }
}
