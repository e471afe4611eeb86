/*
 * Converts an EvaluationMarkStandard model to and from an XML form that keeps its SID, an ordered
 * list of mark rules and a default feedback. PFMarkRuleBase and PFMarkFeedbackBase convert each
 * rule and the feedback, so this class only walks the list and wires the converted pieces
 * together.
 */
using System.Collections.Generic;

using System.Xml.Serialization;
using TelleRio.Biz.Model.Mark.Standard.Extends;
using TelleRio.Biz.Model.Mark.Standard;
using TelleRio.Biz.Model.Mark.Rule;
using TelleRio.Biz.Profile.Entity.Mark.Rule;
using TelleRio.Biz.Profile.Entity.Mark.Feedback;

namespace TelleRio.Biz.Profile.Entity.Mark.Standard
{
    [System.Xml.Serialization.XmlType(TypeName = "EvaluationMarkStandard")]
    public class PFEvaluationMarkStandard : PFMarkStandardBase
    {
        [System.Xml.Serialization.XmlElement]
        public string SID;

        [System.Xml.Serialization.XmlArray]
        public List<PFMarkRuleBase> MarkRules = new List<PFMarkRuleBase>();

        [System.Xml.Serialization.XmlElement]
        public PFMarkFeedbackBase DefaultFeedback;

        public static PFEvaluationMarkStandard FromEvaluationMarkStandard(EvaluationMarkStandard evaluationMarkStandard)
        {
            PFEvaluationMarkStandard pfEvalMarkStandard = new PFEvaluationMarkStandard();
            pfEvalMarkStandard.SID = evaluationMarkStandard.SID;
            // Rules are appended in the model's enumeration order, and ToEvaluationMarkStandard
            // adds them back in the same list order.
            foreach (MarkRuleBase markRule in evaluationMarkStandard.MarkRules)
            {
                pfEvalMarkStandard.MarkRules.Add(PFMarkRuleBase.FromMarkRule(markRule));
            }
            pfEvalMarkStandard.DefaultFeedback = PFMarkFeedbackBase.FromMarkFeedback(evaluationMarkStandard.DefaultFeedback);

            return pfEvalMarkStandard;
        }

        public static EvaluationMarkStandard ToEvaluationMarkStandard(PFEvaluationMarkStandard pfEvaluationMarkStandard)
        {
            // The SID and the converted default feedback go through the constructor; the rules are
            // then added one by one to the model's MarkRules collection.
            EvaluationMarkStandard evalMarkStandard = new EvaluationMarkStandard(pfEvaluationMarkStandard.SID, PFMarkFeedbackBase.ToMarkFeedback(pfEvaluationMarkStandard.DefaultFeedback));
            foreach (PFMarkRuleBase pfMarkRule in pfEvaluationMarkStandard.MarkRules)
            {
                evalMarkStandard.MarkRules.Add(PFMarkRuleBase.ToMarkRule(pfMarkRule));
            }

            return evalMarkStandard;
        }
    }
}
