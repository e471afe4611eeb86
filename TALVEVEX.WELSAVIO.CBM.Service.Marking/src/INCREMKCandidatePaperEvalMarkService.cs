/*
 * Declares one operation that marks a candidate's paper from the marking candidate, testing,
 * assessment and paper, the TR paper, its extract result and response, an end time and a TR
 * context, returning a paper result.
 */
using System;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Extract;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking
{
	public interface INCREMKCandidatePaperEvalMarkService
	{
		NCREMKCandidatePaperResult EvalMarkCandidatePaper(DateTime endTime,
														  NCREMKCandidate markingCandidate,
														  NCREMKTesting markingTesting,
														  NCREMKAssessment markingAssessment,
														  NCREMKPaper markingPaper,
														  TRPaper candidatePaper,
														  TRPaperExtractResult candidatePaperExtractResult, PaperResponse paperResponse, NCREMKTRContext mkTRContext);
	}
}
