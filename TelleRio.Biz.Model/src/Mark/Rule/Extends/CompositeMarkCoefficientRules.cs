/*
 * Composite coefficient rules that decide whether a coefficient feedback applies by combining
 * checks on several answers. UnionMarkCoefficientRule holds when every one of its simple rules
 * holds. GapMatchMarkCoefficientRule first requires the answer at its comparison capture point to
 * match the comparison's serialized content. It then also requires any simple rules registered
 * under that content to hold.
 */
using System.Collections.Generic;
using System.Linq;
using TelleRio.Biz.Model.Mark.Answer;
using TelleRio.Biz.Model.Mark.Answer.Set;
using TelleRio.Biz.Model.Mark.Feedback.Extends;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Mark.Rule.Extends
{
    /// <summary>
    /// 联合规则：全部简单规则成立时成立
    /// </summary>
    public class UnionMarkCoefficientRule : MarkCoefficientRuleBase
    {
        /// <summary>
        /// Public mutable list that callers fill; both evaluation and capture point collection read
        /// it in place.
        /// </summary>
        public List<SimpleMarkCoefficientRule> simpleRules = new List<SimpleMarkCoefficientRule>();

        public UnionMarkCoefficientRule(MarkCoefficientFeedback feedback)
            : base(feedback)
        {
        }

        public override bool Evaluate(IMarkAnswerCollection markAnswers)
        {
            // An empty list makes the rule fail, because Enumerable.All on an empty sequence would
            // return true; evaluation stops at the first simple rule that fails.
            return simpleRules.Count > 0 && simpleRules.All(x => x.Evaluate(markAnswers));
        }

        public override IdentifierList GetCapturePointSIDs()
        {
            IdentifierList sids = new IdentifierList();
            foreach (SimpleMarkCoefficientRule rule in simpleRules)
            {
                // Gathers each simple rule's capture points, skipping SIDs that earlier rules
                // already put into sids.
                sids.Appends(rule.GetCapturePointSIDs().Where(x => !sids.ContainsSID(x)));
            }
            return sids;
        }
    }

    /// <summary>
    /// 选词填空规则：作答须等于 Comparison（候选词SID）；simpleRules 中以该作答为键的简单规则也须全部成立
    /// </summary>
    public class GapMatchMarkCoefficientRule : MarkCoefficientRuleBase
    {
        /// <summary>
        /// Keys are serialized answer contents; each value lists simple rules that must also hold
        /// when the answer equals that content.
        /// </summary>
        public Dictionary<string, List<SimpleMarkCoefficientRule>> simpleRules = new Dictionary<string, List<SimpleMarkCoefficientRule>>();

        public GapMatchMarkCoefficientRule(MarkCoefficientFeedback feedback, MarkAnswerBase comparison)
            : base(feedback)
        {
            Comparison = comparison;
        }

        public MarkAnswerBase Comparison { get; set; }

        public override bool Evaluate(IMarkAnswerCollection markAnswers)
        {
            MarkAnswerBase answer = markAnswers.GetMarkAnswerByCapturePointSID(Comparison.GetCapturePointSID());
            // A missing answer fails the rule. Otherwise the serialized strings are compared with
            // !=, which is ordinal and case-sensitive.
            if (answer == null || answer.SerializeContentToString() != Comparison.SerializeContentToString())
            {
                return false;
            }
            List<SimpleMarkCoefficientRule> rules;
            // The lookup key is the comparison's content, which at this point equals the answer's.
            // With no entry for that key the match alone decides; an entry holding an empty list
            // also passes, because All returns true on an empty sequence.
            return !simpleRules.TryGetValue(Comparison.SerializeContentToString(), out rules) || rules.All(x => x.Evaluate(markAnswers));
        }

        public override IdentifierList GetCapturePointSIDs()
        {
            IdentifierList sids = new IdentifierList();
            // Only the comparison's capture point is reported.
            sids.Add(Comparison.GetCapturePointSID());
            return sids;
        }
    }
}
