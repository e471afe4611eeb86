/*
 * Places every packaging artefact directly in one packaging root, with no subfolders. The divide
 * list gets a default name taken from DataPackageDivideListNaming, while data segments, resource
 * package lists and resource packages use names supplied by the caller. Because all kinds share
 * the root, a data segment and a resource package given the same name resolve to the same file.
 */
namespace TelleRio.Biz.Contract.Directory.Testing.Packaging.Extends.FileSystem
{
    /// <summary>
    /// 测评打包目录信息的文件系统实现。
    /// </summary>
    public class FSTestingPackagingDirectoryInfo : TestingPackagingDirectoryInfoBase
    {
        private static string GetDataPackageDivideListName()
        {
            // Read on each call rather than cached, so the divide list path follows DefaultName as
            // it stands at the moment of the call.
            return Support.Packaging.Division.DataPackageDivideListNaming.DefaultName;
        }

        private string x;
        /// <summary>
        /// 获取或设置测评打包根目录的绝对路径。
        ///  <value>测评打包根目录的绝对路径。</value>
        /// </summary>
        public string PackagingDirPath
        {
            get { return this.x; }
            set { this.x = value; }
        }

        /// <summary>
        /// 使用指定的<c>测评打包根目录路径</c>，创建<c>FSTestingPackagingDirectoryInfo</c>对象的新实例。
        /// </summary>
        /// <param name="packagingDirPath">指定的<c>测评打包根目录路径</c></param>
        public FSTestingPackagingDirectoryInfo(string packagingDirPath)
        { this.PackagingDirPath = packagingDirPath; }

        #region TestingPackagingDirectoryInfoBase 成员

        /// <summary>
        /// 获取测评打包根目录的绝对路径。
        /// </summary>
        /// <returns>返回测评打包根目录的绝对路径。</returns>
        public override string GetDirPath()
        {
            return this.PackagingDirPath;
        }

        /// <summary>
        /// 获取试卷数据包分包规则描述的绝对路径。
        /// </summary>
        /// <returns>返回试卷数据包分包规则描述的绝对路径。</returns>
        public override string GetDataPackageDivideListPath()
        {
            return System.IO.Path.Combine(GetDirPath(), FSTestingPackagingDirectoryInfo.GetDataPackageDivideListName());
        }

        /// <summary>
        /// 获取数据包分段的绝对路径。
        /// </summary>
        /// <param name="dataSegmentName">指定的数据包分段包文件名。</param>
        /// <returns>返回数据包分段包的绝对路径。</returns>
        public override string GetDataSegmentPath(string dataSegmentName)
        {
            // The name is used exactly as given: no extension is added and nothing is checked.
            // Path.Combine returns a rooted name unchanged, ignoring the packaging root, and a
            // null name throws ArgumentNullException; the two resource getters below behave the
            // same way.
            return System.IO.Path.Combine(GetDirPath(), dataSegmentName);
        }

        /// <summary>
        /// 获取类型资源包列表(每个类型资源可能包含多个压缩文件)的绝对路径。
        /// </summary>
        /// <param name="resourcePackageListName">指定的类型资源包列表(每个类型资源可能包含多个压缩文件)名。</param>
        /// <returns>返回类型资源包列表(每个类型资源可能包含多个压缩文件)的绝对路径。</returns>
        public override string GetResourcePackageListPath(string resourcePackageListName)
        {
            return System.IO.Path.Combine(GetDirPath(), resourcePackageListName);
        }

        /// <summary>
        /// 获取类型资源包压缩文件的绝对路径。
        /// </summary>
        /// <param name="resourcePackageName">指定的类型资源包压缩文件名。</param>
        /// <returns>返回类型资源包压缩文件的绝对路径。</returns>
        public override string GetResourcePackagePath(string resourcePackageName)
        {
            return System.IO.Path.Combine(GetDirPath(), resourcePackageName);
        }
        #endregion
    }
}
