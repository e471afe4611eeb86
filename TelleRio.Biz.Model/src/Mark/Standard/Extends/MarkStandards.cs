/*
 * Three marking standards that turn a set of answers into a feedback. EvaluationMarkStandard tries
 * its rules in list order and returns the feedback of the first rule that holds, or else its
 * default feedback. Its capture points are the union of its rules' capture points, and its maximum
 * coefficient is the largest among the default feedback and all rule feedbacks.
 * FileOperationsMarkStandard and ManualMarkStandard each watch a single capture point. The file
 * standard returns its default feedback for any answers and is markable only when a file name is
 * set, while the manual standard carries only a description and refuses to mark.
 */
using System;
using System.Linq;
using TelleRio.Biz.Model.Mark.Answer.Set;
using TelleRio.Biz.Model.Mark.Coefficient;
using TelleRio.Biz.Model.Mark.Feedback;
using TelleRio.Biz.Model.Mark.Feedback.Extends;
using TelleRio.Biz.Model.Mark.Rule;
using TelleRio.Biz.Model.Mark.Rule.Set;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Mark.Standard.Extends
{
    /// <summary>
    /// 按规则评分：第一个成立的规则给出反馈，都不成立时给出默认反馈
    /// </summary>
    public class EvaluationMarkStandard : MarkStandardBase
    {
        /// <summary>
        /// Generates a fresh SID through MakeSID, and the feedback argument becomes the default
        /// feedback.
        /// </summary>
        public EvaluationMarkStandard(MarkFeedbackBase feedback)
            : this(MakeSID(), feedback)
        {
        }

        public EvaluationMarkStandard(string sid, MarkFeedbackBase defaultFeedback)
        {
            SID = sid;
            DefaultFeedback = defaultFeedback;
            MarkRules = new MarkRuleList();
        }

        public string SID { get; set; }
        public MarkRuleList MarkRules { get; private set; }
        public MarkFeedbackBase DefaultFeedback { get; set; }

        public override string GetSID()
        {
            return SID;
        }

        public override IMarkRuleCollection GetMarkRules()
        {
            return MarkRules;
        }

        public override IdentifierList GetCapturePointSIDs()
        {
            IdentifierList sids = new IdentifierList();
            foreach (MarkRuleBase rule in MarkRules)
            {
                // Collects each rule's capture points, skipping SIDs that an earlier rule already
                // added.
                sids.Appends(rule.GetCapturePointSIDs().Where(x => !sids.ContainsSID(x)));
            }
            return sids;
        }

        public override MarkFeedbackBase Mark(IMarkAnswerCollection markAnswers)
        {
            // Rules are tried in MarkRules order and evaluation stops at the first one that holds,
            // so when two rules both hold the earlier rule's feedback wins. With no rules, or none
            // holding, the default feedback is returned.
            MarkRuleBase rule = MarkRules.FirstOrDefault(x => x.Evaluate(markAnswers));
            return rule == null ? DefaultFeedback : rule.GetFeedback();
        }

        public override bool IsMarkable()
        {
            // A standard with no rules counts as not markable, even though Mark would still return
            // the default feedback.
            return MarkRules.Count > 0;
        }

        /// <summary>
        /// 规则反馈与默认反馈中最大的得分系数
        /// </summary>
        public override MarkCoefficient GetMaxMarkCoefficient()
        {
            // Starting from the default feedback gives a defined result even when there are no
            // rules.
            MarkCoefficient max = CoefficientOf(DefaultFeedback);
            foreach (MarkRuleBase rule in MarkRules)
            {
                MarkCoefficient coefficient = CoefficientOf(rule.GetFeedback());
                // The strict comparison keeps the earlier coefficient on ties, with the default
                // first. For example, a default Value of 0 and rule feedbacks with Values 0.5 and
                // 1 give the coefficient whose Value is 1.
                if (coefficient.Value > max.Value)
                {
                    max = coefficient;
                }
            }
            return max;
        }

        internal static MarkCoefficient CoefficientOf(MarkFeedbackBase feedback)
        {
            MarkCoefficientFeedback coefficientFeedback = feedback as MarkCoefficientFeedback;
            // Feedback that is null, is not a MarkCoefficientFeedback, or has no coefficient
            // counts as MarkCoefficient.Zero, so callers never receive null;
            // FileOperationsMarkStandard reuses this.
            return coefficientFeedback == null || coefficientFeedback.MarkCoefficient == null ? MarkCoefficient.Zero : coefficientFeedback.MarkCoefficient;
        }
    }

    /// <summary>
    /// 文件操作题的评分标准：由外部评分程序按评分文件评判，这里只给出默认反馈
    /// </summary>
    public class FileOperationsMarkStandard : MarkStandardBase
    {
        public FileOperationsMarkStandard(string sid, string fileName, string capturePointSID, MarkFeedbackBase defaultFeedback)
        {
            SID = sid;
            FileName = fileName;
            CapturePointSID = capturePointSID;
            DefaultFeedback = defaultFeedback;
        }

        public string SID { get; set; }
        public string FileName { get; set; }
        public string CapturePointSID { get; set; }
        public MarkFeedbackBase DefaultFeedback { get; set; }

        public override string GetSID()
        {
            return SID;
        }

        public override IdentifierList GetCapturePointSIDs()
        {
            return new IdentifierList { CapturePointSID };
        }

        public override MarkFeedbackBase Mark(IMarkAnswerCollection markAnswers)
        {
            // The answers are not read; the default feedback is returned whatever is passed in.
            return DefaultFeedback;
        }

        public override bool IsMarkable()
        {
            // Null and empty file names both make the standard unmarkable.
            return !string.IsNullOrEmpty(FileName);
        }

        public override MarkCoefficient GetMaxMarkCoefficient()
        {
            return EvaluationMarkStandard.CoefficientOf(DefaultFeedback);
        }
    }

    /// <summary>
    /// 人工评分标准：只记评分说明，不能自动评分
    /// </summary>
    public class ManualMarkStandard : MarkStandardBase
    {
        /// <summary>
        /// The SID is generated here, while the other two standards can take one from the caller.
        /// </summary>
        public ManualMarkStandard(string capturePointSID, string content)
        {
            SID = MakeSID();
            CapturePointSID = capturePointSID;
            Content = content;
        }

        public string SID { get; set; }
        public string CapturePointSID { get; set; }
        public string Content { get; set; }

        public override string GetSID()
        {
            return SID;
        }

        public override string GetDescription()
        {
            return Content;
        }

        public override IdentifierList GetCapturePointSIDs()
        {
            return new IdentifierList { CapturePointSID };
        }

        public override MarkFeedbackBase Mark(IMarkAnswerCollection markAnswers)
        {
            // Always throws NotSupportedException; IsMarkable returns false, so callers can tell
            // beforehand.
            throw new NotSupportedException("人工评分标准不能自动评分");
        }

        public override bool IsMarkable()
        {
            return false;
        }

        public override MarkCoefficient GetMaxMarkCoefficient()
        {
            // A manual standard contributes no automatic coefficient.
            return MarkCoefficient.Zero;
        }
    }
}
