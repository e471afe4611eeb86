/*
 * Converts timing bundles to and from database records, flattening each bundle's page references
 * and accumulated bundle references into comma-separated text. Durations and limits are stored in
 * milliseconds and read back in milliseconds. Saving numbers the bundles in order, and loading
 * parses the text back into reference objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TelleRio.Biz.Model.Paper.Page.Refer;
using TelleRio.Biz.Model.Paper.Timing.Bundle;
using TelleRio.Biz.Model.Paper.Timing.Refer;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.TestingRun.Apply;

namespace TelleRio.SubSystem.CBT.DAL.Adaption
{
    /// <summary>
    /// CBT考试卷计时区段工厂：计时区段与数据库对象之间的类型转换。
    /// 引用的页面以逗号分隔保存：页面SID，或“#”加页面序号；累计引用的计时区段保存其SID。
    /// </summary>
    public static class CBTTRAAPTimingBundleFactory
    {
        private const char SPLIT = ',';
        private const string PAGE_SEQ_PREFIX = "#";

        public static List<CBT_TR_AAP_TIMING_BUNDLE> MakeEntitiesFromTimingBundles(IEnumerable<TimingBundle> timingBundles, TRApplyAssessmentPaper applyAssessmentPaper)
        {
            return MakeEntitiesFromTimingBundles(timingBundles, applyAssessmentPaper.SID);
        }

        /// <summary>
        /// 序号（SEQ）按计时区段的先后从1开始。
        /// </summary>
        public static List<CBT_TR_AAP_TIMING_BUNDLE> MakeEntitiesFromTimingBundles(IEnumerable<TimingBundle> timingBundles, string applyAssessmentPaperSID)
        {
            // i is zero-based, so the first bundle gets SEQ 1. Each duration and limit is saved in
            // milliseconds, so 1 Hour becomes 3600000. Only TimingBundleIdentifierRefer
            // accumulated references are kept, and any other kind is dropped.
            return timingBundles.Select((timingBundle, i) => new CBT_TR_AAP_TIMING_BUNDLE(timingBundle.SID, applyAssessmentPaperSID, i + 1,
                timingBundle.Name,
                timingBundle.Duration.ToStandard(),
                timingBundle.MinDurationLimit.ToStandard(),
                timingBundle.MaxDurationLimit.ToStandard(),
                string.Join(SPLIT.ToString(), timingBundle.PageRefers.Select(FormatPageRefer).ToArray()),
                string.Join(SPLIT.ToString(), timingBundle.AccumulativeRefers.OfType<TimingBundleIdentifierRefer>().Select(r => r.TimingBundleSID).ToArray()),
                0f)).ToList();
        }

        public static TimingBundle MakeTimingBundleFromEntity(CBT_TR_AAP_TIMING_BUNDLE entity)
        {
            TimingBundle timingBundle = new TimingBundle(entity.SID, entity.NAME, TimeValue.FromStandard(entity.DURATION),
                TimeValue.FromStandard(entity.MIN_DURATION_LIMIT), TimeValue.FromStandard(entity.MAX_DURATION_LIMIT));
            timingBundle.InitPages(Split(entity.REFER_PAGES_CONTENT).Select(ParsePageRefer));
            // Every loaded accumulated reference is an identifier reference, matching what saving
            // keeps.
            timingBundle.AccumulativeRefers.AddRange(Split(entity.ACCUMULATIVE_REFER_CONTENT).Select(sid => (TimingBundleReferBase)new TimingBundleIdentifierRefer(sid)));
            return timingBundle;
        }

        public static TimingBundleCollection MakeTimingBundlesFromEntities(IEnumerable<CBT_TR_AAP_TIMING_BUNDLE> entities)
        {
            return new TimingBundleCollection(entities.Select(MakeTimingBundleFromEntity));
        }

        private static string FormatPageRefer(PageReferBase pageRefer)
        {
            PageSequenceRefer sequenceRefer = pageRefer as PageSequenceRefer;
            // A sequence refer with PageSeq 3 becomes "#3"; any other refer must be a
            // PageIdentifierRefer, or the cast throws InvalidCastException.
            return sequenceRefer != null ? PAGE_SEQ_PREFIX + sequenceRefer.PageSeq : ((PageIdentifierRefer)pageRefer).PageSID;
        }

        private static PageReferBase ParsePageRefer(string text)
        {
            // Any text starting with "#" is read as a sequence number, so "#3" gives
            // PageSequenceRefer(3), and a non-numeric rest throws FormatException. Page SIDs must
            // therefore neither start with "#" nor contain a comma.
            return text.StartsWith(PAGE_SEQ_PREFIX)
                ? (PageReferBase)new PageSequenceRefer(int.Parse(text.Substring(PAGE_SEQ_PREFIX.Length)))
                : new PageIdentifierRefer(text);
        }

        private static IEnumerable<string> Split(string content)
        {
            // Null text gives no items and empty pieces are dropped, so "p1,,#2" yields p1 and #2.
            return (content ?? string.Empty).Split(new[] { SPLIT }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
