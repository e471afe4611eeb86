/*
 * Abstract description of one item to be marked: subclasses report the item, its section
 * structure, section partition and item structure identifiers, names and sequence numbers, plus
 * its scoring standards. The shared Equals helpers compare one of those reported SIDs with a given
 * string, so matching logic lives here while storage lives in subclasses.
 */
using System;
using TelleRio.Infrastructure.DataType;
using TelleRio.Support.Specification;

namespace TelleRio.Biz.Model.Mark.Marking.Unit
{
    public abstract class MarkingItemBase
    {
        public abstract string GetSID();

        #region 题目

        public abstract string GetItemSID();

        public abstract string GetItemName();

        #endregion 题目

        #region 节

        public abstract string GetSectionStructSID();

        public abstract string GetSectionStructName();

        public abstract int GetSectionStructSeq();

        #endregion 节

        #region 节分区

        public abstract string GetSectionStructPartitionSID();

        public abstract string GetSectionStructPartitionName();

        public abstract int GetSectionStructPartitionSeq();

        #endregion 节分区

        #region 题目结构

        public abstract string GetItemStructSID();

        public abstract string GetItemStructName();

        public abstract int GetItemStructSeq();

        #endregion 题目结构

        #region 试题赋分标准

        public abstract IMarkingItemStandardCollection GetMarkingItemStandards();

        #endregion 试题赋分标准

        /// <summary>
        /// New SIDs come from SIDObject.NewSID and do not depend on any instance.
        /// </summary>
        public static string MakeSID()
        {
            return SIDObject.NewSID();
        }

        /// <summary>
        /// The static string.Equals is ordinal and case-sensitive, and two nulls compare equal, so
        /// an item with no section structure SID matches a null argument.
        /// </summary>
        public virtual bool EqualsSectionStructSID(string sectionStructSID)
        {
            return string.Equals(this.GetSectionStructSID(), sectionStructSID);
        }

        public virtual bool EqualsSectionStructPartitionSID(string sectionStructPartitionSID)
        {
            return string.Equals(this.GetSectionStructPartitionSID(), sectionStructPartitionSID);
        }

        public virtual bool EqualsItemStructSID(string itemStructSID)
        {
            return string.Equals(this.GetItemStructSID(), itemStructSID);
        }

        public virtual bool EqualsItemSID(string itemSID)
        {
            return string.Equals(this.GetItemSID(), itemSID);
        }
    }
}
