/*
 * Picks the most recent valid assessment application from a sequence. It scans the sequence once
 * and keeps the Valid entry with the latest CreateTime.
 */
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.DataField;
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.TestingRun.Apply
{
    public class TRApplyAssessmentFinal
    {
        public TRApplyAssessmentFinal()
        {
        }

        public TRApplyAssessment GetFinalApplyAssessment(IEnumerable<TRApplyAssessment> applyAssessments)
        {
            TRApplyAssessment finalApplyAssessment = null;

            foreach (TRApplyAssessment applyAssessment in applyAssessments)
            {
                // Entries whose UsingState is not Valid are skipped, so they can never be
                // returned, however recent they are.
                if (applyAssessment.UsingState != UsingState.UsingStateValue.Valid) continue;

                if (finalApplyAssessment == null)
                {
                    finalApplyAssessment = applyAssessment;
                }
                else if (finalApplyAssessment.CreateTime <= applyAssessment.CreateTime)
                {
                    // Because the test is <=, a tie goes to the entry seen later. For two valid
                    // entries with equal CreateTime T, the second one is returned.
                    finalApplyAssessment = applyAssessment;
                }
            }

            // The result is null when the sequence is empty or holds no Valid entry, so callers
            // must check for null.
            return finalApplyAssessment;
        }

    }
}
