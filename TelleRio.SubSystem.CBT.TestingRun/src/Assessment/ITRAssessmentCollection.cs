/*
 * Declares the TRAssessment collection contract that both TRAssessmentList and
 * TRAssessmentDictionary implement: adding, counting, emptiness checks and first-item access.
 */
using System.Collections.Generic;
using TelleRio.Biz.Model.Assessment;

namespace TelleRio.SubSystem.CBT.TestingRun.Assessment
{
	public interface ITRAssessmentCollection : IEnumerable<TRAssessment>
	{
		bool IsEmpty();
		void AddTRAssessment(TRAssessment assessment);
		bool ExistsTRAssessments();
		bool ExistsOneTRAssessmentOnly();
		int GetTRAssessmentCount();
		TRAssessment GetFirstTRAssessment();
	}
}
