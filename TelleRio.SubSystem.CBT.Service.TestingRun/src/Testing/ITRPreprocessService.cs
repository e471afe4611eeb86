/*
 * Declares paper-level preprocessing. It produces a TRPaperPreprocessResult from a TRPaper,
 * applies such a result back onto a paper, and loads or saves results per applied assessment paper
 * SID.
 */
using TelleRio.SubSystem.CBT.Model.Assessment.Preprocess;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Testing
{
	public interface ITRPreprocessService
	{
		TRPaperPreprocessResult PreprocessingPaper(TRPaper paper);
		void ApplyPaperPreprocessResult(TRPaper paper, TRPaperPreprocessResult preprocessResult);
        TRPaperPreprocessResult GetApplyAssessmentPaperPreprocessResult(string applyAssessmentPaperSID);
        void SaveApplyAssessmentPaperPreprocessResult(string applyAssessmentPaperSID, TRPaperPreprocessResult preprocessResult);
	}
}
