using System.IO;

namespace TelleRio.Support.Functions
{
    /// <summary>
    /// 文件扩展名
    /// </summary>
    public static class FileExtension
    {
        /// <summary>
        /// 取路径（可为相对路径、URL 片段）的扩展名，含点；没有扩展名时为空串
        /// </summary>
        public static string GetExtensionFromString(string path)
        {
            return string.IsNullOrEmpty(path) ? string.Empty : Path.GetExtension(path);
        }
    }
}
