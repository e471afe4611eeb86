/*
 * Declares preprocessing at assessment level and paper level; each call takes the prior result of
 * the same type alongside its input and returns a result of that type.
 */
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Testing
{
	public interface ITRPreprocessingService
	{
        TRAssessmentPreprocessResult PreprocessingAssessment(TRAssessment assessment, TRAssessmentPreprocessResult priorPreprocessResult);
        TRPaperPreprocessResult PreprocessingPaper(TRPaper paper, TRPaperPreprocessResult priorPreprocessResult);
	}
}
