/*
 * Declares producing mark feedback from a mark standard and a collection of mark answers.
 */
using TelleRio.Biz.Model.Mark.Answer.Set;
using TelleRio.Biz.Model.Mark.Feedback;
using TelleRio.Biz.Model.Mark.Standard;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking
{
	public interface INCREMKFeedbackGenerateService
	{
		MarkFeedbackBase GenerateMKFeedback(MarkStandardBase mkStandard, IMarkAnswerCollection mkAnswers);
	}
}
