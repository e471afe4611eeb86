/*
 * Defines the paper structure preprocessor's result and the ordering table it carries. A paper
 * entry lists section entries in their final order, and each section entry lists item entries as
 * pairs of item struct SID and item SID. SerializeToString and DeserializeFromString turn the
 * table into XML and back through SerializerHelper; the XmlType, XmlArray and XmlAttribute
 * markings fix the element and attribute names. The static BuildShuffleItems helpers produce the
 * index lists the preprocessor shuffles.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

using TelleRio.Infrastructure.DataType;

using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result;
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Preprocessor;
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Algorithm;
using static TelleRio.SubSystem.CBT.TestingRun.Preprocess.Algorithm.ShuffleAlgorithm;

using TelleRio.Support.Functions;

using TelleRio.Biz.Model.Paper.Struct;
using TelleRio.Biz.Model.Paper.Struct.Section;
using TelleRio.Biz.Model.Paper.Struct.Item;
using TelleRio.Biz.Model.Item;

namespace TelleRio.SubSystem.CBT.TestingRun.Preprocess.Extends
{
    /// <summary>
    /// 试卷预处理器 - 试卷结构预处理结果
    /// </summary>
    public class TRPaperStructPreprocessorResult : TRPaperPreprocessorResultBase
    {
        private PaperStructPreprocessingEntry _paperStructPreprocessingEntry;
        [XmlElement]
        public PaperStructPreprocessingEntry PaperStructPreprocessingEntry { get => _paperStructPreprocessingEntry; set => _paperStructPreprocessingEntry = value; }

        /// <summary>
        /// The parameterless constructor leaves the table null until it is assigned or
        /// DeserializeFromString fills it.
        /// </summary>
        public TRPaperStructPreprocessorResult()
        {
        }
        public TRPaperStructPreprocessorResult(string preprocessorFamilyCode)
            : base(preprocessorFamilyCode)
        {
        }
        public TRPaperStructPreprocessorResult(string preprocessorFamilyCode, PaperStructPreprocessingEntry paperStructPreprocessingEntry)
            : this(preprocessorFamilyCode)
        {
            this.PaperStructPreprocessingEntry = paperStructPreprocessingEntry;
        }
        protected override string SerializeToString()
        {
            // Only the ordering table is written out here, not any other state of the result.
            return SerializerHelper.SaveXmlFromObj<PaperStructPreprocessingEntry>(this.PaperStructPreprocessingEntry);
        }
        protected override void DeserializeFromString(string text)
        {
            // Replaces the current table with one parsed from the XML text.
            PaperStructPreprocessingEntry paperStructPreprocessingEntry = SerializerHelper.LoadObjFromXML<PaperStructPreprocessingEntry>(text);
            this.PaperStructPreprocessingEntry = paperStructPreprocessingEntry;
        }
    }
    /// <summary>
    /// 试卷结构预处理表
    /// </summary>
    [XmlType(TypeName = "PaperStructPreprocessingEntry")]  
    public class PaperStructPreprocessingEntry
    {
        /// <summary>
        /// Its list order is the final section order that MoveSectionStructs applies.
        /// </summary>
        [XmlArray]
        public List<SectionStructPreprocessingEntry> SectionStructPreprocessingEntries;
        /// <summary>
        /// 构造洗牌处理项目集合
        /// </summary>
        public static ShuffleItemCollection BuildShuffleItems(PaperStruct paperStruct)
        {
            ShuffleItemCollection shuffleItems = new ShuffleItemCollection();
            // The counter starts at -1 and is incremented first, so sections get indexes 0, 1, 2,
            // … in GetSectionStructs order, matching the list the preprocessor indexes through
            // OldIndex.
            int i = -1;
            foreach (SectionStruct sectionStruct in paperStruct.GetSectionStructs())
            {
                i++;
                // Each section's PositionFixed flag travels with its index into the shuffle.
                shuffleItems.Add(ShuffleItem.MakeWithRanded(i, sectionStruct.PositionFixed));
            }
            return shuffleItems;
        }

        public PaperStructPreprocessingEntry()
        {
            // Starts with an empty list so the preprocessor can add entries immediately;
            // XmlSerializer also uses this parameterless constructor.
            this.SectionStructPreprocessingEntries = new List<SectionStructPreprocessingEntry>();
        }
        /// <summary>
        /// Collects item SIDs across all sections in final order, including a null for each item
        /// struct that had no item.
        /// </summary>
        public IdentifierList GetItemSIDs()
        {
            IdentifierList result = new IdentifierList();
            foreach (SectionStructPreprocessingEntry sectionStructPreprocessingEntry in this.SectionStructPreprocessingEntries)
            {
                foreach (ItemStructPreprocessingEntry itemStructPreprocessingEntry in sectionStructPreprocessingEntry.ItemStructPreprocessingEntries)
                {
                    result.Add(itemStructPreprocessingEntry.ItemSID);
                }
            }
            return result;
        }
    }
    /// <summary>
    /// 部分结构预处理表
    /// </summary>
    [XmlType(TypeName = "SectionStructPreprocessingEntry")]  
    public class SectionStructPreprocessingEntry
    {
        /// <summary>
        /// Used to look up the section struct again when sections are re-added.
        /// </summary>
        [XmlAttribute]
        public string SectionStructSID;  //部分结构SID
        [XmlArray]
        public List<ItemStructPreprocessingEntry> ItemStructPreprocessingEntries;  //题目结构预处理表
        /// <summary>
        /// 构造洗牌处理项目集合
        /// </summary>
        public static ShuffleItemCollection BuildShuffleItems(SectionStruct sectionStruct)
        {
            ShuffleItemCollection shuffleItems = new ShuffleItemCollection();
            // Same indexing as the paper-level helper: items get 0, 1, 2, … in GetItemStructs
            // order.
            int i = -1;
            foreach (ItemStruct itemStruct in sectionStruct.GetItemStructs())
            {
                i++;
                shuffleItems.Add(ShuffleItem.MakeWithRanded(i, itemStruct.PositionFixed));
            }
            return shuffleItems;
        }

        public SectionStructPreprocessingEntry()
        {
            // An empty list lets entries be added at once and gives XmlSerializer a list to fill.
            this.ItemStructPreprocessingEntries = new List<ItemStructPreprocessingEntry>();
        }
        public SectionStructPreprocessingEntry(string sectionStructSID)
            :this()
        {
            this.SectionStructSID = sectionStructSID;
        }
    }
    /// <summary>
    /// 题目结构预处理表
    /// </summary>
    [XmlType(TypeName = "ItemStructPreprocessingEntry")]  
    public class ItemStructPreprocessingEntry
    {
        /// <summary>
        /// The lookup key MoveItemStructs uses to place the item struct.
        /// </summary>
        [XmlAttribute]
        public string ItemStructSID;  //题目结构SID
        /// <summary>
        /// Null when the item struct had no item at preprocessing time.
        /// </summary>
        [XmlAttribute]
        public string ItemSID;  //题目SID

        /// <summary>
        /// Needed by XmlSerializer to create entries while reading XML.
        /// </summary>
        public ItemStructPreprocessingEntry()
        {
        }
        public ItemStructPreprocessingEntry(string itemStructSID, string itemSID)
            : this()
        {
            this.ItemStructSID = itemStructSID;
            this.ItemSID = itemSID;
        }
    }
}
