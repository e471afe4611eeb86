/*
 * Stores paper extractors keyed by their PaperSID, with null-returning lookup, insertion keyed by
 * each extractor's own PaperSID, and enumeration over the extractors themselves.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Extract {
    /// <summary>
    /// 試卷抽題集合(作Dictionary的型態, 其中Key為TRPaper.SID)
    /// </summary>
    public class TRPaperExtractorDictionary : System.Collections.Generic.Dictionary<string, TRPaperExtractor>, ITRPaperExtractorCollection {
        public TRPaperExtractorDictionary() {
        }

        /// <summary>
        /// 根據TestingRun.Paper.SID取得TestingRun.Paper.Extract.TRPaperExtractor。(呼叫端須處理回傳null物件之情況)
        /// </summary>
        public TRPaperExtractor GetTRPaperExtractorByTRPaperSID(string trPaperSID) {
            // Returns null for a missing key instead of the indexer's KeyNotFoundException; a null
            // key still throws from ContainsKey.
            return ContainsKey(trPaperSID) ? this[trPaperSID] : null;
        }
        /// <summary>
        /// 將傳入的TestingRun.Paper.Extract.TRPaperExtractor物件新增到本集合中  (Key為TRPaper.SID)
        /// </summary>
        public void AddTRPaperExtractor(TRPaperExtractor trPaperExtractor) {
            if (trPaperExtractor == null) { throw new ArgumentNullException("trPaperExtractor"); }
            // Add throws ArgumentException when an extractor with the same PaperSID is already
            // stored, and ArgumentNullException when PaperSID is null.
            Add(trPaperExtractor.PaperSID, trPaperExtractor);
        }
        #region IEnumerable<TRPaperExtractor> 成員
        /// <summary>
        /// Because this hides the base enumerator with new, foreach over a variable of this type
        /// yields extractors, while one typed as Dictionary yields key/value pairs.
        /// </summary>
        public new IEnumerator<TRPaperExtractor> GetEnumerator() {
            return Values.GetEnumerator();
        }
        #endregion
    }
}
