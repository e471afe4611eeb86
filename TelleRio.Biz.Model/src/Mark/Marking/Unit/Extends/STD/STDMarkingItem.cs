/*
 * Concrete marking item that stores an item's identity together with its place in the paper:
 * section structure, section partition and item structure, each as an SID, a name and a sequence
 * number. The constructor fills every value and starts an empty standards list. The public
 * properties let callers change values afterward, and the Get overrides required by
 * MarkingItemBase read those properties, so the base class's SID comparisons see the current
 * values. Standards are added through the MarkingItemStandards list, whose reference only this
 * class or a subclass can replace. GetMarkingItemStandards hands callers a new collection built
 * from that list on each call.
 */
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Mark.Marking.Unit.Extends.STD
{
    public class STDMarkingItem : MarkingItemBase
    {
        private string sid;

        private string itemSID;

        private string itemName;

        private string sectionStructSID;

        private string sectionStructName;

        /// <summary>
        /// Sequence numbers are stored exactly as given; nothing here checks their range or
        /// uniqueness.
        /// </summary>
        private int sectionStructSeq;

        private string sectionStructPartitionSID;

        private string sectionStructPartitionName;

        private int sectionStructPartitionSeq;

        private string itemStructSID;

        private string itemStructName;

        private int itemStructSeq;

        /// <summary>
        /// Created empty by the constructor, so it is not null unless a subclass replaces it
        /// through the protected setter.
        /// </summary>
        private List<STDMarkingItemStandard> markingItemStandards;


        /// <summary>
        /// Every argument goes through the matching property setter; no setter checks its value, so
        /// null or empty strings are kept as they are.
        /// </summary>
        public STDMarkingItem(string sid, string itemSID, string itemName,
                              string sectionStructSID, string sectionStructName, int sectionStructSeq,
                              string sectionStructPartitionSID, string sectionStructPartitionName, int sectionStructPartitionSeq,
                              string itemStructSID, string itemStructName, int itemStructSeq)
        {

            this.SID = sid;
            this.ItemSID = itemSID;
            this.ItemName = itemName;
            this.SectionStructSID = sectionStructSID;
            this.SectionStructName = sectionStructName;
            this.SectionStructSeq = sectionStructSeq;
            this.SectionStructPartitionSID = sectionStructPartitionSID;
            this.SectionStructPartitionName = sectionStructPartitionName;
            this.SectionStructPartitionSeq = sectionStructPartitionSeq;
            this.ItemStructSID = itemStructSID;
            this.ItemStructName = itemStructName;
            this.ItemStructSeq = itemStructSeq;

            // Starting with an empty list lets GetMarkingItemStandards run on a new item without a
            // null check; standards are appended later through the list itself.
            this.MarkingItemStandards = new List<STDMarkingItemStandard>();
        }

        public string SID
        {
            get
            {
                return this.sid;
            }
            set
            {
                this.sid = value;
            }
        }

        public string ItemSID
        {
            get
            {
                return this.itemSID;
            }
            set
            {
                this.itemSID = value;
            }
        }

        public string ItemName
        {
            get
            {
                return this.itemName;
            }
            set
            {
                this.itemName = value;
            }
        }

        public string SectionStructSID
        {
            get
            {
                return this.sectionStructSID;
            }
            set
            {
                this.sectionStructSID = value;
            }
        }

        public string SectionStructName
        {
            get
            {
                return this.sectionStructName;
            }
            set
            {
                this.sectionStructName = value;
            }
        }

        public int SectionStructSeq
        {
            get
            {
                return this.sectionStructSeq;
            }
            set
            {
                this.sectionStructSeq = value;
            }
        }

        public string SectionStructPartitionSID
        {
            get
            {
                return this.sectionStructPartitionSID;
            }
            set
            {
                this.sectionStructPartitionSID = value;
            }
        }

        public string SectionStructPartitionName
        {
            get
            {
                return this.sectionStructPartitionName;
            }
            set
            {
                this.sectionStructPartitionName = value;
            }
        }

        public int SectionStructPartitionSeq
        {
            get
            {
                return this.sectionStructPartitionSeq;
            }
            set
            {
                this.sectionStructPartitionSeq = value;
            }
        }

        public string ItemStructSID
        {
            get
            {
                return this.itemStructSID;
            }
            set
            {
                this.itemStructSID = value;
            }
        }

        public string ItemStructName
        {
            get
            {
                return this.itemStructName;
            }
            set
            {
                this.itemStructName = value;
            }
        }

        public int ItemStructSeq
        {
            get
            {
                return this.itemStructSeq;
            }
            set
            {
                this.itemStructSeq = value;
            }
        }

        /// <summary>
        /// The getter returns the live list, so adding to or removing from it changes what later
        /// GetMarkingItemStandards calls return; only replacing the reference is protected.
        /// </summary>
        public List<STDMarkingItemStandard> MarkingItemStandards
        {
            get
            {
                return this.markingItemStandards;
            }
            protected set
            {
                this.markingItemStandards = value;
            }
        }

        /// <summary>
        /// Each Get override returns its backing property unchanged, so any later change made
        /// through a setter shows up here and in the EqualsSectionStructSID,
        /// EqualsSectionStructPartitionSID, EqualsItemStructSID and EqualsItemSID checks.
        /// </summary>
        public override string GetSID()
        {
            return SID;
        }

        public override string GetItemSID()
        {
            return ItemSID;
        }

        public override string GetItemName()
        {
            return ItemName;
        }

        public override string GetSectionStructSID()
        {
            return SectionStructSID;
        }

        public override string GetSectionStructName()
        {
            return SectionStructName;
        }

        public override int GetSectionStructSeq()
        {
            return SectionStructSeq;
        }

        public override string GetSectionStructPartitionSID()
        {
            return SectionStructPartitionSID;
        }

        public override string GetSectionStructPartitionName()
        {
            return SectionStructPartitionName;
        }

        public override int GetSectionStructPartitionSeq()
        {
            return SectionStructPartitionSeq;
        }

        public override string GetItemStructSID()
        {
            return ItemStructSID;
        }

        public override string GetItemStructName()
        {
            return ItemStructName;
        }

        public override int GetItemStructSeq()
        {
            return ItemStructSeq;
        }

        /// <summary>
        /// Builds a fresh MarkingItemStandardList on every call and adds the standards in their
        /// list order; the returned collection is a separate list, so adding to or removing from it
        /// leaves this item's own list untouched. A null MarkingItemStandards, possible only
        /// through the protected setter, would make the loop throw.
        /// </summary>
        public override IMarkingItemStandardCollection GetMarkingItemStandards()
        {
            MarkingItemStandardList MarkingItemStandard = new MarkingItemStandardList();
            foreach (STDMarkingItemStandard item in this.MarkingItemStandards)
            {
                MarkingItemStandard.AddMarkingItemStandard(item);
            }
            return MarkingItemStandard;
        }
    }
}
