/*
 * Extends List<TRTesting> to implement ITRTestingCollection, and every one of those query methods
 * here reads only Count or the first element. It adds an in-place sort that puts the newest
 * CreateTime first. It also provides a shared static Empty instance.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.TestingRun.Testing
{
    /// <summary>
    /// 用于存储基于TRTesting的各个子类实例的集合，并保证各个子类实例类型互不相同
    /// </summary>
    public class TRTestingList : List<TRTesting>, ITRTestingCollection
    {
        //-----------------------------------------------------------------------
        private static Comparison<TRTesting> sortByCreateTimeDescComparison
                   = (item1, item2) => item2.CreateTime.CompareTo(item1.CreateTime);

        //-----------------------------------------------------------------------

        public TRTestingList() { }
        /// <summary>
        /// Copies the references from the given sequence, so the items are shared with the source
        /// rather than cloned.
        /// </summary>
        public TRTestingList(IEnumerable<TRTesting> collection) : base(collection) { }

        //-----------------------------------------------------------------------
        public void SortByCreateTimeDesc()
        {
            // The comparison swaps its arguments, so a later CreateTime sorts earlier: for items
            // at times 1 and 2 it compares 2 to 1, gets a positive result and places the time-2
            // item first. List.Sort is not stable, so items with equal CreateTime may change
            // order.
            base.Sort(sortByCreateTimeDescComparison);
        }

        //-----------------------------------------------------------------------
        #region 实现ITRTestingCollection的共有方法

        /// <summary>
        /// 是否已为空(即：没有测试条目)。
        /// </summary>
        public bool IsEmpty()
        {
            return this.Count == 0;
        }

        /// <summary>
        /// 获取测试(TRTesting)的条目数
        /// </summary>
        public int GetTRTestingCount()
        {
            return this.Count;
        }
        /// <summary>
        /// 获取首个测试(TRTesting)
        /// </summary>
        /// <returns>
        /// 测试(TRTesting)
        /// </returns>
        public TRTesting GetFirstTRTesting()
        {
            // Returns null for an empty list instead of throwing; after SortByCreateTimeDesc this
            // is the newest item.
            return this.Count > 0 ? base[0] : null;
        }

        /// <summary>
        /// 是否存在测试(TRTesting)条目
        /// </summary>
        public bool ExistsTRTestings()
        {
            return this.Count > 0;
        }
        /// <summary>
        /// 是否仅存在一个测试(TRTesting)条目
        /// </summary>
        public bool ExistsOneTRTestingOnly()
        {
            return this.Count == 1;
        }
        #endregion

        //-----------------------------------------------------------------------
        /// <summary>
        /// 空的TRTestingList。
        /// 该变量仅允许通过读取访问，禁止通过赋值操作进行访问。
        /// </summary>
        public static readonly TRTestingList Empty = new TRTestingList();

        //-----------------------------------------------------------------------

    }
}
