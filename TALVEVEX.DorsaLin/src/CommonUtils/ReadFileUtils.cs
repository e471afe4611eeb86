/*
 * Text file helpers. The one-argument ReadFileContent picks an encoding by trying strict UTF-8,
 * then GB2312, then the system default, and ReadFileStringList splits that text into lines.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace TALVEVEX.DorsaLin.CommonUtils
{
    public class ReadFileUtils
    {
        /// <summary>
        /// 读取文本文件：有BOM按BOM，否则是合法UTF-8按UTF-8，再否则按GB2312
        /// </summary>
        public static string ReadFileContent(string path)
        {
            byte[] bytes = File.ReadAllBytes(path);
            // The true argument lets StreamReader switch to the encoding named by a byte-order
            // mark, so the detected encoding applies only to files without one.
            using (StreamReader sr = new StreamReader(new MemoryStream(bytes), DetectEncoding(bytes), true))
            {
                return sr.ReadToEnd();
            }
        }

        public static string ReadFileContent(string path, Encoding encoding)
        {
            return File.ReadAllText(path, encoding);
        }

        public static List<string> ReadFileStringList(string path)
        {
            List<string> lines = new List<string>();
            using (StringReader sr = new StringReader(ReadFileContent(path)))
            {
                for (string line = sr.ReadLine(); line != null; line = sr.ReadLine())
                    lines.Add(line);
            }
            return lines;
        }

        public static long GetFileStreamLen(string path)
        {
            using (FileStream fs = File.OpenRead(path))
            {
                return fs.Length;
            }
        }

        public static void WriteFileContent(string text, string path, Encoding encoding)
        {
            File.WriteAllText(path, text, encoding);
        }

        private static Encoding DetectEncoding(byte[] bytes)
        {
            try
            {
                // Strict decoding throws on the first invalid byte sequence; the decoded string is
                // discarded, because only success matters.
                new UTF8Encoding(false, true).GetString(bytes);
                return Encoding.UTF8;
            }
            catch (DecoderFallbackException)
            {
                // GetEncoding throws when GB2312 is not available on the platform, and the system
                // default encoding is used instead.
                try { return Encoding.GetEncoding("GB2312"); }
                catch { return Encoding.Default; }
            }
        }
    }
}
