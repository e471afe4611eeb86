/*
 * Holds the state of one page during a testing run: the remaining page time and the lists of final
 * responses, flag entries and response statistics. The remaining time is stored as a float and
 * converted to and from TimeValue through ToStandard and FromStandard, so the float property and
 * the Get/Set methods read and write the same value.
 */
using System;
using TelleRio.Biz.Model.Paper.Flag;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.TestingRun.Data {
    public class TRPageContextData {
        /// <summary>
        /// Stores the result of TimeValue.ToStandard, not a TimeValue object.
        /// </summary>
        private float pageRemainValue;
        public float PageRemainValue {
            get { return this.pageRemainValue; }
            set { this.pageRemainValue = value; }
        }
        private PageResponseList relFinalPageResponses;
        public PageResponseList RelFinalPageResponses {
            get { return this.relFinalPageResponses; }
            set { this.relFinalPageResponses = value; }
        }
        private PageFlagEntryList relFinalPageFlagEntries;
        public PageFlagEntryList RelFinalPageFlagEntries {
            get { return this.relFinalPageFlagEntries; }
            set { this.relFinalPageFlagEntries = value; }
        }
        private PageResponseStatList relFinalPageResponseStats;
        public PageResponseStatList RelFinalPageResponseStats {
            get { return this.relFinalPageResponseStats; }
            set { this.relFinalPageResponseStats = value; }
        }

        /// <summary>
        /// Lists start empty and PageRemainValue starts at 0.
        /// </summary>
        public TRPageContextData() {
            this.RelFinalPageResponses = new PageResponseList();
            this.RelFinalPageFlagEntries = new PageFlagEntryList();
            this.RelFinalPageResponseStats = new PageResponseStatList();
        }
        public TRPageContextData(TimeValue pageRemain, PageResponseList relFinalPageResponses, PageFlagEntryList relFinalPageFlagEntries, PageResponseStatList relPageResponseStats) {
            // Runs first, so a null pageRemain throws before any list is assigned; the lists are
            // assigned as given, without null checks.
            this.SetPageRemain(pageRemain);
            this.RelFinalPageResponses = relFinalPageResponses;
            this.RelFinalPageFlagEntries = relFinalPageFlagEntries;
            this.RelFinalPageResponseStats = relPageResponseStats;
        }
        public TimeValue GetPageRemain() {
            // Builds a TimeValue from the stored float on each call, so changing the returned
            // value never changes this object.
            return TimeValue.FromStandard(this.PageRemainValue);
        }
        public void SetPageRemain(TimeValue pageRemain) {
            // ReferenceEquals checks for null without calling any == operator that TimeValue may
            // overload.
            if (object.ReferenceEquals(pageRemain, null)) {
                throw new ArgumentNullException("pageRemain");
            }
            this.PageRemainValue = pageRemain.ToStandard();
        }
    }
}
