/*
 * Computes time used and time left for a paper response. Time used is the sum of the Duration of
 * its page responses, taken over all pages, one page, a set of pages or the pages of a timing
 * bundle. Time left subtracts these sums from limits in a PaperTiming that the caller passes in.
 * For a bundle, the leftovers of the bundles it accumulates from are added, and those references
 * are followed recursively. Negative differences are clamped to zero.
 */
using System.Collections.Generic;
using System.Diagnostics;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Model.Paper.Timing.Refer;
using TelleRio.Biz.Model.Paper.Timing.Bundle;
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Paper.Timing;

namespace TelleRio.Biz.Model.Paper.Response {
    public class PaperResponseTiming {
        PaperResponse paperResponse = null;
        public PaperResponse PaperResponse { 
            get { return paperResponse; } 
            protected set { paperResponse = value; } }
        
        public PaperResponseTiming(PaperResponse paperResponse) {
            this.PaperResponse = paperResponse;
        }

        /// <summary>
        /// Starts from TimeValue.Zero, so an empty sequence of page responses gives zero.
        /// </summary>
        protected TimeValue SumDuration(IEnumerable<PageResponse> pageResponses) {
            TimeValue total = TimeValue.Zero;
            foreach (PageResponse pageResponse in pageResponses) {
                total = total + pageResponse.Duration;
            }
            return total;
        }

        public TimeValue GetDuration() {
            return SumDuration(this.PaperResponse.PageResponses);
        }

        public TimeValue GetDurationByPage(string pageSID) {
            List<PageResponse> pageResponses = this.PaperResponse.PageResponses.GetByPage(pageSID);
            return SumDuration(pageResponses);
        }

        public TimeValue GetDurationByPage(PageBase page) {
            Debug.Assert(page != null);
            return GetDurationByPage(page.GetSID());
        }

        public TimeValue GetDurationByPages(IdentifierList pageSIDs) {
            List<PageResponse> pageResponses = this.PaperResponse.PageResponses.GetByPages(pageSIDs);
            return SumDuration(pageResponses);
        }        

        public TimeValue GetDurationByTimingBundle(TimingBundle timingBundle) {
            return GetDurationByPages(timingBundle.GetPageSIDs());
        }
        
        public TimeValue GetRemain(PaperTiming paperTiming) {
            // With 60 minutes allowed and 70 used, the difference is -10, which is clamped to
            // zero.
            TimeValue remain = paperTiming.GetTotalDuration() - GetDuration();
            if (remain < TimeValue.Zero) {
                remain = TimeValue.Zero;
            }
            return remain;            
        }
        #region 某个Page剩余时间
        public TimeValue GetRemainByPage(string pageSID, PaperTiming paperTiming) {
            // The page must belong to a bundle. Debug.Assert checks this only in debug builds;
            // otherwise a null bundle reaches GetRemainByTimingBundle.
            TimingBundle timingBundle = paperTiming.GetTimingBundleByPage(pageSID);
            Debug.Assert(timingBundle != null);
            return GetRemainByTimingBundle(timingBundle, paperTiming);
        }
        public TimeValue GetRemainByPage(PageBase page, PaperTiming paperTiming) {
            Debug.Assert(page != null);
            return GetRemainByPage(page.GetSID(), paperTiming);
        }
        #endregion
        #region 某时间捆绑的剩余时间
        public TimeValue GetRemainByTimingBundle(TimingBundle timingBundle, PaperTiming paperTiming) {
            // A bundle whose Duration is empty returns that empty value unchanged, without
            // computing usage.
            if (TimeValue.IsEmpty(timingBundle.Duration)) {
                return timingBundle.Duration;
            }
            TimeValue durationByTimingBundle = GetDurationByTimingBundle(timingBundle);
            
            //计算累积树节点耗时
            TimeValue totalAccumulativeDuration = TimeValue.Zero;
            // Each reference is resolved against paperTiming.TimingBundles. The referred bundle
            // then contributes its own leftover, computed recursively. The recursion stops at
            // bundles that have no AccumulativeRefers.
            foreach (TimingBundleReferBase timingBundleRefer in timingBundle.AccumulativeRefers) {
                TimingBundle referTimingBundle = timingBundleRefer.GetReferTimingBundle(paperTiming.TimingBundles);
                Debug.Assert(referTimingBundle != null);
                TimeValue durationRemain = GetAccumulativableRemainByTimingBundle(referTimingBundle, paperTiming);
                totalAccumulativeDuration += durationRemain;
            }

            // Example: Duration 10 plus an accumulated 5 gives 15 available. A MaxDurationLimit of
            // 12 caps this at 12, so using 8 leaves 4.
            TimeValue durationAvailable = timingBundle.Duration + totalAccumulativeDuration;
            //取指定节点可用值
            if (!TimeValue.IsEmpty(timingBundle.MaxDurationLimit)) {
                durationAvailable = TimeValue.Min(durationAvailable, timingBundle.MaxDurationLimit);
            }

            TimeValue remain = durationAvailable - durationByTimingBundle;
            if (remain < TimeValue.Zero) {
                remain = TimeValue.Zero;
            }
            return remain;  
        }

        //maxDurationLimit应无效
        public TimeValue GetAccumulativableRemainByTimingBundle(TimingBundle timingBundle, PaperTiming paperTiming) {
            // This differs from GetRemainByTimingBundle in two ways: the bundle's own remainder is
            // clamped before the inherited leftovers are added, and no MaxDurationLimit cap is
            // applied. Example: Duration 10, used 13, refers leftover 4. Here that gives
            // max(10-13,0)+4 = 4, whereas GetRemainByTimingBundle gives max(10+4-13,0) = 1.
            TimeValue durationByTimingBundle = GetDurationByTimingBundle(timingBundle);

            //计算累积树节点耗时
            TimeValue totalAccumulativeDuration = TimeValue.Zero;
            foreach (TimingBundleReferBase timingBundleRefer in timingBundle.AccumulativeRefers) {
                TimingBundle referTimingBundle = timingBundleRefer.GetReferTimingBundle(paperTiming.TimingBundles);
                Debug.Assert(referTimingBundle != null);
                TimeValue durationRemain = GetAccumulativableRemainByTimingBundle(referTimingBundle, paperTiming);
                totalAccumulativeDuration += durationRemain;
            }

            TimeValue durationAvailable = timingBundle.Duration;

            TimeValue remain = durationAvailable - durationByTimingBundle;
            if (remain < TimeValue.Zero) {
                remain = TimeValue.Zero;
            }

            // The inherited leftover is added after clamping, so overusing this bundle's own
            // duration does not reduce what it passes up.
            remain += totalAccumulativeDuration;


            return remain;
        }
        #endregion
    }    
}
