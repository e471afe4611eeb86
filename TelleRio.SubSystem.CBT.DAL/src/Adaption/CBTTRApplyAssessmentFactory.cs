/*
 * Converts apply-assessment rows of type CBT_TR_APPLY_ASSESSMENT into TRApplyAssessment objects
 * and back. Reading turns the stored using-state integer into a UsingState and the standard-form
 * duration into a TimeValue. It also resolves the TESTING column into a testing object through the
 * caller's ITRTestingSource. Writing keeps only the testing SID returned by GetTestingSID. The
 * list builder runs each row through the single-row mapper.
 */
using System;
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.TestingRun.Apply;
using TelleRio.SubSystem.CBT.TestingRun.Session;
using TelleRio.SubSystem.CBT.TestingRun.Testing;
using TelleRio.Biz.DataField;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.Model.Session;
using System.Diagnostics;
using TelleRio.Support.Functions;

namespace TelleRio.SubSystem.CBT.DAL.Adaption
{
    public static class CBTTRApplyAssessmentFactory
    {
        /// <summary>
        /// A null row gives null. For any other row, testingSource must be non-null, because
        /// GetTRTestingBySID is called with the TESTING column to fill Testing after the
        /// constructor runs.
        /// </summary>
        public static TRApplyAssessment MakeApplyAssessmentFromEntity(CBT_TR_APPLY_ASSESSMENT entity_ApplyAssessment, ITRTestingSource testingSource)
        {
            if (entity_ApplyAssessment == null)
            {
                return null;
            }

            return new TRApplyAssessment(
                entity_ApplyAssessment.SID,
                entity_ApplyAssessment.CREATE_TIME,
                entity_ApplyAssessment.OWNER,
                entity_ApplyAssessment.ASSESSMENT,
                UsingState.ConvertFromInteger(entity_ApplyAssessment.USING_STATE),
                TelleRio.Infrastructure.DataType.TimeValue.FromStandard(entity_ApplyAssessment.TIMING_MAX_DURATION))
                {
                    Testing = testingSource.GetTRTestingBySID(entity_ApplyAssessment.TESTING)
                };
        }
        /// <summary>
        /// A null sequence gives null, not an empty list. A null element gives a null entry, since
        /// the single-row mapper returns null for it.
        /// </summary>
        public static TestingRunApplyAssessmentList MakeApplyAssessmentsFromEntities(IEnumerable<CBT_TR_APPLY_ASSESSMENT> entity_ApplyAssessments, ITRTestingSource testingSource)
        {
            if (entity_ApplyAssessments == null)
            {
                return null;
            }

            TestingRunApplyAssessmentList applyAssessmentList = new TestingRunApplyAssessmentList();

            foreach (CBT_TR_APPLY_ASSESSMENT entity_ApplyAssessment in entity_ApplyAssessments)
            {
                applyAssessmentList.Add(CBTTRApplyAssessmentFactory.MakeApplyAssessmentFromEntity(entity_ApplyAssessment, testingSource));
            }

            return applyAssessmentList;
        }
        /// <summary>
        /// Debug.Assert checks for null only in debug builds; in a release build a null argument
        /// throws NullReferenceException on the first property read. No time value is taken from
        /// the object: SQLValue.DATETIME_VALUE_NULL fills the datetime argument, and UsingState is
        /// written with a direct Int32 cast.
        /// </summary>
        public static CBT_TR_APPLY_ASSESSMENT MakeEntityFromApplyAssessment(TRApplyAssessment applyAssessment)
        {
            Debug.Assert(applyAssessment != null);

            return new CBT_TR_APPLY_ASSESSMENT(
                applyAssessment.SID,
                applyAssessment.Owner,
                applyAssessment.AssessmentSID,
                SQLValue.DATETIME_VALUE_NULL,
                (Int32)applyAssessment.UsingState,
                applyAssessment.TimingMaxDuration.ToStandard(),
                applyAssessment.GetTestingSID()
                );
        }
    }
}
