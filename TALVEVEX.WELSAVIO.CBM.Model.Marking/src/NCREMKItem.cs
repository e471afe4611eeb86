/*
 * Holds one marking question record: the exam-system item it refers to, its place in the section,
 * partition and item structure (each an ID, name and sequence number), and the scoring standards
 * attached to it. The static MakeSID overloads build a composite identifier by joining fixed
 * segment tags with the outputs of NCREMKObjSIDFormatter, and a caller can pass such a result as
 * sid to the full constructor. The EqualsXxx helpers each compare one stored ID, so callers can
 * pick records by section, partition, item structure or item.
 */
using TelleRio.Biz.Model.Item;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    /// <summary>
    /// NCRE评卷系统试题项的数据类型
    /// </summary>
    public class NCREMKItem
    {
        /// <summary>
        /// 创建NCRE评卷系统中试题项的唯一标识SID的方法
        /// </summary>
        /// <param name="trPaperSID">试卷SID</param>
        /// <param name="itemSID">试题在考试系统中的SID</param>
        /// <param name="markStandardSID">评分标准SID</param>
        /// <returns>SID</returns>
        public static string MakeSID(string trPaperSID, string itemSID, string markStandardSID)
        {
            // Segments are appended in a fixed order: prefix, paper, item, standard. With
            // formatted parts p, i and s the result is QBMI_TRPP{p}QBIT{i}QBMS{s}, so changing the
            // order or the tags changes every identifier built here.
            StringBuilder sbSID = new StringBuilder();
            sbSID.Append("QBMI_");
            sbSID.AppendFormat("TRPP{0}",
                NCREMKObjSIDFormatter.FormatObjSID(trPaperSID));
            sbSID.AppendFormat("QBIT{0}",
                NCREMKObjSIDFormatter.FormatObjSID(itemSID));
            sbSID.AppendFormat("QBMS{0}",
                NCREMKObjSIDFormatter.FormatObjSID(markStandardSID));
            return sbSID.ToString();
        }

        /// <summary>
        /// 创建NCRE评卷系统中试题项的唯一标识SID的方法
        /// </summary>
        /// <param name="divVal">分卷编码</param>
        /// <param name="trPaperSID">试卷SID</param>
        /// <param name="itemSID">试题在考试系统中的SID</param>
        /// <param name="markStandardSID">评分标准SID</param>
        /// <returns>SID</returns>
        public static string MakeSID(string divVal, string trPaperSID, string itemSID, string markStandardSID)
        {
            // Same layout as the three-argument overload, but the formatted division code d is
            // inserted without a tag between the prefix and TRPP, giving
            // QBMI_{d}TRPP{p}QBIT{i}QBMS{s}.
            StringBuilder sbSID = new StringBuilder();
            sbSID.Append("QBMI_");
            sbSID.AppendFormat("{0}",
                NCREMKObjSIDFormatter.FormatDivValWithMD5(divVal));
            sbSID.AppendFormat("TRPP{0}",
                NCREMKObjSIDFormatter.FormatObjSID(trPaperSID));
            sbSID.AppendFormat("QBIT{0}",
                NCREMKObjSIDFormatter.FormatObjSID(itemSID));
            sbSID.AppendFormat("QBMS{0}",
                NCREMKObjSIDFormatter.FormatObjSID(markStandardSID));
            return sbSID.ToString();
        }

        /// <summary>
        /// 创建NCRE评卷系统中试题项的唯一标识SID的方法
        /// </summary>
        /// <param name="trPaperSID">试卷SID</param>
        /// <param name="item">考试系统中的试题</param>
        /// <returns>SID</returns>
        public static string MakeSID(string trPaperSID, TelleRio.Biz.Model.Item.Item item)
        {
            // Builds only the paper and item segments, giving TRPP{p}QBIT{i}, with no QBMI_ prefix
            // and no standard segment; item must not be null because its SID is read directly.
            StringBuilder sbSID = new StringBuilder();
            sbSID.AppendFormat("TRPP{0}",
                NCREMKObjSIDFormatter.FormatObjSID(trPaperSID));
            sbSID.AppendFormat("QBIT{0}",
                NCREMKObjSIDFormatter.FormatObjSID(item.SID));
            return sbSID.ToString();
        }

        /// <summary>
        /// Leaves every property at its default, so MarkingItemStandards is null here, unlike after
        /// the full constructor.
        /// </summary>
        public NCREMKItem() { }

        /// <summary>
        /// 本类符合领域对象定义，直接使用构造方法进行初始化
        /// </summary>
        public NCREMKItem(
             string sid
            , string itemSID, string itemName
            , string sectionStructSID, string sectionStructName, int sectionStructSeq
            , string sectionStructPartitionSID, string sectionStructPartitionName, int sectionStructPartitionSeq
            , string itemStructSID, string itemStructName, int itemStructSeq
        )
        {
            this.SID = sid;
            this.ItemSID = itemSID; this.ItemName = itemName;
            this.SectionStructSID = sectionStructSID; this.SectionStructName = sectionStructName; this.SectionStructSeq = sectionStructSeq;
            this.SectionStructPartitionSID = sectionStructPartitionSID; this.SectionStructPartitionName = sectionStructPartitionName; this.SectionStructPartitionSeq = sectionStructPartitionSeq;
            this.ItemStructSID = itemStructSID; this.ItemStructName = itemStructName; this.ItemStructSeq = itemStructSeq;
            // Starts the standards list empty so callers can add to it at once; sid is stored as
            // given and is not rebuilt with MakeSID.
            this.MarkingItemStandards = new List<NCREMKItemStandard>();

        }

        /// <summary>
        /// 唯一标识SID
        /// </summary>
        public string SID { get; set; }

        /// <summary>
        /// 引用对象 - 考试系统中试题的SID
        /// </summary>
        public string ItemSID { get; set; }
        public string ItemName { get; set; }

        /// <summary>
        /// Section-level structure ID, name and sequence number, all set together by the full
        /// constructor.
        /// </summary>
        public string SectionStructSID { get; set; }
        public string SectionStructName { get; set; }
        public int SectionStructSeq { get; set; }

        public string SectionStructPartitionSID { get; set; }
        public string SectionStructPartitionName { get; set; }
        public int SectionStructPartitionSeq { get; set; }

        public string ItemStructSID { get; set; }
        public string ItemStructName { get; set; }
        public int ItemStructSeq { get; set; }



        /// <summary>
        /// Scoring standards attached to this record: null after the parameterless constructor,
        /// empty after the full one.
        /// </summary>
        public List<NCREMKItemStandard> MarkingItemStandards { get; set; }


        /// <summary>
        /// Uses the static String.Equals, an ordinal, case-sensitive comparison in which two nulls
        /// count as equal, so a record with no section ID matches a null argument; the sibling
        /// Equals helpers behave the same way.
        /// </summary>
        public bool EqualsSectionStructSID(string sectionStructSID)
        {
            return String.Equals(this.SectionStructSID, sectionStructSID);
        }

        public bool EqualsSectionStructPartitionSID(string sectionStructPartitionSID)
        {
            return String.Equals(this.SectionStructPartitionSID, sectionStructPartitionSID);

        }

        public bool EqualsItemStructSID(string itemStructSID)
        {
            return String.Equals(this.ItemStructSID, itemStructSID);

        }


        /// <summary>
        /// 是否相同试题SID
        /// </summary>
        /// <param name="itemSID"></param>
        /// <returns></returns>
        public bool EqualsItemSID(string itemSID)
        {
            return String.Equals(this.ItemSID, itemSID);
        }

        /// <summary>
        /// 获取对象所引用的考试系统中的试题SID
        /// </summary>
        /// <returns></returns>
        public string GetTRItemSID()
        {
            // Returns the same value as ItemSID.
            return this.ItemSID;
        }
    }
}
