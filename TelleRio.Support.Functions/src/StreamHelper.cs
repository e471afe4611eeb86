using System.IO;

namespace TelleRio.Support.Functions
{
    public static class StreamHelper
    {
        /// <summary>
        /// 读取流中的全部文本（按BOM识别编码，默认UTF-8）。
        /// </summary>
        public static string ReadText(Stream stream)
        {
            using (StreamReader reader = new StreamReader(stream, true))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// 将源流的内容写入目标流，不关闭两个流。
        /// </summary>
        public static void SaveToStreamFromStreamWithNotClose(Stream src, Stream dest)
        {
            src.CopyTo(dest);
        }
    }
}
