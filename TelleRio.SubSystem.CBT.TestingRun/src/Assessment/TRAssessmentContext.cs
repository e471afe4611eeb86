/*
 * Keeps two process-wide assessment contexts, one for the assessment being selected and one for
 * the assessment being run. Each holds the assessment, its apply assessment SID and a
 * remaining-time tip. The static GetValid helpers return these values and, in debug builds only,
 * assert that they are present; in release builds they return whatever is stored, which may be
 * null.
 */
using System;
using System.Diagnostics;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.TestingRun.Assessment
{
    /// <summary>
    /// 评估上下文：选中的评估（准备作答）与运行中的评估（正在作答），各带其评估申请SID。
    /// </summary>
    public class TRAssessmentContext
    {
        public static TRAssessmentContext Selecting { get; set; }

        public static TRAssessmentContext Running { get; set; }

        /// <summary>
        /// The static constructor makes sure both contexts exist before first use, although the
        /// public setters can later replace them, including with null.
        /// </summary>
        static TRAssessmentContext()
        {
            Selecting = new TRAssessmentContext();
            Running = new TRAssessmentContext();
        }

        public static TRAssessment GetValidSelectingAssessment()
        {
            Debug.Assert(Selecting != null && Selecting.ExistsAssessment());
            return Selecting.Assessment;
        }

        public static String GetValidSelectingApplyAssessmentSID()
        {
            Debug.Assert(Selecting != null);
            return Selecting.GetValidApplyAssessmentSID();
        }

        public static TRAssessment GetValidRunningAssessment()
        {
            Debug.Assert(Running != null && Running.ExistsAssessment());
            return Running.Assessment;
        }

        public static String GetValidRunningApplyAssessmentSID()
        {
            Debug.Assert(Running != null);
            return Running.GetValidApplyAssessmentSID();
        }

        public TRAssessment Assessment { get; set; }

        /// <summary>
        /// The value is derived from Assessment, so it changes whenever Assessment is replaced.
        /// </summary>
        public String AssessmentSID { get { return (Assessment == null) ? null : Assessment.SID; } }

        public String ApplyAssessmentSID { get; set; }

        /// <summary>
        /// 剩余时间提示（到达时提示考生）
        /// </summary>
        public TimeValue TimingRemainTip { get; set; }

        public bool ExistsAssessment()
        {
            return Assessment != null;
        }

        public bool ExistsApplyAssessmentSID()
        {
            // An empty string counts as no SID, the same as null.
            return !String.IsNullOrEmpty(ApplyAssessmentSID);
        }

        public String GetValidApplyAssessmentSID()
        {
            Debug.Assert(ExistsApplyAssessmentSID());
            return ApplyAssessmentSID;
        }
    }
}
