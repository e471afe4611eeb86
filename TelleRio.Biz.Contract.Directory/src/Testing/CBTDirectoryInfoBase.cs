namespace TelleRio.Biz.Contract.Directory.Testing
{
    /// <summary>
    ///  测评中心目录信息基类。
    /// </summary>
    public abstract class CBTDirectoryInfoBase
    {
        /// <summary>
        /// 获取测评中心根目录。
        /// </summary>
        /// <returns>返回测评中心根目录的绝对路径。</returns>
        public abstract string GetDirPath();

        /// <summary>
        /// 获取<c>测评客户端本地目录</c>的绝对路径。
        /// </summary>
        /// <returns>返回<c>测评客户端本地目录</c>的绝对路径。</returns>
        public abstract string GetClientDirPath();

        /// <summary>
        /// 获取<c>测评服务器本地目录</c>的绝对路径。
        /// </summary>
        /// <returns>返回<c>测评服务器本地目录</c>的绝对路径。</returns>
        public abstract string GetServerDirPath();

        /// <summary>
        /// 获取<c>文件服务目录</c>的绝对路径。
        /// </summary>
        /// <returns>返回<c>文件服务目录</c>的绝对路径。</returns>
        public abstract string GetFileServerDirPath();

        /// <summary>
        /// 获取<c>监管端本地目录</c>的绝对路径。
        /// </summary>
        /// <returns>返回<c>监管端本地目录</c>的绝对路径。</returns>
        public abstract string GetManagingDirPath();
    }
}
