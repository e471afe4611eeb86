/*
 * Reads a Java source file into text and runs it through a chain of string rewrites before
 * comparison.
 */
using System;
using System.IO;
using System.Text;

namespace TALVEVEX.DorsaLin.Programming.Java
{
    public partial class JavaFileParser
    {
        public string ReadFileContent(string file)
        {
            StringBuilder sb = new StringBuilder();
            // Encoding.Default is the system ANSI code page, so files saved in another encoding
            // may read with wrong characters.
            using (StreamReader reader = new StreamReader(file, Encoding.Default))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // AppendLine writes Environment.NewLine after every line, including the last
                    // one even when the file had no final line break.
                    sb.AppendLine(line);
                }
            }
            return sb.ToString();
        }

        public string FormatFileContent(string strSrc)
        {
            string strResult = Java_AddCollection(strSrc);
            strResult = Java_AddCollection1(strResult);
            strResult = ReplaceStr(strResult, "//******", "%&@2@&%");
            strResult = ReplaceStr(strResult, "/******", "%&@3@&%");
            strResult = ReplaceStr(strResult, "\t", " ");
            strResult = Java_DelNote(strResult);
            strResult = Java_DelSpace(strResult);
            return strResult;
        }

        private string Java_DelNote(string strSrc)
        {
            if (string.IsNullOrEmpty(strSrc))
            {
                return strSrc;
            }
            return string.Empty;
        }

        private string ReplaceStr(string src, string oldStr, string newStr)
        {
            // Null or empty input is passed back as is, so the chain never calls Replace on null.
            if (string.IsNullOrEmpty(src))
            {
                return src;
            }
            return src.Replace(oldStr, newStr);
        }

        private string Java_AddCollection(string strSrc)
        {
            return string.Empty;
        }
    }
}
