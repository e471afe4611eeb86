/*
 * Shared helpers for programming-question scoring: checking answer files, joining values with
 * commas and dumping Office property lists as text. JoinToString adds each value to a
 * StringBuilder followed by StringSplitConst, and RemoveLastSplitChar then drops the final
 * separator, so calling the two in that order leaves no trailing comma. HanleFileException and
 * GetException throw IllegalMarkParamException when the file is missing or its extension is not
 * allowed. HanleFileExceptionWinTest runs the same checks on a plain path and returns the message
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TALVEVEX.DorsaLin.CommonUtils;
using System.IO;
using TALVEVEX.DorsaLin.DorsaLinRule.Office;

namespace TALVEVEX.DorsaLin.Programming.CommonUtils
{
    public class ProgrammingScoreUtils
    {
        /// <summary>
        /// Separator that JoinToString writes after every value and that RemoveLastSplitChar strips
        /// once from the end.
        /// </summary>
        public const string StringSplitConst = ",";

        #region 标记使用切分常量
        public const string StrMarkEndSplitConst = "@@##%";

        public const string StrParaSplitConst = "@#@##";

        public const string StrReplaceConst = "@###@#";

        public const string StrDoubleMark = "@#&%!";

        public const string StrSingleMark = "!%$@#";
        #endregion

        #region 比较类型常量定义
        /// <summary>
        /// 文本类型
        /// </summary>
        public const int Compare_Type_Text = 0;

        /// <summary>
        /// 文件大小类型
        /// </summary>
        public const int Compare_Type_FileSize = 1;
        #endregion

        #region 值类型常量定义
        /// <summary>
        /// 值类型-文本
        /// </summary>
        public const int Compare_ValueType_Text = 0;

        public const int Compare_ValueType_Numeric = 1;
        public const int Compare_ValueType_TextNoSpace = 2;
        #endregion
        /// <summary>
        /// 判断是否是数字
        /// </summary>
        /// <param name="strSrc"></param>
        /// <returns></returns>
        public static bool IsNumeric(string strSrc)
        {
            // Null or empty input is rejected before parsing.
            if (string.IsNullOrEmpty(strSrc))
                return false;

            double deTemp = 0;
            // Any text that double.TryParse accepts under the current culture counts as numeric,
            // including exponent forms such as "1e3".
            if (double.TryParse(strSrc, out deTemp))
            { return true; }
            else
                return false;
            
        }

        /// <summary>
        /// Appends the value's text plus a trailing comma. Numeric text is parsed and rounded to
        /// two decimals first, so "3.14159" becomes "3.14," and "2.50" becomes "2.5,". Non-numeric
        /// text is appended unchanged.
        /// </summary>
        public static void JoinToString(StringBuilder sb, object item)
        {
            //如果是数字，则作输出的数字格式化处理。
            if (IsNumeric(item.ToString()))
            {
                // Math.Round uses banker's rounding by default, so a value stored exactly halfway
                // goes to the even digit.
                sb.Append(Math.Round(Double.Parse(item.ToString()), 2).ToString() + ",");
            }
            else
            {
                sb.Append(item.ToString() + ",");
            }
        }

        /// <summary>
        /// Removes at most one trailing comma: "1,2," becomes "1,2", but "1,2,," only loses its
        /// last comma. Null, empty and whitespace-only input is returned as is.
        /// </summary>
        public static string RemoveLastSplitChar(string strSrc)
        {
            if (string.IsNullOrWhiteSpace(strSrc))
                return strSrc;
            else if (strSrc.EndsWith(ProgrammingScoreUtils.StringSplitConst))
            {
                return strSrc.Substring(0, strSrc.Length - 1);
            }
            else
                return strSrc;
        }

        /// <summary>
        /// 检查文件是否不存在
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static bool FileExist(System.IO.FileInfo file)
        {
            // Returns true only for a non-null file that is missing on disk, and false for a null
            // argument. The result therefore reports absence, not presence.
            if (file != null && !file.Exists)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 处理文件操作
        /// </summary>
        /// <param name="fileinfo"></param>
        /// <param name="fileExtension"></param>
        public static void HanleFileException(System.IO.FileInfo fileinfo, List<string> fileExtension)
        {
            // Existence is checked first, so a missing file gets the path message even when its
            // extension is also wrong.
            if (fileinfo == null || !fileinfo.Exists)
            {
                throw new TALVEVEX.DorsaLin.CommonUtils.IllegalMarkParamException("试题文件", "指定的试题文档路径不存在...");
            }

            // An empty allowed-extension list accepts any extension.
            if (fileExtension.Count() != 0)
            {
                // Path.GetExtension includes the leading dot, so allowed entries must be written
                // like ".cpp". The comparison ignores case.
                List<string> lsttemp = fileExtension.Where(v => v.ToLower().Equals(Path.GetExtension(fileinfo.FullName).ToLower())).ToList();
                if (lsttemp == null || lsttemp.Count() == 0)
                {
                    throw new TALVEVEX.DorsaLin.CommonUtils.IllegalMarkParamException("试题文件", "指定的试题文档不是正规的文档...");
                }
            }
        }

        /// <summary>
        /// 检查文件，返回错误信息而不抛出异常
        /// </summary>
        /// <param name="fileinfo"></param>
        /// <param name="fileExtension"></param>
        public static string HanleFileExceptionWinTest(string fileinfo, List<string> fileExtension)
        {
            // Runs the same checks as HanleFileException on a plain path, but returns failures as
            // message text instead of throwing.
            if (!File.Exists(fileinfo))
            {
                return "试题文件, 指定的试题文档路径不存在...";
            }

            if (fileExtension.Count() != 0)
            {
                List<string> lsttemp = fileExtension.Where(v => v.ToLower().Equals(Path.GetExtension(fileinfo).ToLower())).ToList();
                if (lsttemp == null || lsttemp.Count() == 0)
                {
                    return "试题文件, 指定的试题文档不是正规的文档...";
                }
            }
            // An empty string means both checks passed.
            return string.Empty;
        }

        /// <summary>
        /// 构造成指定的形式
        /// </summary>
        /// <param name="lstResult"></param>
        /// <returns></returns>
        public static string BuildOpvbInfo(List<TALVEVEX.DorsaLin.DorsaLinRule.Office.OfficePropValueBase> lstResult)
        {
            StringBuilder sb = new StringBuilder();
            foreach (var item in lstResult)
            {
                // Each entry becomes one line of the form key = value(description).
                sb.AppendLine(item.PropKey + " = " + item.PropVal + "(" + item.PropValDesc + ")");
            }
            return sb.ToString();
        }

        public static string BuildOpvbInfo1(List<TALVEVEX.DorsaLin.DorsaLinRule.Office.OfficePropValueBase> lstResult)
        {
            StringBuilder sb = new StringBuilder();
            foreach (var item in lstResult)
            {
                // Same layout as BuildOpvbInfo, without the description in parentheses.
                sb.AppendLine(item.PropKey + " = " + item.PropVal + "");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 获取异常信息
        /// </summary>
        /// <param name="fileinfo"></param>
        /// <param name="fileExtension"></param>
        public static void GetException(FileInfo fileinfo, List<string> fileExtension)
        {
            // Runs the same two checks, in the same order and with the same messages, as
            // HanleFileException.
            if (fileinfo == null || !fileinfo.Exists)
            {
                throw new TALVEVEX.DorsaLin.CommonUtils.IllegalMarkParamException("试题文件", "指定的试题文档路径不存在...");
            }

            if (fileExtension.Count() != 0)
            {
                List<string> lsttemp = fileExtension.Where(v => v.ToLower().Equals(Path.GetExtension(fileinfo.FullName).ToLower())).ToList();
                if (lsttemp == null || lsttemp.Count() == 0)
                {
                    throw new TALVEVEX.DorsaLin.CommonUtils.IllegalMarkParamException("试题文件", "指定的试题文档不是正规的文档...");
                }
            }
        }
    }
}
