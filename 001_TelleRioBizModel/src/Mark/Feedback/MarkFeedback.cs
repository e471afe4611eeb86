using TelleRio.Biz.Model.Mark.Coefficient;

namespace TelleRio.Biz.Model.Mark.Feedback
{
    /// <summary>
    /// 评分反馈
    /// </summary>
    public abstract class MarkFeedbackBase
    {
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
    }
}
