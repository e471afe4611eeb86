/*
 * A list of CBT papers that adds lookup by SID, extraction of every paper's SID, and conversion to
 * the base PaperList collection. Each method walks the list in order and leaves it unchanged.
 */
using System;
using System.Collections.Generic;
using TelleRio.Infrastructure.DataType;

using TelleRio.Biz.Model.Paper;

namespace TelleRio.SubSystem.CBT.Model.Paper
{
    /// <summary>
    /// 表示考试试卷列表的类，此类是一个集合类。
    /// </summary>
    public class CBTPaperList : List<CBTPaperBase>, ICBTPaperCollection
    {
        public CBTPaperList() : base() { }
        public CBTPaperList(IEnumerable<CBTPaperBase> collection) : base(collection) { }


        /// <summary>
        /// 根据试卷的SID，在列表里获取试卷。
        /// </summary>
        /// <param name="paperSID">指定的试卷的SID。</param>
        /// <returns>试卷；没有找到时返回空值。</returns>
        public CBTPaperBase GetBySID(String paperSID)
        {
            // Returns the first paper whose SID matches by Identifier.EqualSID, or null when none
            // matches, including on an empty list.
            return this.Find((paper) => { return Identifier.EqualSID(paper.GetSID(), paperSID); });
        }


        /// <summary>
        /// 获取所有试卷的SID。
        /// </summary>
        /// <returns>SID列表。</returns>
        public IdentifierList GetSIDs()
        {
            // SIDs are added in list order, and duplicates are kept.
            IdentifierList retuList = new IdentifierList();
            foreach (CBTPaperBase item in this)
            {
                retuList.Add(item.GetSID());
            }
            return retuList;
        }

        /// <summary>
        /// 转换到基类表示的试卷集合。
        /// </summary>
        /// <returns>基类表示的试卷集合。</returns>
        public IPaperCollection ToBasePapers()
        {
            PaperList retuList = new PaperList();
            foreach (CBTPaperBase item in this)
            {
                // Each paper object is added as is to a new PaperList, so the result shares the
                // papers, but adding to or removing from this list later does not change it.
                retuList.Add(item);
            }
            return retuList;
        }
    }
}
