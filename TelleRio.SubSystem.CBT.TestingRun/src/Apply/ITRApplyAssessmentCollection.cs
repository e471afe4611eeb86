/*
 * An enumerable of apply assessments, with no members beyond iteration.
 */
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.TestingRun.Apply
{
	public interface ITRApplyAssessmentCollection : IEnumerable<TRApplyAssessment>
	{
	}
}
