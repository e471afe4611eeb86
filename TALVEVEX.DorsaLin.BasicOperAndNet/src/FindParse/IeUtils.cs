/*
 * Reads a browser visit-history file as a list of lines, Base64-decoding it when possible.
 * IsURLVisited checks whether one URL appears as a whole line.
 */
using System;
using System.Linq;
using System.Text;
using TALVEVEX.DorsaLin.CommonUtils;

namespace TALVEVEX.DorsaLin.BasicOperAndNet.FindParse
{
    public class IeUtils
    {

        private static string Base64Decode(string strSrc)
        {
            byte[] bytesInBase64 = Convert.FromBase64String(strSrc);
            return Encoding.UTF8.GetString(bytesInBase64);
        }

        public static string[] ReadFileBase64Decode(string srcFullFilePath)
        {
            UTF8Encoding encode = new UTF8Encoding();
            string srcTxt = ReadFileUtils.ReadFileContent(srcFullFilePath, encode); //读取源文件
            if (string.IsNullOrEmpty(srcTxt))
            {
                // An empty or unreadable file counts as no visits, not as an error.
                return new string[0];
            }
            else
            {
                // If the text is not valid Base64, the raw text is kept and split as plain lines.
                try
                {
                    srcTxt = Base64Decode(srcTxt);
                }
                catch (Exception)
                {
                }

                // Only CRLF separates entries, and empty lines are dropped.
                return srcTxt.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        public static bool IsURLVisited(string srcFullFilePath, string url)
        {
            var urls = ReadFileBase64Decode(srcFullFilePath);
            // The URL must equal a whole line exactly, letter case included. A prefix or a
            // different case does not match.
            return urls.Contains(url);
        }
    }
}
