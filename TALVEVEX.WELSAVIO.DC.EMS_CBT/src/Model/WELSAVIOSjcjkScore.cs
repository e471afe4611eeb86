/*
 * Helpers for module scores held as float, where NaN marks a missing score: FormatXF turns a score
 * into text and FormatCj4 into a number, each rounded to one decimal.
 */
using System;

namespace TALVEVEX.WELSAVIO.DC.EMS_CBT.Model
{
    /// <summary>
    /// 省市测试模块分数值的类型特例化设计。
    /// </summary>
    public class WELSAVIOSjcjkScore
    {
        public WELSAVIOSjcjkScore()
        {
        }


        public static readonly float Zero = 0.0f;

        public static readonly string EmptyXF = string.Empty;


        /// <summary>
        /// 指示模块分数为非法值。
        /// </summary>
        public static bool IsEmpty(float score)
        {
            return Single.IsNaN(score);
        }


        public static string FormatXF(float score)
        {
            if(IsEmpty(score))
            {
                return "-----";
            }

            // Rounds to one decimal and pads to three integer digits: 85.46 becomes 85.5 and is
            // printed as "085.5".
            return Convert.ToSingle(Math.Round(score, 1)).ToString("000.0");
        }


        public static float FormatCj4(float score)
        {
            if (IsEmpty(score))
            {
                return Zero;
            }

            return Convert.ToSingle(Math.Round(score, 1));
        }
    }
}
