/*
 * Declares a store of TRPaperExtractor objects keyed by testing, assessment and paper SIDs,
 * offering a single get, a set, and a get of every extractor under one assessment.
 */
using TelleRio.SubSystem.CBT.TestingRun.Paper.Extract;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Paper
{
	public interface ITRAssessmentPaperExtractorCacheService
	{
        TRPaperExtractor GetTRPaperExtractor(string trTestingSID, string trAssessmentSID, string trPaperSID);
        ITRPaperExtractorCollection GetTRPaperExtractors(string trTestingSID, string trAssessmentSID);
        void SetTRPaperExtractor(string trTestingSID, string trAssessmentSID, string trPaperSID, TRPaperExtractor trPaperExtractor);
	}
}
