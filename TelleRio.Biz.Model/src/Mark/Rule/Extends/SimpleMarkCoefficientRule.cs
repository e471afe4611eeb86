/*
 * Defines a scoring coefficient rule that compares one captured answer with a reference answer
 * through a match operator. Evaluate finds the candidate answer by the Comparison's capture point
 * SID, then delegates to Operator. GetCapturePointSIDs reports that same SID. Comparison and
 * Operator must be set before any call.
 */
using System.Diagnostics;

using TelleRio.Support.Specification.Define;
using TelleRio.Biz.Model.Mark.Answer;
using TelleRio.Biz.Model.Mark.Feedback.Extends;
using TelleRio.Biz.Model.Mark.Rule;

using TelleRio.Support.Specification.Operator.Match;
using TelleRio.Biz.Model.Mark.Answer.Set;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Mark.Rule.Extends
{
    /// <summary>
    /// 简单系数规则
    /// </summary>
    public class SimpleMarkCoefficientRule : MarkCoefficientRuleBase
    {
        /// <summary>
        /// 作答描述
        /// </summary>
        private const string ANSWER_DESC_NAME = "作答1";

        private MarkAnswerBase comparison;
        /// <summary>
        /// 作用。尚未确定的参考值或常量
        /// </summary>
        public MarkAnswerBase Comparison { get => comparison; set => comparison = value; }

        private MatchOperatorBase matchOperator;
        /// <summary>
        /// 运算符。运算符包含操作数类型和关系运算等
        /// </summary>
        public MatchOperatorBase Operator { get => matchOperator; set => matchOperator = value; }

        public SimpleMarkCoefficientRule(MarkCoefficientFeedback feedback, MarkAnswerBase comparison, MatchOperatorBase oper)
            : base(feedback)
        {
            this.Comparison = comparison;
            this.Operator = oper;
        }

        /// <summary>
        /// 根据表达式返回规则描述
        /// </summary>
        public override string GetDescription()
        {
            // Renders the fixed answer label, the operator family's description and the
            // comparison's description, each value quoted.
            return string.Format("\"{0}\" {1} \"{2}\"", ANSWER_DESC_NAME, Operator.GetFamily().GetDescription(), Comparison.GetDescription());
        }

        #region 实现抽象函数
        /// <summary>
        /// 简单规则求值：MarkAnswer(CapturePointSID).Value = Operand.Value
        /// </summary>
        public override bool Evaluate(IMarkAnswerCollection markAnswers)
        {
            // The reference's own capture point SID selects which submitted answer is compared.
            MarkAnswerBase markAnswerBase = markAnswers.GetMarkAnswerByCapturePointSID(this.Comparison.GetCapturePointSID());
            // Checked only in debug builds; otherwise a missing answer reaches Match as null.
            Debug.Assert(markAnswerBase != null);

            // The candidate answer goes first and the reference second.
            return this.Operator.Match(markAnswerBase, this.Comparison);
        }

        public override IdentifierList GetCapturePointSIDs()
        {
            IdentifierList rst = new IdentifierList();
            // Only one SID, the same one Evaluate looks up.
            rst.Add(this.Comparison.GetCapturePointSID());

            return rst;
        }
        #endregion
    }
}
