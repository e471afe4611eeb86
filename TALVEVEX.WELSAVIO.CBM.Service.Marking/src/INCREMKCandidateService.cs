/*
 * Declares lookups that find marking candidates from testing-side identifiers: by candidate SID,
 * test code, assessment, assessment plus province, or a batch of candidate SIDs. It also declares
 * conversions between marking and testing candidate SIDs.
 */
using System.Collections.Generic;
using TelleRio.Biz.DataField;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking
{
	public interface INCREMKCandidateService
	{
		NCREMKCandidate GetMKCandidateBySID(string mkTestingSID, string mkCandidateSID);
		NCREMKCandidate GetMKCandidateByTRCandidateSID(string trTestingSID, string trCandidateSID);
		NCREMKCandidate GetMKCandidateByTRCandidateTestCode(string trTestingSID, string testCode);
		/// <summary>
		/// Lookups here take test-side SIDs and return marking candidates.
		/// </summary>
		List<NCREMKCandidate> GetMKCandidatesByTRAssessmentSID(string trTestingSID, string trAssessmentSID);
		List<NCREMKCandidate> GetMKCandidatesByTRAssessmentSIDAndProvince(string trTestingSID, string trAssessmentSID, string provinceCode);
		/// <summary>
		/// Unlike the other lookups, this one takes the testing SID after the candidate SIDs and
		/// returns NCREMKCandidateList rather than a List.
		/// </summary>
		NCREMKCandidateList GetMKCandidatesByTRCandidateSIDs(IEnumerable<string> trCandidateSIDs, string trTestingSID);
		/// <summary>
		/// This conversion and the reverse one below take only a candidate SID, with no testing
		/// SID.
		/// </summary>
		string GetMKCandidateSIDByTRCandidateSID(string trCandidateSID);
		string GetTRCandidateSIDByMKCandidateSID(string mkCandidateSID);
		/// <summary>
		/// Returns candidates in the region with no paper result row.
		/// </summary>
		List<NCREMKCandidate> GetNotExistInPAPER_RESULTSCandidatesByProvince(string trTestingSID, string provinceCode);
	}
}
