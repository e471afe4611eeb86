/*
 * Declares lookups of marking assessments by their own SID, by testing SID, by testing plus a
 * manual-exist flag, or by a TR assessment SID; each also takes an optional testing source that
 * defaults to null.
 */
using System.Collections.Generic;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking
{
	public interface INCREMKAssessmentService
	{
		NCREMKAssessment GetMKAssessmentsBySID(string mkAssessmentSID,
											   INCREMKTestingSource mkTestingSource = null);

		List<NCREMKAssessment> GetMKAssessmentsByMKTestingSID(string mkTestingSID,
															  INCREMKTestingSource mkTestingSource = null);

		List<NCREMKAssessment> GetMKAssessmentsByManualExistState(string mkTestingSID, bool manualExistState,
																  INCREMKTestingSource mkTestingSource = null);

		NCREMKAssessment GetMKAssessmentsByTRAssessmentSID(string trAssessmentSID,
														   INCREMKTestingSource mkTestingSource = null);
	}
}
