/*
 * Defines the file layout contract for a template-plus-data test item package: a template file and
 * a data file, each in a plain and an encrypted form, plus numbered sub-item template files. Each
 * file is addressed either by name or by full path. The only state is the package root,
 * ItemDirPath, which GetDirPath returns and from which derived classes build every file path, so
 * resetting the root moves all of them together.
 */
namespace TelleRio.Biz.Contract.Directory.Testing.Package.Xslt
{
    /// <summary>
    /// 模板/数据测评项包目录信息基类。
    /// </summary>
    public abstract class XsltTestingItemPackageDirectoryInfoBase : TestingItemPackageDirectoryInfoBase
    {
        /// <summary>
        /// 获取模板文件的名称。
        /// </summary>
        /// <returns>返回模板文件名称。</returns>
        public abstract string GetTemplateFileName();

        /// <summary>
        /// 获取加密的模板文件的名称。
        /// </summary>
        /// <returns>返回加密的模板文件名称。</returns>
        public abstract string GetTemplateFileNameWithCryp();

        /// <summary>
        /// 获取模板文件的路径。
        /// </summary>
        /// <returns>返回模板文件的路径。</returns>
        public abstract string GetTemplateFilePath();

        /// <summary>
        /// 获取加密的模板文件的路径。
        /// </summary>
        /// <returns>加密的模板文件的路径。</returns>
        public abstract string GetTemplateFilePathWithCryp();

        /// <summary>
        /// 获取数据文件的名称。
        /// </summary>
        /// <returns>返回数据文件的名称。</returns>
        public abstract string GetDataFileName();

        /// <summary>
        /// 获取加密的数据文件的名称。
        /// </summary>
        /// <returns>返回加密的数据文件的名称。</returns>
        public abstract string GetDataFileNameWithCryp();

        /// <summary>
        /// 获取数据文件的路径。
        /// </summary>
        /// <returns>返回数据文件的路径。</returns>
        public abstract string GetDataFilePath();

        /// <summary>
        /// 获取加密的数据文件的路径。
        /// </summary>
        /// <returns>返回加密的数据文件的路径。</returns>
        public abstract string GetDataFilePathWithCryp();

        /// <summary>
        /// 根据指定的数据分包序号(例如"01","02")，获取相应数据分包中子项目模板文件的绝对路径。
        /// </summary>
        /// <param name="subItemSeq">数据分包序号。</param>
        /// <returns>子项目模板文件的绝对路径。</returns>
        public abstract string GetSubItemTemplateFilePath(int subItemSeq);

        /// <summary>
        /// 根据指定的数据分包序号(例如"01","02")，获取相应数据分包中子项目加密模板文件的绝对路径。
        /// </summary>
        /// <param name="subItemSeq">数据分包序号。</param>
        /// <returns>子项目加密模板文件的绝对路径。</returns>
        public abstract string GetSubItemTemplateFilePathWithCryp(int subItemSeq);

        /// <summary>
        /// Backing store for ItemDirPath. It is set by the constructor and can be replaced through
        /// the setter, with no check for null or empty in either place, and the path getters read
        /// it fresh on every call.
        /// </summary>
        private string v;
        /// <summary>
        /// 获取或已设置测评项目目录绝对路径。
        /// </summary>
        public string ItemDirPath
        {
            get { return this.v; }
            set { this.v = value; }
        }

        /// <summary>
        /// 初始化<c>XsltTestingItemPackageDirectoryInfoBase</c>类的新实例。
        /// </summary>
        /// <param name="itemDirPath">指定的项目包根目录。</param>
        public XsltTestingItemPackageDirectoryInfoBase(string itemDirPath)
        { this.ItemDirPath = itemDirPath; }

        /// <summary>
        /// 获取测评项包实际的路径。
        /// </summary>
        /// <returns>返回测评项包实际的路径。</returns>
        public override string GetDirPath()
        {
            // Returned as stored. In the file-system implementation each file path passes this
            // value to Path.Combine, which throws ArgumentNullException if the root is null.
            return this.ItemDirPath;
        }
    }
}
