/*
 * Maps the reply space root on the file service to per-candidate and per-apply folders. A
 * candidate's folder is the root joined with Identifier.GetDigest(candidate), and each apply
 * folder sits inside it, named by Identifier.GetDigest(applyAssessment).
 */
using System.IO;

namespace TelleRio.Biz.Contract.Directory.Testing.Reply.Extends.FileSystem
{
    /// <summary>
    /// 测评回复空间目录信息的文件系统实现。
    /// </summary>
    public class FSTestingReplySpaceDirectoryInfo : TestingReplySpaceDirectoryInfoBase
    {
        /// <summary>
        /// 使用指定的<c>评测文件服务下回复空间根目录路径</c>，创建<c>评测回复空间目录信息</c>对象的新实例。
        /// </summary>
        /// <param name="testingCandidateReplySpaceDirPath">指定的<c>测试文件服务下回复空间根目录路径</c>路径。</param>
        public FSTestingReplySpaceDirectoryInfo(string testingCandidateReplySpaceDirPath)
        { this.TestingCandidateReplySpaceDirPath = testingCandidateReplySpaceDirPath; }

        private string w;
        /// <summary>
        ///  获取或设置评测空间目录路径。
        ///  <value>评测空间目录路径。</value>
        /// </summary>
        public string TestingCandidateReplySpaceDirPath
        {
            get { return this.w; }
            set { this.w = value; }
        }

        #region ITestingReplySpaceDirectoryInfo 成员
        /// <summary>
        /// 获取测评回复空间根目录路径。
        /// <remarks>例如："~/userfs/upload/spaces/testing/cln_data_bt"。</remarks>
        /// </summary>
        /// <returns>返回测评回复空间根目录路径。</returns>
        public override string GetDirPath()
        {
            return this.TestingCandidateReplySpaceDirPath;
        }

        /// <summary>
        /// 获取<c>测评回复空间中的个人回复数据目录</c>。
        /// </summary>
        /// <param name="candidate">指定的个人账户。</param>
        /// <returns><c>返回测评回复空间中的个人回复数据空间目录</c>。</returns>
        public override string GetTestingCandidateReplyDirPath(string candidate)
        {
            // The folder name is whatever GetDigest returns for the account string, not the string
            // itself, so any code that locates a candidate's replies must apply the same call to
            // the same string.
            return Path.Combine(this.GetDirPath(), TelleRio.Infrastructure.DataType.Identifier.GetDigest(candidate));
        }

        /// <summary>
        /// 获取个人<c>报考版本数据目录</c>。
        /// </summary>
        /// <param name="candidate">指定的个人账户</param>
        /// <param name="applyAssessment">指定的课程版本SID。</param>
        /// <returns>返回个人<c>报考版本数据目录</c>。</returns>
        public override string GetTestingReplyPackageDirPath(string candidate, string applyAssessment)
        {
            // Built on GetTestingCandidateReplyDirPath so the two stay consistent. Passing that
            // candidate path to FSTestingCandidateReplyDirectoryInfo and calling its
            // GetTestingReplyDirPath(applyAssessment) gives this same path.
            return Path.Combine(this.GetTestingCandidateReplyDirPath(candidate), TelleRio.Infrastructure.DataType.Identifier.GetDigest(applyAssessment));
        }
        #endregion
    }
}
