/*
 * Produces marking feedback by letting the marking standard score the answer collection itself.
 * The service adds nothing beyond null checks in debug builds.
 */
using TelleRio.Biz.Model.Mark.Answer.Set;
using TelleRio.Biz.Model.Mark.Feedback;
using TelleRio.Biz.Model.Mark.Standard;
using TALVEVEX.WELSAVIO.CBM.Service.Marking;

namespace TALVEVEX.WELSAVIO.CBT.Review.BLL
{
    /// <summary>
    /// 数据源是单机数据库时的生成评卷反馈的服务
    /// </summary>
    public class NCRERVMKFeedbackGenerateService : INCREMKFeedbackGenerateService
    {
        public NCRERVMKFeedbackGenerateService()
        {
        }

        #region INCREMKFeedbackGenerateService 成员

        public MarkFeedbackBase GenerateMKFeedback(MarkStandardBase mkStandard, IMarkAnswerCollection mkAnswers)
        {
            // Debug.Assert only runs in debug builds. In a release build, a null mkStandard
            // instead surfaces as a NullReferenceException on the Mark call.
            System.Diagnostics.Debug.Assert(mkStandard != null);
            System.Diagnostics.Debug.Assert(mkAnswers != null);

            return mkStandard.Mark(mkAnswers);
        }

        #endregion
    }
}
