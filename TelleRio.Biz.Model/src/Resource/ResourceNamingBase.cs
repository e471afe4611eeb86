/*
 * Gives a resource its name inside a package directory. The file variant splits a file name at its
 * last dot into a bare name and an extension, and FormatNamingText joins them back, so a naming
 * built from "a.b.txt" formats to "a.b.txt" again.
 */
namespace TelleRio.Biz.Model.Resource
{
    /// <summary>
    /// 资源命名：资源在包目录中的名字
    /// </summary>
    public abstract class ResourceNamingBase
    {
        public abstract string FormatNamingText();
    }

    /// <summary>
    /// 资源文件命名：文件名（不含扩展名）+ 扩展名
    /// </summary>
    public class ResourceFileNaming : ResourceNamingBase
    {
        /// <summary>
        /// 组成文件名；扩展名可带点或不带点
        /// </summary>
        public static string FormatToFileName(string fileNameWithoutExtension, string fileExtension)
        {
            // A null or empty extension returns the bare name with no trailing dot.
            if (string.IsNullOrEmpty(fileExtension))
            {
                return fileNameWithoutExtension;
            }
            // A dot is added only when it is missing, so ("report", "xml") and ("report", ".xml")
            // both give "report.xml".
            return fileNameWithoutExtension + (fileExtension.StartsWith(".") ? fileExtension : "." + fileExtension);
        }

        public string FileNameWithoutExtension { get; set; }

        /// <summary>
        /// 扩展名（按给定形式保存；由文件名拆分得到时含点）
        /// </summary>
        public string FileExtension { get; set; }

        public ResourceFileNaming()
        {
        }

        public ResourceFileNaming(string fileName)
        {
            // Splits at the last dot, keeping that dot with the extension: "a.tar.gz" gives
            // "a.tar" and ".gz". A name with no dot keeps the whole name and gets an empty
            // extension.
            int index = fileName.LastIndexOf('.');
            this.FileNameWithoutExtension = index < 0 ? fileName : fileName.Substring(0, index);
            this.FileExtension = index < 0 ? string.Empty : fileName.Substring(index);
        }

        public ResourceFileNaming(string fileNameWithoutExtension, string fileExtension)
        {
            this.FileNameWithoutExtension = fileNameWithoutExtension;
            this.FileExtension = fileExtension;
        }

        public override string FormatNamingText()
        {
            return FormatToFileName(this.FileNameWithoutExtension, this.FileExtension);
        }
    }
}
