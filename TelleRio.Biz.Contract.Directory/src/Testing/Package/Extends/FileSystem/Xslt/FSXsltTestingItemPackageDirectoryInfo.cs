/*
 * Fixes the file names of a template-plus-data item package and joins them onto the package root
 * from the base class. The template is ItemTemplate.xsl and the data file is Item.xml. An
 * encrypted copy is named by appending _cryp after the extension, and sub-item templates carry the
 * sub-item number between the title and the extension. Name getters return constants or
 * compile-time concatenations, while path getters combine GetDirPath() with the matching name at
 * call time, so each path is built from the name getter beside it. Stripping "_cryp" from an
 * encrypted name gives back the plain name, for example "Item.xml_cryp" becomes "Item.xml".
 */
using TelleRio.Biz.Contract.Directory.Testing.Package.Xslt;

namespace TelleRio.Biz.Contract.Directory.Testing.Package.Extends.FileSystem.Xslt
{
    /// <summary>
    /// XSL转换数据项目包目录信息文件系统实现 。
    /// </summary>
    public class FSXsltTestingItemPackageDirectoryInfo : XsltTestingItemPackageDirectoryInfoBase
    {
        /// <summary>
        /// 项目包模板文件的文件名(不包含扩展名部分)。
        /// </summary>
        public const string FILE_TITLE_TEMPLATE = "ItemTemplate";

        /// <summary>
        /// 项目包数据文件的文件名(不包含扩展名部分)。
        /// </summary>
        public const string FILE_TITLE_DATA = "Item";

        /// <summary>
        /// 项目包文件的文件扩展名。
        /// </summary>
        public const string FILE_TYPE_TEPMLATE = ".xsl";

        /// <summary>
        /// 项目包数据文件的文件扩展名。
        /// </summary>
        public const string FILE_TYPE_DATA = ".xml";

        /// <summary>
        /// 项目包模板文件的文件名常量(包含扩展名部分)。
        /// </summary>
        public const string FILE_NAME_TEMPLATE = FILE_TITLE_TEMPLATE + FILE_TYPE_TEPMLATE;

        /// <summary>
        /// 项目包数据文件的文件名常量(包含扩展名部分)。
        /// </summary>
        public const string FILE_NAME_DATA = FILE_TITLE_DATA + FILE_TYPE_DATA;

        /// <summary>
        /// 项目包子项目模板文件的子文件名(不包含扩展名部分)。
        /// </summary>
        public const string FILE_TITLE_SUBITEM_TEMPLATE = "SubItemTemplate";

        /// <summary>
        /// 加密文件的后缀。
        /// </summary>
        public const string FILE_NAME_SUFFIX_CRYP = "_cryp";

        /// <summary>
        /// 根据指定的数据分包序号，例如"01","02"，获取相应子项目模板文件的文件名。
        /// </summary>
        /// <param name="subItemSeq">数据分包序号。</param>
        /// <returns>子项目模板文件的文件名。</returns>
        private static string GetSubItemTemplateFileName(int subItemSeq)
        {
            // The number is written with the default int format and no zero padding: subItemSeq 1
            // gives "SubItemTemplate_1.xsl" and 12 gives "SubItemTemplate_12.xsl". A negative
            // number keeps its sign. Being private and static, this method depends only on its
            // argument.
            return string.Format("{0}_{1}{2}", FILE_TITLE_SUBITEM_TEMPLATE, subItemSeq, FILE_TYPE_TEPMLATE);
        }

        /// <summary>
        /// 根据指定的数据分包序号，例如"01","02"，获取相应子项目加密模板文件的文件名。
        /// </summary>
        /// <param name="subItemSeq">数据分包序号。</param>
        /// <returns>子项目加密模板文件的文件名。</returns>
        private static string GetSubItemTemplateFileNameWithCryp(int subItemSeq)
        {
            // The suffix is joined to the extension before formatting, so subItemSeq 1 gives
            // "SubItemTemplate_1.xsl_cryp", whose extension is ".xsl_cryp", not ".xsl". The plain
            // and encrypted sub-item templates for one number differ only by that trailing suffix
            // and sit in the same package folder.
            return string.Format("{0}_{1}{2}", FILE_TITLE_SUBITEM_TEMPLATE, subItemSeq, FILE_TYPE_TEPMLATE+FILE_NAME_SUFFIX_CRYP);
        }

