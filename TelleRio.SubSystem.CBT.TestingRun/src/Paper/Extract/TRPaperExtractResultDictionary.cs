/*
 * Dictionary of paper extraction results keyed by paper SID, implementing
 * ITRPaperExtractResultCollection. Saving replaces any result already stored for the same SID, and
 * lookups return null rather than throwing for unknown SIDs.
 */
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Extract
{
    /// <summary>
    /// 字典对象保存器(存储提取考卷结果)
    /// </summary>
    public class TRPaperExtractResultDictionary : Dictionary<string, TRPaperExtractResult>, ITRPaperExtractResultCollection
    {
        public TRPaperExtractResultDictionary()
            : base() { }

        /// <summary>
        /// (以 PaperSID 为键值，保存提取考卷结果)
        /// 保存提取考卷结果
        /// </summary>
        /// <param name="paperSID">试卷 **SID</param>
        /// <param name="trPaperExtractResult">提取考卷结果</param>
        public void SaveTRPaperExtractResult(string paperSID, TRPaperExtractResult trPaperExtractResult)
        {
            // This check runs only in debug builds; in a release build a null result is stored
            // like any other value.
            System.Diagnostics.Debug.Assert(trPaperExtractResult != null);

            // Keeps one result per paper SID, with the last save winning. A null paperSID makes
            // ContainsKey throw ArgumentNullException.
            if (this.ContainsKey(paperSID))
            {
                // 更新考卷提取结果的存储；
                this[paperSID] = trPaperExtractResult;
            }
            else
            {
                // 创建考卷提取结果的存储；
                this.Add(paperSID, trPaperExtractResult);
            }
        }

        /// <summary>
        /// 获取指定 PaperSID 对应的提取考卷结果
        /// </summary>
        /// <param name="paperSID">试卷 **SID</param>
        /// <returns>提取考卷结果</returns>
        public TRPaperExtractResult GetTRPaperExtractResultByPaperSID(string paperSID)
        {
            // An unknown SID yields null instead of KeyNotFoundException. Null can therefore mean
            // either that nothing was saved for the SID or that a null result was stored.
            return this.ContainsKey(paperSID) ? this[paperSID] : null;
        }

        /// <summary>
        /// 获取试卷提取结果的枚举器
        /// </summary>
        /// <returns></returns>
        public IEnumerator<TRPaperExtractResult> GetEnumerator()
        {
            // Yields the stored results only, not key/value pairs, in the dictionary's own order,
            // which is not guaranteed to match the order of saving.
            return this.Values.GetEnumerator() as IEnumerator<TRPaperExtractResult>;
        }

        public bool ExistsTRPaperExtractResults()
        {
            return ( this.Count > 0 );
        }
    }
}
