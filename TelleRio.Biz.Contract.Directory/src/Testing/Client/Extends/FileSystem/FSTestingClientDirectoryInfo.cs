/*
 * Builds the local client paths for candidate workspaces. The candidate space is the client root
 * joined with "CD_SP", and each candidate's folder sits inside it, named by the SID as shaped by
 * the injected IIdentifierFormatter. Both the root and the formatter are public fields read at
 * call time, so replacing either one changes every path computed afterwards.
 */
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Contract.Directory.Testing.Client.Extends.FileSystem
{
    /// <summary>
    /// 评测中心检测端目录信息的文件系统实现。
    /// </summary>
    public class FSTestingClientDirectoryInfo : TestingClientDirectoryInfoBase
    {
        /// <summary>
        /// 考生空间目录的目录名常量。
        /// </summary>
        public const string DIR_NAME_CANDIDATE_SPACE = "CD_SP";

        /// <summary>
        /// 考生文件回复数据空间目录的目录名常量。
        /// </summary>
        public const string DIR_NAME_CANDIDATE_FILE_REPLY_SPACE = "CD_FR_SP";

        /// <summary>
        /// 测评客户端本地目录路径。
        /// </summary>
        public string ClientDirPath;

        /// <summary>
        /// 标识号格式化器。
        /// </summary>
        public IIdentifierFormatter IdentifierFormatter;

        /// <summary>
        /// 使用指定的<c>测评客户端本地目录路径</c>，创建<c>测评客户端本地目录信息</c>对象的新实例。
        /// </summary>
        /// <param name="clientDirPath">批定的<c>测评客户端本地目录路径</c>。</param>
        /// <param name="identifierFormatter"><see cref="IIdentifierFormatter"/>的实现单例实例。</param>
        public FSTestingClientDirectoryInfo(string clientDirPath, IIdentifierFormatter identifierFormatter)
        {
            this.ClientDirPath = clientDirPath;
            // No null check is made: a null formatter is accepted here and fails with
            // NullReferenceException only when FormatSID is first called.
            this.IdentifierFormatter = identifierFormatter;
        }

        /// <summary>
        /// 将目录或文件名路径，合并为一完成的绝对路径。
        /// </summary>
        /// <param name="paths">要合并的目录名或文件名路径。</param>
        /// <returns>返回合并后的绝对路径字符串。</returns>
        protected string CombinePath(params string[] paths)
        {
            return System.IO.Path.Combine(paths);
        }

        #region ITestingClientDirectoryInfo 成员
        /// <summary>
        /// 获取<c>测评客户端本地目录</c>的绝对路径。
        /// </summary>
        /// <returns>返回<c>测评客户端本地目录</c>的绝对路径。</returns>
        public override string GetDirPath()
        {
            return this.ClientDirPath;
        }

        /// <summary>
        /// 对标识号进行格式化操作。
        /// </summary>
        /// <param name="sid">要格式化的标识号。</param>
        /// <returns>格式化后的标识号。</returns>
        protected virtual string FormatSID(string sid)
        {
            // Virtual, so a subclass can change how SIDs become folder names without touching
            // GetCandidateDirPath.
            return this.IdentifierFormatter.FormatSID(sid);
        }

        /// <summary>
        /// 获取<c>考生空间目录</c>的路径。
        /// </summary>
        /// <returns>返回<c>考生空间目录</c>的路径。</returns>
        public override string GetCandidateSpaceDirPath()
        {
            return this.CombinePath(this.GetDirPath(), DIR_NAME_CANDIDATE_SPACE);
        }

        /// <summary>
        /// 指定的个人账户(SID)，获取考生工作台目录的绝对路径。
        /// </summary>
        /// <param name="candidateSID">个人账户SID。</param>
        /// <returns><c>考生工作台目录</c>的路径。</returns>
        /// <exception cref="System.ArgumentNullException">当candidateSID为null时。</exception>
        public override string GetCandidateDirPath(string candidateSID)
        {
            // With root R and a formatter that returns F for the SID, the result is R\CD_SP\F. If
            // the formatter returns null, Path.Combine throws ArgumentNullException; what a null
            // candidateSID does first depends on the formatter.
            return this.CombinePath(this.GetCandidateSpaceDirPath(),this.FormatSID(candidateSID));
        }
        #endregion
    }
}
