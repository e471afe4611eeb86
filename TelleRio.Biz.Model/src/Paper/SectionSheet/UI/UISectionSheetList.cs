/*
 * List of UI section sheets that adds position-based access, SID lookups and a page-to-sheet
 * search. Seq values are 1-based positions in the list, so they depend on insertion order. The
 * page search resolves a page to its section structure through the given relation, then returns
 * the first sheet whose section structure SIDs include it.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using TelleRio.Biz.Model.Item;
using TelleRio.Biz.Model.Paper.Page.Set;
using TelleRio.Biz.Model.Paper.Relation;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.Biz.Model.Paper.Struct.Section;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper.SectionSheet.UI
{
    public class UISectionSheetList : List<UISectionSheet>, IUISectionSheetCollection
    {
        public UISectionSheetList() : base() { }

        public UISectionSheetList(IEnumerable<UISectionSheet> collection) : base(collection) { }
    

        public bool IsEmpty()
        {
            return (this.Count == 0);
        }

        public int GetCount()
        {
            return this.Count;
        }

        public void AddUISectionSheet(UISectionSheet sectionSheet)
        {
            this.Add(sectionSheet);
        }
        /// <summary>
        /// 根据索引得到节模块对象
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public UISectionSheet GetByIndex(int index)
        {
            // An out-of-range index throws from the list indexer rather than returning null.
            return this[index];
        }

        public UISectionSheet GetBySeq(int seq)
        {
            // Seq 1 maps to index 0; a seq of 0 or less, or above Count, throws.
            return this.GetByIndex(seq - 1);
        }

        #region 分析方法

        /// <summary>
        /// 是否存在指定节模块SID的节模块
        /// </summary>
        /// <param name="sectionSheetSID"></param>
        /// <returns></returns>
        public bool ExistsBySID(string sectionSheetSID)
        {
            UISectionSheet sectionSheet = this.Find(item => {
                return Identifier.EqualSID(item.GetSID(), sectionSheetSID);
            });

            return (sectionSheet != null);
        }

        /// <summary>
        /// 页面所在节结构所属的第一个样卷节；没有时返回 null。
        /// </summary>
        public UISectionSheet GetSectionSheetByPageSID(string pageSID, IPageSet pageSet, ISectionStructCollection sectionStructs, SectionPageRelation sectionPageRelation)
        {
            SectionStruct sectionStruct = sectionPageRelation.GetSectionStruct(pageSID, sectionStructs, pageSet);
            if (sectionStruct == null) { return null; }
            // Sheets are tested in list order, and each one recomputes its section structure SIDs
            // from sectionStructs for the check.
            return this.Find(sheet => sheet.GetSectionStructSIDs(sectionStructs).ContainsSID(sectionStruct.SID));
        }

        /// <summary>
        /// 样卷节的序号（从1起）；不在集合中时返回0。
        /// </summary>
        public int GetUISectionSheetSeq(UISectionSheet uiSectionSheet)
        {
            // IndexOf uses the list's default equality; a sheet not in the list gives -1, hence 0.
            return this.IndexOf(uiSectionSheet) + 1;
        }
        #endregion 分析方法

        public UISectionSheet GetFirst()
        {
            // Throws on an empty list instead of returning null; check IsEmpty first.
            return this.GetByIndex(0);
        }
    }
}
