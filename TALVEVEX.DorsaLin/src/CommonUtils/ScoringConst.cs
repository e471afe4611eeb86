/*
 * Conversion helpers for scoring: lenient integer parsing of rule parameters, unit conversion from
 * points and twips, two appSettings switches that default to "1", and building comma-separated
 * answer text.
 */
using System;
using System.Configuration;
using System.Text;

namespace TALVEVEX.DorsaLin.CommonUtils
{
    /// <summary>
    /// 评分用的常用转换
    /// </summary>
    public class ScoringConst
    {
        public const string StringSplitConst = ",";

        /// <summary>
        /// 评分文件中的数值参数：空或非整数时为0
        /// </summary>
        public static int SetFindParam(string param)
        {
            int value;
            // Null, blank or non-integer text such as "12.5" returns 0, so a result of 0 may also
            // mean the text was unusable.
            return int.TryParse((param ?? "").Trim(), out value) ? value : 0;
        }

        /// <summary>
        /// 磅值换算为“厘米”、“毫米”或“英寸”，保留两位小数；其它单位保持磅值
        /// </summary>
        public static double PointsToCm_Mm_Inch(double points, string unit)
        {
            // 72 points make an inch, so 36 points in 厘米 gives 0.5 * 2.54 = 1.27.
            double inch = points / 72.0;
            switch (unit)
            {
                case "厘米": return Math.Round(inch * 2.54, 2);
                case "毫米": return Math.Round(inch * 25.4, 2);
                case "英寸": return Math.Round(inch, 2);
                // Any other unit, including null, returns the point value rounded to two places.
                default: return Math.Round(points, 2);
            }
        }

        /// <summary>
        /// 缇(1/1440英寸)换算为厘米，保留两位小数
        /// </summary>
        public static double ConvertToCm(double twips)
        {
            // 1440 twips make an inch, so 567 twips give 0.39375 * 2.54 = 1.000125, which rounds
            // to 1.
            return Math.Round(twips / 1440.0 * 2.54, 2);
        }

        /// <summary>
        /// 评分后是否结束WPS进程："1"表示结束
        /// </summary>
        public static string GetAlneFenKillPro()
        {
            // A missing key yields "1", and the same holds for the Office setting below.
            return ConfigurationManager.AppSettings["AlneFenKillPro"] ?? "1";
        }

        /// <summary>
        /// 评分后是否结束Office进程："1"表示结束
        /// </summary>
        public static string GetMsOfficeKillPro()
        {
            return ConfigurationManager.AppSettings["MsOfficeKillPro"] ?? "1";
        }

        /// <summary>
        /// 数值保留两位小数，每项后跟分隔符
        /// </summary>
        public static void JoinToString(StringBuilder sb, object item)
        {
            double d;
            // item must not be null; numeric text is rounded to two places, so 3.14159 appends
            // "3.14," while "abc" appends "abc,".
            if (double.TryParse(item.ToString(), out d))
                sb.Append(Math.Round(d, 2).ToString() + StringSplitConst);
            else
                sb.Append(item.ToString() + StringSplitConst);
        }

        /// <summary>
        /// 去掉末尾的一个分隔符
        /// </summary>
        public static string RemoveLastSplitChar(string strSrc)
        {
            // Only one trailing comma is removed, so "1,2,," becomes "1,2,"; null or blank input
            // is returned unchanged.
            if (!string.IsNullOrWhiteSpace(strSrc) && strSrc.EndsWith(StringSplitConst))
                return strSrc.Substring(0, strSrc.Length - 1);
            return strSrc;
        }
    }
}
