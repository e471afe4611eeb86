/*
 * Declares saving a paper preprocess result per applied assessment paper, which returns bool, and
 * reading results at two levels: the whole applied assessment or one applied assessment paper.
 */
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Testing
{
	public interface ITRAAPPreprocessResultService
	{
		bool SaveApplyAssessmentPaperPreprocessResult(string applyAssessmentPaperSID, TRPaperPreprocessResult preprocessResult);
        TRAssessmentPreprocessResult GetApplyAssessmentPreprocessResult(string applyAssessmentSID);
        TRPaperPreprocessResult GetApplyAssessmentPaperPreprocessResultBySID(string applyAssessmentPaperSID);
	}
}
