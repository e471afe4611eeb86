/*
 * Defines the abstract marking rule and a collection interface and list for rules. A rule
 * evaluates a set of answers, supplies a feedback for use when it holds, and lists the capture
 * points it reads.
 */
using System.Collections.Generic;
using TelleRio.Biz.Model.Mark.Answer.Set;
using TelleRio.Biz.Model.Mark.Feedback;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Mark.Rule
{
    /// <summary>
    /// 评分规则：规则成立时给出其反馈
    /// </summary>
    public abstract class MarkRuleBase
    {
        /// <summary>
        /// Empty by default; subclasses override it to describe themselves.
        /// </summary>
        public virtual string GetDescription() { return string.Empty; }

        public abstract MarkFeedbackBase GetFeedback();

        /// <summary>
        /// True when the rule holds for these answers; EvaluationMarkStandard.Mark then takes the
        /// rule's GetFeedback.
        /// </summary>
        public abstract bool Evaluate(IMarkAnswerCollection markAnswers);

        public abstract IdentifierList GetCapturePointSIDs();
    }
}

namespace TelleRio.Biz.Model.Mark.Rule.Set
{
    public interface IMarkRuleCollection : IEnumerable<MarkRuleBase>
    {
    }

    public class MarkRuleList : List<MarkRuleBase>, IMarkRuleCollection
    {
    }
}
