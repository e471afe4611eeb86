using TelleRio.Biz.Model.Mark.Coefficient;

namespace TelleRio.Biz.Model.Mark.Feedback
{
    /// <summary>
    /// 评分反馈
    /// </summary>
    public abstract class MarkFeedbackBase
    {
        /// <summary>
        /// 评分错误代码 (MarkError.ME_CODE_*; 0 when the standard ran normally)
        /// </summary>
        public int MarkErrorCode { get; set; }

        public int GetMarkErrorCode()
        {
            return MarkErrorCode;
        }
    }
}

namespace TelleRio.Biz.Model.Mark.Feedback.Extends
{
    /// <summary>
    /// 以得分系数表示的评分反馈
    /// </summary>
    public class MarkCoefficientFeedback : MarkFeedbackBase
    {
        public MarkCoefficientFeedback(MarkCoefficient markCoefficient)
        {
            MarkCoefficient = markCoefficient;
        }

        public MarkCoefficient MarkCoefficient { get; set; }

        /// <summary>
        /// 评分细节 (text a file-operation check reports; empty for evaluation standards)
        /// </summary>
        public string MarkDetails { get; set; }
    }
}