        /// <summary>
        /// 初始化<c>FSXsltTestingItemPackageDirectoryInfo</c>类的新实例。
        /// </summary>
        /// <param name="itemDirPath">指定的类型包根目录。</param>
        public FSXsltTestingItemPackageDirectoryInfo(string itemDirPath)
            : base(itemDirPath)
        { }

        /// <summary>
        /// 获取项目包模板文件的文件名(如：ItemTemplate.xsl)。
        /// </summary>
        /// <returns>返回项目包模板文件的文件名。</returns>
        public override string GetTemplateFileName()
        { return FILE_NAME_TEMPLATE; }

        /// <summary>
        /// 获取项目包加密模板文件的文件名(如：ItemTemplate.xsl_cryp)。
        /// </summary>
        /// <returns>返回项目包加密模板文件的文件名。</returns>
        public override string GetTemplateFileNameWithCryp()
        { return FILE_NAME_TEMPLATE + FILE_NAME_SUFFIX_CRYP; }

        /// <summary>
        /// 获取项目包模板文件的绝对路径。
        /// </summary>
        /// <returns>项目包模板文件的绝对路径。</returns>
        public override string GetTemplateFilePath()
        { return System.IO.Path.Combine(this.GetDirPath(),this.GetTemplateFileName()); }

        /// <summary>
        /// 获取项目包加密模板文件的绝对路径。
        /// </summary>
        /// <returns>项目包加密模板文件的绝对路径。</returns>
        public override string GetTemplateFilePathWithCryp()
        { return System.IO.Path.Combine(this.GetDirPath(),this.GetTemplateFileNameWithCryp()); }

        /// <summary>
        /// 获取XML数据型测评项包数据文件的文件名(如：Item.xml)。
        /// </summary>
        /// <returns>返回XML数据型测评项包数据文件的文件名。</returns>
        public override string GetDataFileName()
        { return FILE_NAME_DATA; }

        /// <summary>
        /// 获取XML数据型测评项包加密数据文件的文件名(如：Item.xml_cryp)。
        /// </summary>
        /// <returns>返回XML数据型测评项包加密数据文件的文件名。</returns>
        public override string GetDataFileNameWithCryp()
        { return FILE_NAME_DATA + FILE_NAME_SUFFIX_CRYP; }

        /// <summary>
        /// 获取XML数据型测评项包数据文件的绝对路径路径。
        /// </summary>
        /// <returns>XML数据型测评项包数据文件的绝对路径。</returns>
        public override string GetDataFilePath()
        { return System.IO.Path.Combine(this.GetDirPath(),this.GetDataFileName()); }

        /// <summary>
        /// 获取XML数据型测评项包加密数据文件包文件的绝对路径路径。
        /// </summary>
        /// <returns>XML数据型测评项包加密数据文件的绝对路径。</returns>
        public override string GetDataFilePathWithCryp()
        { return System.IO.Path.Combine(this.GetDirPath(),this.GetDataFileNameWithCryp()); }

        /// <summary>
        /// 根据指定的数据分包序号，例如"01","02"，获取相应数据分包中子项目模板文件的绝对路径。
        /// </summary>
        /// <param name="subItemSeq">数据分包序号。</param>
        /// <returns>子项目模板文件的绝对路径。</returns>
        public override string GetSubItemTemplateFilePath(int subItemSeq)
        { return System.IO.Path.Combine(this.GetDirPath(),GetSubItemTemplateFileName(subItemSeq)); }

        /// <summary>
        /// 根据指定的数据分包序号，例如"01","02"，获取相应数据分包中子项目加密模板文件的绝对路径。
        /// </summary>
        /// <param name="subItemSeq">数据分包序号。</param>
        /// <returns>子项目加密模板文件的绝对路径。</returns>
        public override string GetSubItemTemplateFilePathWithCryp(int subItemSeq)
        { return System.IO.Path.Combine(this.GetDirPath(),GetSubItemTemplateFileNameWithCryp(subItemSeq)); }
    }
}
