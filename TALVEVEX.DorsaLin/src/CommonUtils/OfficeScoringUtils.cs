/*
 * Decides from a candidate's scoring detail text whether an Office item was fully correct, by
 * searching the text for fixed error markers; the class holds no state.
 */
using System;
using System.Linq;

namespace TALVEVEX.DorsaLin.CommonUtils
{
    /// <summary>
    /// 适用于Excel、PowerPoint、Word类的评分
    /// </summary>
    public class OfficeScoringUtils
    {
        private const string ScoreIsZero = "得分为：0";
        /// <summary>
        /// 观察当前考生此小题得分详细记录，判断是否完全正确
        /// </summary>
        /// <param name="detailInfo">考生作答详细记录</param>
        /// <returns></returns>
        public static bool IsRight(string detailInfo)
        {//详细记录里找到“得分为：0”及“【错误】”，
            // False needs non-empty text holding the zero-score marker together with the error
            // marker, or either bracketed rule-error message; a zero score alone counts as right.
            if (!string.IsNullOrEmpty(detailInfo)
                && (
                    (detailInfo.Contains(ScoreIsZero) && detailInfo.Contains("【错误】"))   //组合统计型错误
                    || detailInfo.Contains("【错误:其中一条不满足评分规则】")              //单规则中“并且”型错误
                    || detailInfo.Contains("【错误:任意规则都不满足】")                    //单规则中“或者”型错误
                )
                ) {
                return false;
            }
            // Null or empty detail also counts as right.
            return true;
        }
    }
}
