/*
 * Reorders a paper's sections and each section's items in place. Preprocessing first settles an
 * ordering table: it reuses the table from a prior result of this type, or else builds one,
 * shuffling sections and items where the paper or section is marked as shuffled. It then detaches
 * all sections and items from the paper struct and adds them back in table order. Finally it
 * returns the table inside a result, so a later run given that result reproduces the same order.
 */
using System.Collections.Generic;

using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result;
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Preprocessor;
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Algorithm;
using static TelleRio.SubSystem.CBT.TestingRun.Preprocess.Algorithm.ShuffleAlgorithm;

using TelleRio.Support.Functions;

using TelleRio.Biz.Model.Paper.Struct;
using TelleRio.Biz.Model.Paper.Struct.Section;
using TelleRio.Biz.Model.Paper.Struct.Item;
using TelleRio.Biz.Model.Paper;

namespace TelleRio.SubSystem.CBT.TestingRun.Preprocess.Extends
{
    /// <summary>
    /// 试卷预处理器 - 试卷结构预处理器
    /// </summary>
    public class TRPaperStructPreprocessor: TRPaperPreprocessorBase
    {
        public TRPaperStructPreprocessor()
        {
        }
        public override TRPaperPreprocessorResultBase Preprocessing(string assessmentSID, TRPaper paper, TRPaperPreprocessorResultBase priorPreprocessorResult)
        {
            PrintPreprocessing();

            // A prior result of any other type becomes null through the as cast, which makes a
            // fresh table get built.
            TRPaperStructPreprocessorResult priorPreprocessorResult2 = priorPreprocessorResult as TRPaperStructPreprocessorResult;

            // The table must be settled before MoveSectionStructs, because that step takes the
            // sections out of paper.PaperStruct.
            PaperStructPreprocessingEntry paperStructPreprocessingEntry = this.GetPaperStructPreprocessingEntry(paper.PaperStruct, priorPreprocessorResult2);

            MoveSectionStructs(paper.PaperStruct, paperStructPreprocessingEntry);

            // The result is tagged with this preprocessor's family code and carries the table
            // used, whether reused or newly built.
            return new TRPaperStructPreprocessorResult(GetFamily().Code, paperStructPreprocessingEntry);
        }
        protected PaperStructPreprocessingEntry GetPaperStructPreprocessingEntry(PaperStruct paperStruct, TRPaperStructPreprocessorResult priorPreprocessorResult)
        {
            if (priorPreprocessorResult == null)
            {
                // With no prior result, a new table is built; its order is random wherever
                // shuffling is enabled.
                return this.BuildPaperStructPreprocessingEntry(paperStruct);
            }
            else
            {
                // The stored table is reused, so its section and item struct SIDs must match this
                // paper, since MoveSectionStructs and MoveItemStructs look them up by SID.
                return priorPreprocessorResult.PaperStructPreprocessingEntry;
            }
        }
        protected PaperStructPreprocessingEntry BuildPaperStructPreprocessingEntry(PaperStruct paperStruct)
        {
            PaperStructPreprocessingEntry paperStructPreprocessingEntry = new PaperStructPreprocessingEntry();

            if (paperStruct.SectionsShuffled)
            {
                // Each shuffle item carries its section's original index in GetSectionStructs
                // order, and the list below is copied in that same order so the indexes line up.
                ShuffleItemCollection shuffleItems = PaperStructPreprocessingEntry.BuildShuffleItems(paperStruct);

                ShuffleItemCollection shuffleResult = ShuffleAlgorithm.Shuffle(shuffleItems);

                List<SectionStruct> sectionStructList = new List<SectionStruct>(paperStruct.GetSectionStructs());

                for (int i = 0; i < shuffleResult.Count; i++)
                {
                    // OldIndex maps each shuffled slot back to an original section. For three
                    // sections with OldIndex values 2, 0, 1, the table lists the third, then the
                    // first, then the second section.
                    SectionStruct sectionStruct = sectionStructList[shuffleResult[i].OldIndex];

                    // Each section's item order is decided separately, by that section's own
                    // ItemsShuffled flag.
                    paperStructPreprocessingEntry.SectionStructPreprocessingEntries.Add(this.BuildSectionStructPreprocessingEntry(sectionStruct));
                }

            }
            else
            {
                foreach (SectionStruct sectionStruct in paperStruct.GetSectionStructs())
                {
                    paperStructPreprocessingEntry.SectionStructPreprocessingEntries.Add(this.BuildSectionStructPreprocessingEntry(sectionStruct));
                }
            }

            return paperStructPreprocessingEntry;
        }
        protected SectionStructPreprocessingEntry BuildSectionStructPreprocessingEntry(SectionStruct sectionStruct)
        {
            // The entry is keyed by the section struct SID, which is what MoveSectionStructs uses
            // to find the section again.
            SectionStructPreprocessingEntry sectionStructPreprocessingEntry = new SectionStructPreprocessingEntry(sectionStruct.GetSID());

            if (sectionStruct.ItemsShuffled)
            {
                ShuffleItemCollection shuffleItems = SectionStructPreprocessingEntry.BuildShuffleItems(sectionStruct);

                ShuffleItemCollection shuffleResult = ShuffleAlgorithm.Shuffle(shuffleItems);

                List<ItemStruct> itemStructList = new List<ItemStruct>(sectionStruct.GetItemStructs());

                for (int i = 0; i < shuffleResult.Count; i++)
                {
                    // Same index mapping as for sections: the item list is copied in
                    // GetItemStructs order, matching the indexes BuildShuffleItems assigned.
                    ItemStruct itemStruct = itemStructList[shuffleResult[i].OldIndex];

                    // If the item struct has no item, GetItemSID throws
                    // ItemStructGetItemNullException, which is caught, so itemSID stays null.
                    string itemSID = null;
                    try
                    {
                        itemSID = itemStruct.GetItemSID();
                    }
                    catch (Biz.Model.Paper.Struct.Item.ItemStructGetItemNullException ex)
                    {
                    }
                
                    // The entry is still added when itemSID is null; placement later depends only
                    // on the item struct SID.
                    sectionStructPreprocessingEntry.ItemStructPreprocessingEntries.Add(new ItemStructPreprocessingEntry(itemStruct.SID, itemSID));
                }
            }
            else
            {
                // Without shuffling, items keep their original order.
                foreach (ItemStruct itemStruct in sectionStruct.GetItemStructs())
                {
                    string itemSID = null;
                    try
                    {
                        itemSID = itemStruct.GetItemSID();
                    }
                    catch (Biz.Model.Paper.Struct.Item.ItemStructGetItemNullException ex)
                    {
                    }
                    
                    sectionStructPreprocessingEntry.ItemStructPreprocessingEntries.Add(new ItemStructPreprocessingEntry(itemStruct.SID, itemSID));
                }
           }

            return sectionStructPreprocessingEntry;
        }
        protected void MoveSectionStructs(PaperStruct paperStruct, PaperStructPreprocessingEntry paperStructPreprocessingEntry)
        {
            // All sections are detached and kept in a collection for lookup by SID. The debug
            // assert checks that the paper has no children left before they are re-added.
            ISectionStructCollection sectionStructCollection = paperStruct.RemoveSectionStructs();
            System.Diagnostics.Debug.Assert(paperStruct.GetChildStructCount() == 0);

            // 向试卷中重新添加部分
            SectionStruct sectionStruct;
            foreach (SectionStructPreprocessingEntry sectionStructPreprocessingEntry in paperStructPreprocessingEntry.SectionStructPreprocessingEntries)
            {
                // Sections are added back in table order, and each one's items are reordered
                // before it returns to the paper. A section whose SID is absent from the table is
                // not added back.
                sectionStruct = sectionStructCollection.GetSectionStructBySID(sectionStructPreprocessingEntry.SectionStructSID);
                MoveItemStructs(sectionStruct, sectionStructPreprocessingEntry);
                paperStruct.AddSectionStruct(sectionStruct);
            }
        }
        protected void MoveItemStructs(SectionStruct sectionStruct, SectionStructPreprocessingEntry sectionStructPreprocessingEntry)
        {
            // Same pattern one level down: detach every item struct, then re-add them in the order
            // of the entry's item list.
            IItemStructCollection itemStructCollection = sectionStruct.RemoveItemStructs();
            System.Diagnostics.Debug.Assert(sectionStruct.GetChildStructCount() == 0);

            // 向部分中重新添加题目
            ItemStruct itemStruct;
            foreach (ItemStructPreprocessingEntry itemStructPreprocessingEntry in sectionStructPreprocessingEntry.ItemStructPreprocessingEntries)
            {
                // The lookup uses ItemStructSID, not ItemSID, so entries whose item SID is null
                // are still placed.
                itemStruct = itemStructCollection.GetItemStructBySID(itemStructPreprocessingEntry.ItemStructSID);
                sectionStruct.AddItemStruct(itemStruct);
            }
        }
    }
}
