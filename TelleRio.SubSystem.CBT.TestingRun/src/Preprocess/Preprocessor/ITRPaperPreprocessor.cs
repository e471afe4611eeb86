/*
 * Declares one paper preprocessing step, tagged by a family, that receives the assessment SID, the
 * paper and the previous preprocessor's result, and returns its own result.
 */
using System;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result;

namespace TelleRio.SubSystem.CBT.TestingRun.Preprocess.Preprocessor
{
	public interface ITRPaperPreprocessor
	{
		TRPaperPreprocessorFamily GetFamily();

		TRPaperPreprocessorResultBase Preprocessing(String assessmentSID, TRPaper paper, TRPaperPreprocessorResultBase priorPreprocessorResult);
	}
}
