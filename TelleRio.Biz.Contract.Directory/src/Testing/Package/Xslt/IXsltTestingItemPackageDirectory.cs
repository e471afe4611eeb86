/*
 * Item folder variant whose content is a data file and a template file, both read back as strings.
 * Items may also carry a separate template for each sub-item, chosen by sequence number.
 */
using TelleRio.Biz.Contract.Directory.Testing.Package;
using TelleRio.Biz.Contract.Directory.Testing.Packaging;

namespace TelleRio.Biz.Contract.Directory.Testing.Package.Xslt
{
    /// <summary>
    /// 基于Xslt的ITestingItemPackageDirectory
    /// </summary>
    public interface IXsltTestingItemPackageDirectory : ITestingItemPackageDirectory
    {
        XsltTestingItemPackageDirectoryInfoBase GetXsltTestingItemPackageDirectoryInfo();

        string ReadDataFile();
        string ReadTemplateFile();
        string ReadSubItemTemplateFile(int subItemSeq);
    }
}
