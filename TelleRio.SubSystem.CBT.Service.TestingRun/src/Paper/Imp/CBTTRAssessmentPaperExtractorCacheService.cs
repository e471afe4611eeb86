/*
 * Caches paper extractors in process memory so that repeated extractions of one paper reuse the
 * same extractor and its pick counts. A concurrent dictionary keyed by testing SID and assessment
 * SID holds one extractor list per pair, and the list is created on first access. Each list is
 * searched by paper SID. Setting an extractor replaces any earlier entry for that paper while
 * holding a lock on the list.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Extract;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Paper.Imp
{
    /// <summary>
    /// 评测试卷抽取器缓存：进程内按（考试、评测、试卷）保存抽取器，抽取器带选取计数，同一试卷的多次抽取共用。
    /// </summary>
    public class CBTTRAssessmentPaperExtractorCacheService : ITRAssessmentPaperExtractorCacheService
    {
        /// <summary>
        /// 抽取器集合，按试卷SID查找
        /// </summary>
        public class TRPaperExtractorList : List<TRPaperExtractor>, ITRPaperExtractorCollection
        {
            public TRPaperExtractor GetTRPaperExtractorByTRPaperSID(string trPaperSID)
            {
                // Find returns the first extractor with this paper SID, or null when the paper has
                // no extractor yet.
                return this.Find(x => x.PaperSID == trPaperSID);
            }

            public void AddTRPaperExtractor(TRPaperExtractor trPaperExtractor)
            {
                this.Add(trPaperExtractor);
            }
        }

        private readonly ConcurrentDictionary<string, TRPaperExtractorList> extractors = new ConcurrentDictionary<string, TRPaperExtractorList>();

        private TRPaperExtractorList GetList(string trTestingSID, string trAssessmentSID)
        {
            // The key joins both SIDs with a slash, so testing T1 and assessment A2 give "T1/A2".
            // The same SID pair always maps to one shared list.
            return extractors.GetOrAdd(trTestingSID + "/" + trAssessmentSID, key => new TRPaperExtractorList());
        }

        public TRPaperExtractor GetTRPaperExtractor(string trTestingSID, string trAssessmentSID, string trPaperSID)
        {
            return GetList(trTestingSID, trAssessmentSID).GetTRPaperExtractorByTRPaperSID(trPaperSID);
        }

        public ITRPaperExtractorCollection GetTRPaperExtractors(string trTestingSID, string trAssessmentSID)
        {
            return GetList(trTestingSID, trAssessmentSID);
        }

        /// <summary>
        /// 同一试卷已有的抽取器被替换
        /// </summary>
        public void SetTRPaperExtractor(string trTestingSID, string trAssessmentSID, string trPaperSID, TRPaperExtractor trPaperExtractor)
        {
            var list = GetList(trTestingSID, trAssessmentSID);
            lock (list)
            {
                list.RemoveAll(x => x.PaperSID == trPaperSID);
                list.Add(trPaperExtractor);
            }
        }
    }
}
