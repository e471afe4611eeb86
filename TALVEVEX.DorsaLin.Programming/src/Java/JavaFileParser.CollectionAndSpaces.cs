/*
 * Text rewriting steps for Java source: one step returns its input unchanged, and the other
 * normalizes whitespace.
 */
using System.Text.RegularExpressions;

namespace TALVEVEX.DorsaLin.Programming.Java
{
    public partial class JavaFileParser
    {
        /// <summary>
        /// 第二步合并：本仓库没有说明它要做的改写，原文返回
        /// </summary>
        private string Java_AddCollection1(string strSrc)
        {
            return strSrc;
        }

        /// <summary>
        /// 去掉每行首尾空白，并把行内连续空白合成一个空格
        /// </summary>
        private string Java_DelSpace(string strSrc)
        {
            if (string.IsNullOrEmpty(strSrc))
            {
                return strSrc;
            }
            // Runs of spaces and tabs become one space, then a space beside each line break is
            // dropped; for example " a<tab><tab>b \n c" becomes "a b\nc".
            return Regex.Replace(Regex.Replace(strSrc, @"[ \t]+", " "), @" ?(\r?\n) ?", "$1").Trim();
        }
    }
}
