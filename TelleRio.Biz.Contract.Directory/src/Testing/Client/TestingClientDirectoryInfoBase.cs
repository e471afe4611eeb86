namespace TelleRio.Biz.Contract.Directory.Testing.Client
{
    /// <summary>
    ///  测评客户端本地目录信息基类
    /// </summary>
    public abstract class TestingClientDirectoryInfoBase
    {
        /// <summary>
        /// 获取<c>测评客户端本地目录</c>的绝对路径。
        /// </summary>
        /// <returns>返回<c>测评客户端本地目录</c>的绝对路径。</returns>
        public abstract string GetDirPath();

        /// <summary>
        /// 获取<c>考生空间目录</c>的路径。
        /// </summary>
        /// <returns>返回<c>考生空间目录</c>的路径。</returns>
        public abstract string GetCandidateSpaceDirPath();

        /// <summary>
        /// 指定的个人账户(SID)，获取考生工作台目录的绝对路径。
        /// </summary>
        /// <param name="candidateSID">个人账户SID。</param>
        /// <returns><c>考生工作台目录</c>的路径。</returns>
        /// <exception cref="System.ArgumentNullException">当candidateSID为null时。</exception>
        public abstract string GetCandidateDirPath(string candidateSID);
    }
}
