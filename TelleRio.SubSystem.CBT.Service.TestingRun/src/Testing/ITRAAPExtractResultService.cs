/*
 * Declares storage of paper extraction results. A save is per applied assessment paper and returns
 * bool, a read builds a dictionary per applied assessment using its TRAssessment, and the
 * interaction count is read per paper.
 */
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Extract;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Testing
{
	public interface ITRAAPExtractResultService
	{
		bool SaveApplyAssessmentPaperExtractResult(string applyAssessmentPaperSID, TRPaperExtractResult extractResult, TRPaperExtractResult.ExtInfo extractResultExtInfo);
		TRPaperExtractResultDictionary GetApplyAssessmentPaperExtractResults(string applyAssessmentSID, TRAssessment assessment);
		int GetAAPExtractResultInteractionCount(string applyAssessmentPaperSID);
	}
}
