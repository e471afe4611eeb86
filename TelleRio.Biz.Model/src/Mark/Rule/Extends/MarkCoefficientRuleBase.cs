/*
 * Base for marking rules whose feedback is a MarkCoefficientFeedback. The constructor stores the
 * feedback in the Feedback property, and the GetFeedback override returns it as the general
 * MarkFeedbackBase, so callers that work with MarkRuleBase get this feedback without knowing the
 * subclass.
 */
using TelleRio.Biz.Model.Mark.Rule.Score;
using TelleRio.Biz.Model.Mark.Answer;
using TelleRio.Biz.Model.Mark.Feedback.Extends;
using TelleRio.Biz.Model.Mark.Feedback;
using TelleRio.Biz.Model.Mark.Error;

namespace TelleRio.Biz.Model.Mark.Rule.Extends
{
    /// <summary>
    /// 带有系数回复的规则基类。
    /// </summary>
    public abstract class MarkCoefficientRuleBase : MarkRuleBase
    {
        /// <summary>
        /// Backing field for Feedback; null is accepted because neither the constructor nor the
        /// setter checks it.
        /// </summary>
        private MarkCoefficientFeedback feedback;
        /// <summary>
        /// 反馈。
        /// </summary>
        public MarkCoefficientFeedback Feedback
        {
            get { return feedback; }
            set { feedback = value; }
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="feedback">反馈。</param>
        public MarkCoefficientRuleBase(MarkCoefficientFeedback feedback)
        {
            // Goes through the property setter, so a null argument is stored as-is.
            this.Feedback = feedback;
        }

        /// <summary>
        /// 获取反馈信息。
        /// </summary>
        /// <returns>反馈信息。</returns>
        public override MarkFeedbackBase GetFeedback()
        {
            // Returns whatever Feedback holds now, including a value replaced after construction,
            // or null.
            return this.Feedback;
        }
    }
}
