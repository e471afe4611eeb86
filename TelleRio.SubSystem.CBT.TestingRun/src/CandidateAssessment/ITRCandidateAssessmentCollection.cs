/*
 * An enumerable of candidate assessments, with no members beyond iteration.
 */
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.TestingRun.CandidateAssessment
{
	public interface ITRCandidateAssessmentCollection : IEnumerable<TRCandidateAssessment>
	{
	}
}
