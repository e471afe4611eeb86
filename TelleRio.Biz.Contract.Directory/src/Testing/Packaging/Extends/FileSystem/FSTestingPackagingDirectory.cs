/*
 * Holds an FSTestingPackagingDirectoryInfo for one packaging root and exposes it through the
 * ITestingPackagingDirectory contract; the string constructor wraps the path in a new info object.
 * The server directory builds one of these per apply-package temp folder. All packaging file paths
 * are then computed by the info that GetDirectoryInfo returns, which is the very object the
 * DirectoryInfo property holds.
 */
namespace TelleRio.Biz.Contract.Directory.Testing.Packaging.Extends.FileSystem
{
    /// <summary>
    ///  测评打包目录。
    /// </summary>
    public class FSTestingPackagingDirectory : ITestingPackagingDirectory
    {
        /// <summary>
        ///  使用指定的测评打包目录信息，创建<c>测评打包目录</c>对象的新实例。
        /// </summary>
        /// <param name="directoryInfo">指定的<c>测评打包目录信息</c>对象。</param>
        public FSTestingPackagingDirectory(FSTestingPackagingDirectoryInfo directoryInfo)
        {
            this.DirectoryInfo = directoryInfo;
        }

        /// <summary>
        ///  使用指定的测评打包根目录路径，创建<c>测评打包目录</c>对象的新实例。
        /// </summary>
        /// <param name="dirPath">指定的<c>包目录</c>路径。</param>
        public FSTestingPackagingDirectory(string dirPath)
            : this(new FSTestingPackagingDirectoryInfo(dirPath))
        {
        }

        private FSTestingPackagingDirectoryInfo t;
        /// <summary>
        ///  获取或设置测评打包目录信息。
        ///  <value>测评打包目录信息。</value>
        /// </summary>
        public FSTestingPackagingDirectoryInfo DirectoryInfo
        {
            get { return this.t; }
            set { this.t = value; }
        }

        #region ITestingPackagingDirectory 成员
        /// <summary>
        ///  获取测评打包目录信息。
        /// </summary>
        /// <returns>返回测评打包目录信息。</returns>
        public TestingPackagingDirectoryInfoBase GetDirectoryInfo()
        {
            return this.DirectoryInfo;
        }
        #endregion
    }
}
