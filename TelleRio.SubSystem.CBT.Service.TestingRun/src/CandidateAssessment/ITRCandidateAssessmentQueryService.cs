/*
 * Declares queries for the assessment SIDs linked to a candidate in a testing, either all of them
 * or those that match a given UsingStateValue.
 */
using TelleRio.Infrastructure.DataType;
using static TelleRio.Biz.DataField.UsingState;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.CandidateAssessment
{
	public interface ITRCandidateAssessmentQueryService
	{
        IdentifierList GetAssessmentSIDsByCandidateSID(string testingSID, string candidateSID);
        IdentifierList GetAssessmentSIDsByCandidateSIDAndUsingState(string testingSID, string candidateSID, UsingStateValue usingState);
	}
}
