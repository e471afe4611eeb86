/*
 * Two static slots, Selecting and Running, each hold a paper context. A context carries the paper,
 * an ApplyAssessmentPaperSID, and run-time timing, an element dictionary, response and flag
 * caches, a section sheet setting and a timeline manager. The static constructor starts both slots
 * as empty contexts. The GetValid helpers check with Debug.Assert that the slot and the requested
 * value exist. Those assertions compile away in release builds, where the helpers return whatever
 * is there, possibly null.
 */
using System;
using System.Diagnostics;
using TelleRio.Biz.Model.Paper.SectionSheet.UI;
using TelleRio.Biz.Model.Paper.Timing;
using TelleRio.SubSystem.CBT.TestingRun.Timeline;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper
{
    /// <summary>
    /// 试卷上下文：选中的试卷与运行中的试卷，以及运行时的计时、元素查询、作答与标记缓存。
    /// </summary>
    public class TRPaperContext
    {
        public static TRPaperContext Selecting { get; set; }

        public static TRPaperContext Running { get; set; }

        static TRPaperContext()
        {
            Selecting = new TRPaperContext();
            Running = new TRPaperContext();
        }

        public static TRPaperContext GetValidRunning()
        {
            Debug.Assert(Running != null);
            return Running;
        }

        public static TRPaper GetValidRunningPaper()
        {
            Debug.Assert(Running != null && Running.ExistsPaper());
            return Running.Paper;
        }

        public static String GetValidRunningApplyAssessmentPaperSID()
        {
            Debug.Assert(Running != null && Running.ExistsApplyAssessmentPaperSID());
            return Running.ApplyAssessmentPaperSID;
        }

        public static String GetValidSelectingApplyAssessmentPaperSID()
        {
            Debug.Assert(Selecting != null && Selecting.ExistsApplyAssessmentPaperSID());
            return Selecting.ApplyAssessmentPaperSID;
        }

        public TRPaper Paper { get; set; }

        /// <summary>
        /// Null when no paper is set, so callers can read it without calling ExistsPaper first.
        /// </summary>
        public String PaperSID { get { return (Paper == null) ? null : Paper.SID; } }

        public String ApplyAssessmentPaperSID { get; set; }

        public PaperTiming PaperTiming { get; set; }

        public TRElementDictionary PaperElementDictionary { get; set; }

        public TRPaperPageResponseCache PaperPageResponseCache { get; set; }

        public TRPaperPageFlagCache PaperPageFlagCache { get; set; }

        public PaperUISectionSheet.Setting PaperUISectionSheetSetting { get; set; }

        public TestingTimelineRuntimeManager PaperTimelineRuntimeManager { get; set; }

        public bool ExistsPaper()
        {
            return Paper != null;
        }

        public bool ExistsApplyAssessmentPaperSID()
        {
            // Both an empty string and null count as missing.
            return !String.IsNullOrEmpty(ApplyAssessmentPaperSID);
        }
    }
}
