/*
 * Derives the top-level folders of a test centre from one root path: the client, server,
 * file-service and managing folders are each the root joined with a fixed short folder name. The
 * root is stored as given and every getter recomputes its path from it, so changing CBTDirPath
 * moves all of them at once. Derived classes can reuse CombinePath to build deeper paths the same
 * way.
 */
namespace TelleRio.Biz.Contract.Directory.Testing.Extends.FileSystem
{
    /// <summary>
    /// <see cref="CBTDirectoryInfoBase"/>的文件系统目录实现 。
    /// </summary>
    public class FSCBTDirectoryInfo : CBTDirectoryInfoBase
    {
        /// <summary>
        /// 测评中心根目录的目录名常量。
        /// </summary>
        public const string DIR_NAME_CBT = "CBT";

        /// <summary>
        /// 测评客户端本地目录的目录名常量。
        /// </summary>
        public const string DIR_NAME_CLIENT = "CLN";

        /// <summary>
        /// 测评服务器本地目录的目录名常量。
        /// </summary>
        public const string DIR_NAME_SERVER = "SEV";

        /// <summary>
        /// 文件服务目录的目录名常量。
        /// </summary>
        public const string DIR_NAME_FILESERVER = "FL_SEV";

        /// <summary>
        /// 监管端本地目录的目录名常量。
        /// </summary>
        public const string DIR_NAME_MANAGING = "MNG";

        /// <summary>
        /// 使用指定的<c>测评中心根目录</c>路径，创建<c>测评中心目录信息</c>对象的新实例。
        /// </summary>
        /// <param name="cbtDirPath">指定的<c>测评中心根目录</c>路径。</param>
        public FSCBTDirectoryInfo(string cbtDirPath)
        { this.CBTDirPath = cbtDirPath; }

        private string u;
        /// <summary>
        /// 获取或设置考试中心根目录的路径。
        /// </summary>
        /// <value>考试中心根目录的路径。</value>
        public string CBTDirPath
        {
            get { return this.u; }
            set { this.u = value; }
        }

        /// <summary>
        /// 将目录或文件名路径，合并为一完成的绝对路径。
        /// </summary>
        /// <param name="paths">要合并的目录名或文件名路径。</param>
        /// <returns>返回合并后的绝对路径字符串。</returns>
        protected string CombinePath(params string[] paths)
        {
            // Path.Combine throws ArgumentNullException if any part is null, so a null CBTDirPath
            // fails here. A rooted later part makes it discard every part before it.
            return System.IO.Path.Combine(paths);
        }

        #region ICBTDirectoryInfo 成员
        /// <summary>
        /// 获取考试中心根目录的路径。
        /// </summary>
        /// <returns>返回考试中心根目录的路径。</returns>
        public override string GetDirPath()
        {
            // Returned unchanged, with no trimming or validation. The four folder getters all call
            // this method, so a subclass that overrides it moves all of them.
            return this.CBTDirPath;
        }

        /// <summary>
        /// 获取<c>测评客户端本地目录</c>的绝对路径。
        /// </summary>
        /// <returns>返回<c>测评客户端本地目录</c>的绝对路径。</returns>
        public override string GetClientDirPath()
        {
            // With CBTDirPath "D:\Exam" this gives "D:\Exam\CLN". The result is absolute only if
            // the root is; an empty root yields just "CLN", which is relative to the current
            // directory.
            return this.CombinePath(this.GetDirPath(), FSCBTDirectoryInfo.DIR_NAME_CLIENT);
        }

        /// <summary>
        /// 获取<c>测评服务器本地目录</c>的绝对路径。
        /// </summary>
        /// <returns>返回<c>测评服务器本地目录</c>的绝对路径。</returns>
        public override string GetServerDirPath()
        {
            return this.CombinePath(this.GetDirPath(), FSCBTDirectoryInfo.DIR_NAME_SERVER);
        }

        /// <summary>
        /// 获取<c>文件服务目录</c>的绝对路径。
        /// </summary>
        /// <returns>返回<c>文件服务目录</c>的绝对路径。</returns>
        public override string GetFileServerDirPath()
        {
            return this.CombinePath(this.GetDirPath(), FSCBTDirectoryInfo.DIR_NAME_FILESERVER);
        }

        /// <summary>
        /// 获取<c>监管端本地目录</c>的绝对路径。
        /// </summary>
        /// <returns>返回<c>监管端本地目录</c>的绝对路径。</returns>
        public override string GetManagingDirPath()
        {
            // The folder names used here are public consts, which are copied at compile time into
            // any assembly that reads them. Renaming one needs those assemblies rebuilt, or they
            // keep the old name.
            return this.CombinePath(this.GetDirPath(), FSCBTDirectoryInfo.DIR_NAME_MANAGING);
        }
        #endregion
    }
}
