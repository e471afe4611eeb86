/*
 * Declares assessment lookups within one testing: by a single SID, by a sequence of SIDs returned
 * as a TRAssessmentList, or all assessments of the testing.
 */
using System.Collections.Generic;

using TelleRio.SubSystem.CBT.TestingRun.Assessment;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Assessment
{
	public interface ITRAssessmentQueryService
	{
        TRAssessment GetAssessmentBySID(string testingSID, string assessmentSID);
        TRAssessmentList GetAssessmentsBySIDs(string testingSID, IEnumerable<string> assessmentSIDs);
        ITRAssessmentCollection GetAssessmentsByTesting(string testingSID);
	}
}
