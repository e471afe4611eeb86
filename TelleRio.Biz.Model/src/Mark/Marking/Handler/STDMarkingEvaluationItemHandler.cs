/*
 * Marks one item automatically, standard by standard, collecting a result row for each standard
 * and summing their coefficients into the item's overall feedback.
 */
using TelleRio.Biz.Model.Mark.Answer;
using TelleRio.Biz.Model.Mark.Answer.Set;
using TelleRio.Biz.Model.Mark.Coefficient;
using TelleRio.Biz.Model.Mark.Feedback;
using TelleRio.Biz.Model.Mark.Feedback.Extends;
using TelleRio.Biz.Model.Mark.Marking.Result;
using TelleRio.Biz.Model.Mark.Marking.Result.Extends.STD;
using TelleRio.Biz.Model.Mark.Marking.Unit;
using TelleRio.Biz.Model.Mark.Standard;
using TelleRio.Biz.Model.Mark.Standard.Extends;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Mark.Marking.Handler.Extends.STD
{
    /// <summary>
    /// 按题的评分标准自动评分：每条标准给出一个结果，题的反馈为各标准得分系数之和；
    /// 不能自动评分的标准（如人工评分）记为零分
    /// </summary>
    public class STDMarkingEvaluationItemHandler
    {
        public MarkingItemResultBase MarkItem(ItemMark itemMark, IMarkAnswerCollection markAnswers)
        {
            // The state is Answerd when any non-empty answer exists. The result gets a new SID and
            // zero time, and the two null arguments are passed as they are.
            STDMarkingItemResult result = new STDMarkingItemResult(MarkingItemBase.MakeSID(), itemMark.ItemSID, null, null,
                markAnswers.ExistsNotEmptyMarkAnswer() ? MarkAnswerState.StateValue.Answerd : MarkAnswerState.StateValue.UnAnswerd,
                TimeValue.Zero);
            float total = 0;
            foreach (MarkStandardBase standard in itemMark.MarkStandards)
            {
                // Each markable standard sees only the answers for its own capture points. A
                // standard that cannot be marked still gets a row with a zero coefficient, so
                // every standard appears in the result.
                MarkFeedbackBase feedback = standard.IsMarkable()
                    ? standard.Mark(markAnswers.GetMarkAnswersByCapturePointSIDs(standard.GetCapturePointSIDs()))
                    : new MarkCoefficientFeedback(MarkCoefficient.Zero);
                result.MarkingItemStandardResults.Add(new STDMarkingItemStandardResult(standard.GetSID(), feedback));
                // For example, standards returning 0.5 and 1 plus one unmarkable standard give 0.5
                // + 1 + 0 = 1.5. The sum is neither capped nor normalized.
                total += EvaluationMarkStandard.CoefficientOf(feedback).Value;
            }
            result.MarkFeedback = new MarkCoefficientFeedback(MarkCoefficient.Make(total));
            return result;
        }
    }
}
