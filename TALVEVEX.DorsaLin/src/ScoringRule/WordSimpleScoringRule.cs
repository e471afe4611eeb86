/*
 * Scores a Word answer by string comparison against the standard answer, accepting either a
 * single-string or a string-list answer. IsMatchRule checks the operator and answer types,
 * rebuilds ScoringDetail from scratch, and returns false early on a read error. Otherwise it hands
 * the comparison to StringCompareUtils, appends that call's details and returns its result.
 */
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.CommonUtils;

namespace TALVEVEX.DorsaLin.ScoringRule
{
    /// <summary>
    /// Word类考生作答记分规则：简单规则
    /// </summary>
    public class WordSimpleScoringRule:ScoringRuleBase
    {
        /// <summary>
        /// 重写接口方法
        /// </summary>
        /// <returns></returns>
        public override bool IsMatchRule(IKsAnswer ksAnswer)
        {
            // The operator must be StringOperatorParams; otherwise the exception is thrown before
            // any detail text is written.
            StringOperatorParams p = SrOperator as StringOperatorParams;
            if (p == null)
            {
                throw new IllegalMarkParamException("WordSimpleScoringRule", "不是要求的StringOperatorParams类型");
            }
            KsAnswerOfString ksAnswerOfString = ksAnswer as KsAnswerOfString;
            KsAnswerOfStringList ksAnswerOfLst = ksAnswer as KsAnswerOfStringList;

            // Also catches a null ksAnswer, since both casts then yield null.
            if (ksAnswerOfString == null && ksAnswerOfLst == null) {
                throw new IllegalMarkParamException("WordSimpleScoringRule", "不是要求的KsAnswerOfString类型");
            }
            
            // Plain assignment discards any text from an earlier call; StdAnswer must be set, or
            // this line throws.
            ScoringDetail = "标准答案为：'" + StdAnswer.GetStdAnswerToString()+ "'\r\n";
            if (ksAnswerOfString != null)
            {
                string kaTxt = ksAnswerOfString.KsAnswerTxt;
                // The error check comes before the comparison, so on a read error no answer line
                // or comparison detail is recorded.
                if (!string.IsNullOrEmpty(ksAnswerOfString.ErrInfo)) {
                    ScoringDetail += "读取作答属性出错：'" + ksAnswerOfString.ErrInfo + "'。\r\n";
                    return false; //读取属性出错，这条规则一定不会满足
                }
                ScoringDetail += "考生作答为：'" + ksAnswerOfString.GetKsAnswerInfo() + "'\r\n";
                // The raw KsAnswerTxt is compared, while the detail line above shows
                // GetKsAnswerInfo.
                CompareResultInfo crInfo = StringCompareUtils.IsEqualStdAnswer(p, kaTxt, StdAnswer);
                ScoringDetail += crInfo.CompareDetails;
                return crInfo.Result;
            }
            else {
                if (!string.IsNullOrEmpty(ksAnswerOfLst.ErrInfo))
                {
                    ScoringDetail += "读取作答属性出错：'" + ksAnswerOfLst.ErrInfo + "'。\r\n";
                    return false; //读取属性出错，这条规则一定不会满足
                }
                ScoringDetail += "考生作答为：'" + ksAnswerOfLst.GetKsAnswerInfo() + "'\r\n";
                // The whole list object is passed on, so the list-specific comparison sees every
                // entry.
                CompareResultInfo crInfo = StringCompareUtils.IsEqualStdAnswerLst(p, ksAnswerOfLst, StdAnswer);
                ScoringDetail += crInfo.CompareDetails;
                return crInfo.Result;
            }
        }
    }
}
