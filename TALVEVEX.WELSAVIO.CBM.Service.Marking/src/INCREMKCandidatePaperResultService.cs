/*
 * Declares storage operations for candidate paper results. These cover lookup by SID or by
 * candidate, testing and assessment, and bulk add in full or simple form. Removal and deletion can
 * be scoped by testing, assessment, candidate, query, province or test code. Loaded collections
 * can include unit results and their entries. Most loaders take source objects that default to
 * null, and the "Full" loaders add two flags, both defaulting to true, that govern whether units
 * and unit entries are loaded. An existence check by candidate, assessment and testing completes
 * the set.
 */
using System.Collections.Generic;
using TelleRio.Biz.DataField;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking
{
	public interface INCREMKCandidatePaperResultService
	{
		NCREMKCandidatePaperResult GetMKCandidatePaperResultBySID(string mkCandidatePaperResultSID);
		NCREMKCandidatePaperResult GetFirstMKCandidatePaperResult(string mkCandidateSID, string mkTestingSID, string mkAssessmentSID);
		void AddMKCandidatePaperResults(IEnumerable<NCREMKCandidatePaperResult> mkCandidatePaperResults);
		void AddMKCandidatePaperResultsWithSimple(IEnumerable<NCREMKCandidatePaperResultSimple> mkCandidatePaperResults_simple);
		void RemoveMKCandidatePaperResultsByMKTestingSID(string mkTestingSID);
		void RemoveMKCandidatePaperResultsByMKAssessment(string mkTestingSID, string mkAssessmentSID);
		void RemoveMKCandidatePaperResultsByMKCandidateSID(string mkCandidateSID, string mkTestingSID);
		void RemoveMKCandidatePaperResultsByCandidateQuery(string candidateQuery, string mkTestingSID);
		/// <summary>
		/// Here the province is a code string, and none of the four source parameters has a
		/// default, so callers must pass each one.
		/// </summary>
		INCREMKCandidatePaperResultCollection GetMKCandidatePaperResultsByProvince(
			string mkTestingSID, string mkAssessmentSID, string provinceCode,INCREMKCandidateSource mkCandidateSource, INCREMKTestingSource mkTestingSource, INCREMKAssessmentSource mkAssessmentSource,
			INCREMKPaperSource mkPaperSource);
		/// <summary>
		/// This variant takes testing and assessment objects and a Province value instead of SIDs,
		/// and adds an optional unit source.
		/// </summary>
		INCREMKCandidatePaperResultCollection GetMKCandidatePaperResultsWithUnitsByProvince(
			NCREMKTesting mkTesting,
			NCREMKAssessment mkAssessment,
			Province province, INCREMKCandidateSource mkCandidateSource = null, INCREMKTestingSource mkTestingSource = null, INCREMKAssessmentSource mkAssessmentSource = null, INCREMKPaperSource mkPaperSource = null, INCREMKUnitSource mkUnitSource = null);
		void DeleteMKCandidatePaperResultsWithUnitsByAssessmentAndProvince(
			NCREMKTesting mkTesting,
			NCREMKAssessment mkAssessment,
			Province province);
		void DeleteMKCandidatePaperResultsWithUnitsByTestCode(string testCode);
		void DeleteMKCandidatePaperResultsWithUnitsByMKCandidateSID(string mkCandidateSID, string mkAssessmentSID, string mkTestingSID);
		/// <summary>
		/// Single-candidate form; the next method takes a candidate collection and offers the same
		/// two flags and five optional sources.
		/// </summary>
		INCREMKCandidatePaperResultCollection GetMKCandidatePaperResultsWithFullByMKCandidate(NCREMKCandidate mkCandidate, NCREMKAssessment mkAssessment, NCREMKTesting mkTesting, bool option_WithUnits = true, bool option_WithUnitEntries = true, INCREMKCandidateSource mkCandidateSource = null, INCREMKTestingSource mkTestingSource = null, INCREMKAssessmentSource mkAssessmentSource = null, INCREMKPaperSource mkPaperSource = null, INCREMKUnitSource mkUnitSource = null);
		INCREMKCandidatePaperResultCollection GetMKCandidatePaperResultsWithFullByMKCandidates(INCREMKCandidateCollection mkCandidates, NCREMKAssessment mkAssessment, NCREMKTesting mkTesting, bool option_WithUnits = true, bool option_WithUnitEntries = true, INCREMKCandidateSource mkCandidateSource = null, INCREMKTestingSource mkTestingSource = null, INCREMKAssessmentSource mkAssessmentSource = null, INCREMKPaperSource mkPaperSource = null, INCREMKUnitSource mkUnitSource = null);
		INCREMKCandidateUnitResultCollection GetMKCandidateUnitResultsWithFullByMKCPRSID(string mkCandidatePaperResultSID, bool option_WithUnitEntries = true, INCREMKCandidatePaperResultSource mkCandidatePaperResultSource = null, INCREMKUnitSource mkUnitSource = null);
		INCREMKCandidateUnitResultEntryCollection GetMKCandidateUnitResultEntriesWithFullByMKCURSID(string mkCandidateUnitResultSID, INCREMKCandidateUnitResultSource mkCandidateUnitResultSource = null);
		bool ExistsMKCandidatePaperResultsByMKCandidateSID(string mkCandidateSID,string mkAssessmentSID,string mkTestingSID);
	}
}
