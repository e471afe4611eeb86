/*
 * Declares an enumerable set of TRAssessmentAttrValContent entries that can also be looked up by
 * assessment code.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.TestingRun.Assessment
{
	public interface ITRAssessmentAttrValContentCollection: IEnumerable<TRAssessmentAttrValContent>
	{
		TRAssessmentAttrValContent GetTRAssessmentAttrValContentByAssessmentCode(String assessmentCode);
	}
}
