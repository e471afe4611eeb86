/*
 * Ties a server root path to an FSTestingServerDirectoryInfo and builds directory objects for
 * paper data packages, apply-package packaging output and logs from the paths that info computes.
 * CreateDirectory is static and builds its own info, passing the paper data, output, output
 * package temp and log paths to FSDirectory.EnsureExsits. The class also implements the
 * paper-package directory provider interface, so callers holding only that interface reach the
 * same paper data paths. Every method reads DirectoryInfo at call time and returns a new object,
 * so nothing is cached between calls.
 */
using TelleRio.Biz.Contract.Directory.Common.Extends.FileSystem;

namespace TelleRio.Biz.Contract.Directory.Testing.Server.Extends.FileSystem
{
    /// <summary>
    ///  测评服务器目录。
    /// </summary>
    public class FSTestingServerDirectory : ITestingServerDirectory
        , Testing.Package.ITestingPaperPackageDirectoryProvider
    {
        /// <summary>
        /// Set by the constructor or the DirectoryInfo setter, with no null check. Every instance
        /// method dereferences it, so it must be non-null before any of them is called, or they
        /// throw NullReferenceException.
        /// </summary>
        private FSTestingServerDirectoryInfo s;

        /// <summary>
        ///  创建<c>评测服务器本地目录</c>下的各子目录。
        /// </summary>
        /// <param name="serverDirPath">指定的服务器本地目录路径。</param>
        public static void CreateDirectory(string serverDirPath)
        {
            Server.Extends.FileSystem.FSTestingServerDirectoryInfo serverDirInfo = new Server.Extends.FileSystem.FSTestingServerDirectoryInfo(serverDirPath);

            FSDirectory.EnsureExsits(serverDirInfo.GetPaperDataSpaceDirPath());

            FSDirectory.EnsureExsits(serverDirInfo.GetOutputSpaceDirPath());

            FSDirectory.EnsureExsits(serverDirInfo.GetOutputPackageTempDirPath());

            FSDirectory.EnsureExsits(serverDirInfo.GetLogSpaceDirPath());
        }

        /// <summary>
        ///  使用指定的<c>评测服务器本地目录信息</c>，创建<c>评测服务器本地目录</c>对象的新实例。
        /// </summary>
        /// <param name="directoryInfo">指定的<c>评测服务器本地目录信息</c>对象。</param>
        public FSTestingServerDirectory(FSTestingServerDirectoryInfo directoryInfo)
        {
            this.DirectoryInfo = directoryInfo;
        }

        /// <summary>
        ///  使用指定的服务器本地目录路径，创建<c>评测服务器本地目录</c>对象的新实例。
        /// </summary>
        /// <param name="dirPath">指定的<c>服务器本地目录</c>路径。</param>
        public FSTestingServerDirectory(string dirPath)
            : this(new FSTestingServerDirectoryInfo(dirPath))
        {
        }

        /// <summary>
        ///  获取或设置评测服务器本地目录信息。
        ///  <value>评测服务器本地目录信息。</value>
        /// </summary>
        public FSTestingServerDirectoryInfo DirectoryInfo
        {
            get { return this.s; }
            set { this.s = value; }
        }

        #region ITestingServerDirectory 成员
        /// <summary>
        ///  获取评测服务器本地目录信息。
        /// </summary>
        /// <returns>返回评测服务器本地目录信息。</returns>
        public TestingServerDirectoryInfoBase GetDirectoryInfo()
        {
            return this.DirectoryInfo;
        }

        /// <summary>
        ///  获取输出申请版文件临时目录操作对象。
        /// </summary>
        /// <param name="applyAssessment">指定的申请版本。</param>
        /// <returns>返回试卷包输出目录操作对象。</returns>
        public Packaging.ITestingPackagingDirectory GetOutputApplyPackageTempDirectory(string applyAssessment)
        {
            // Unlike the other getters, this one passes the path to EnsureExsits first, and the
            // packaging object receives the return value of that call rather than the computed
            // path. Each distinct applyAssessment value gets its own temp folder.
            string outputApplyPackageTempDirPath = FSDirectory.EnsureExsits(this.DirectoryInfo.GetOutputApplyPackageTempDirPath(applyAssessment));
            return new Packaging.Extends.FileSystem.FSTestingPackagingDirectory(outputApplyPackageTempDirPath);
        }

        /// <summary>
        ///  获取日志空间目录操作对象。
        /// </summary>
        /// <returns>返回日志空间目录操作对象。</returns>
        public Log.ILogSpaceDirectory GetLogSpaceDirectory()
        {
            return new Log.Extends.FileSystem.FSLogSpaceDirectory(this.DirectoryInfo.GetLogSpaceDirPath());
        }

        #region test paper package directory
        /// <summary>
        ///  获取试卷包数据目录操作对象。
        /// </summary>
        /// <param name="paperSID">指定的试卷SID。注：相同kind相同name的试卷，其SID一定是相同的。</param>
        /// <returns>返回试卷包数据目录操作对象。</returns>
        public Package.ITestingPaperPackageDirectory GetTestingPaperPackageDir(string paperSID)
        {
            // Because papers of the same kind and name share a SID, they resolve to one package
            // folder here and share its contents.
            return new Package.Extends.FileSystem.FSTestingPaperPackageDirectory(this.DirectoryInfo.GetPaperDataPackageDirPath(paperSID));
        }

        /// <summary>
        ///  获取试卷包数据目录操作对象。
        /// </summary>
        /// <param name="assessmentSID">指定的活动SID。</param>
        /// <param name="paperSID">指定的试卷SID。注：相同kind相同name的试卷，其SID一定是相同的。</param>
        /// <returns>返回试卷包数据目录操作对象。</returns>
        public Package.ITestingPaperPackageDirectory GetTestingPaperPackageDir(string assessmentSID, string paperSID)
        {
            // assessmentSID takes no part in the path, so this overload returns the same folder as
            // the one-argument overload for the same paperSID.
            return new Package.Extends.FileSystem.FSTestingPaperPackageDirectory(this.DirectoryInfo.GetPaperDataPackageDirPath(paperSID));
        }

        /// <summary>
        ///  获取试卷包数据目录操作对象。
        /// </summary>
        /// <param name="paperSID">指定的试卷SID。注：相同kind相同name的试卷，其SID一定是相同的。</param>
        /// <returns>返回试卷包数据目录操作对象。</returns>
        public Package.ITestingPaperPackageDirectory FindTestingPaperPackageDir(string paperSID)
        {
            // Wraps the result the same way as GetTestingPaperPackageDir, but takes the path from
            // FindPaperDataPackageDirPath, so any difference in how the folder is located lies in
            // that method.
            return new Package.Extends.FileSystem.FSTestingPaperPackageDirectory(this.DirectoryInfo.FindPaperDataPackageDirPath(paperSID));
        }
        #endregion
        #endregion
    }
}
