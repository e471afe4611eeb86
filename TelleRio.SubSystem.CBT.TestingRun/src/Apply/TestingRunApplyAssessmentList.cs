/*
 * Keeps TRApplyAssessment items in an ordinary List and offers them as an
 * ITRApplyAssessmentCollection.
 */
using System.Collections.Generic;

using TelleRio.SubSystem.CBT.Model.Assessment;

namespace TelleRio.SubSystem.CBT.TestingRun.Apply
{
    public class TestingRunApplyAssessmentList : List<TRApplyAssessment>, ITRApplyAssessmentCollection
    {
        public TestingRunApplyAssessmentList():base()
        {
        }
    }
}
