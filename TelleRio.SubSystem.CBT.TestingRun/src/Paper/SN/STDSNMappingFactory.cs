/*
 * Numbers every item, sub-item and interaction of a paper and turns those numbers into
 * serial-number mappings, in two passes. The first pass walks the paper's item structs in order
 * and, per element, advances the item, sub-item and interaction sequences built from the paper's
 * SN pattern, storing navigation text, display text, a paper-wide sort value and a per-parent
 * object index in a tree of mapping objects. The second pass flattens that tree depth first into a
 * list keyed by element paths. The pattern's Reset flags decide whether inner numbering restarts
 * and whether outer numbers advance with extra children.
 */
using System;

using System.Diagnostics;

using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Model.Paper.SN;
using TelleRio.Biz.Model.Paper.Struct.Item;
using TelleRio.Biz.Model.Item;
using TelleRio.SubSystem.CBT.Model.Paper.SN.Mapping;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.SN
{
    /// <summary>
    /// 试卷序列号的对象关系映射建立工厂
    /// </summary>
    public class STDSNMappingFactory : ISNMappingFactory
    {
        #region 实例构造器

        /// <summary>
        /// 默认构造器
        /// </summary>
        public STDSNMappingFactory() { }

        #endregion

        #region 功能函数集

        /// <summary>
        /// An unset pattern gives a NullDecorateSequence; otherwise the family code selects a
        /// decorate entry and the pattern's suffix is attached, which GetValueText includes and
        /// GetValueTextWithoutSuffix leaves out.
        /// </summary>
        protected DecoratableIntSequence MakeItemSeq(PaperSNPattern paperSNPattern)
        {
            if (!paperSNPattern.ItemSNPattern.IsSetted())
            {
                return new NullDecorateSequence();
            }
            return SNSequenceFamily.MakeDecoratableIntSequence(SNSequenceFamily.Decorates[paperSNPattern.ItemSNPattern.SNSequenceFamilyCode],
                paperSNPattern.ItemSNPattern.Suffix);
        }

        protected DecoratableIntSequence MakeSubItemSeq(PaperSNPattern paperSNPattern)
        {
            if (!paperSNPattern.SubItemSNPattern.IsSetted())
            {
                return new NullDecorateSequence();
            }
            return SNSequenceFamily.MakeDecoratableIntSequence(SNSequenceFamily.Decorates[paperSNPattern.SubItemSNPattern.SNSequenceFamilyCode],
                paperSNPattern.SubItemSNPattern.Suffix);
        }

        protected DecoratableIntSequence MakeInteractionSeq(PaperSNPattern paperSNPattern)
        {
            if (!paperSNPattern.InteractionSNPattern.IsSetted())
            {
                return new NullDecorateSequence();
            }
            return SNSequenceFamily.MakeDecoratableIntSequence(SNSequenceFamily.Decorates[paperSNPattern.InteractionSNPattern.SNSequenceFamilyCode],
                paperSNPattern.InteractionSNPattern.Suffix);
        }

        /// <summary>
        /// Returns false, so every nav text below is the element's own value without suffix; the
        /// joined form with GetCascadeSeparator, such as item, dash, sub-item, is built only when
        /// this returns true.
        /// </summary>
        protected bool IsCascade() { return false; }

        protected String GetCascadeSeparator() { return "-"; }

        protected PaperSNMappingObject GeneratePaperSNMappingObject(TRPaper paper)
        {
            Debug.Assert(paper != null);
            Debug.Assert(paper.PaperStruct != null);
            Debug.Assert(paper.PaperSN != null);
            Debug.Assert(paper.PaperSN.SNPattern != null);

            PaperSNPattern paperSNPattern = paper.PaperSN.SNPattern;
            PaperSNMappingObject paperSNMappingObject = new PaperSNMappingObject();

            // Advanced once for every item, sub-item and interaction visited, in the order
            // visited, so sort values follow a depth-first walk of the whole paper.
            IntSequence itemSortSeq = IntSequence.Zero();

            DecoratableIntSequence refItemSeq = MakeItemSeq(paperSNPattern);
            DecoratableIntSequence refSubItemSeq = MakeSubItemSeq(paperSNPattern);
            DecoratableIntSequence refInteractionSeq = MakeInteractionSeq(paperSNPattern);

            // Built once for the whole paper, so item numbering continues across all items.
            DecoratableIntSequence itemSeq = refItemSeq;
            DecoratableIntSequence subItemSeq = null;
            DecoratableIntSequence interactionSeq = null;

            // Object index of items across the paper; sub-items and interactions get their own
            // index sequences, restarted for each parent.
            IntSequence objSeq = IntSequence.Zero();

            foreach (ItemStruct itemStruct in paper.PaperStruct.GetAllItemStructs())
            {
                Item item = null;
                // An item struct whose GetItem throws ItemStructGetItemNullException is skipped
                // before any sequence advances, so it takes no number.
                try { item = itemStruct.GetItem(); }
                catch (ItemStructGetItemNullException) { continue; }
                Debug.Assert(item != null);

                itemSortSeq.NextSeqValue();
                itemSeq.NextSeqValue();
                ItemSNMappingObject itemSNMObj = new ItemSNMappingObject(item.SID);
                itemSNMObj.ObjSeq = objSeq.NextValue();
                itemSNMObj.SNNavText = itemSeq.GetValueTextWithoutSuffix();
                itemSNMObj.SNDisplayText = itemSeq.GetValueText();
                itemSNMObj.SortSeq = itemSortSeq.Value;
                paperSNMappingObject.ItemSNMappingObjects.Add(itemSNMObj);

                // When the sub-item pattern's Reset is set, both the sub-item and the interaction
                // sequences are rebuilt for each item; otherwise the shared sequences keep
                // counting from the previous item.
                subItemSeq = paperSNPattern.SubItemSNPattern.Reset ? MakeSubItemSeq(paperSNPattern) : refSubItemSeq;
                interactionSeq = paperSNPattern.SubItemSNPattern.Reset ? MakeInteractionSeq(paperSNPattern) : refInteractionSeq;
                IntSequence subItemObjSeq = IntSequence.Zero();
                // Starts at -1 so the first sub-item has index 0.
                Int32 subItemSeq_i = -1;
                foreach (SubItem subItem in item.SubItems)
                {
                    subItemSeq_i++;

                    itemSortSeq.NextSeqValue();
                    subItemSeq.NextSeqValue();
                    // Without sub-item reset, each sub-item after the first also advances the item
                    // sequence: an item with three sub-items advances it three times in total,
                    // once above and twice here.
                    if (subItemSeq_i > 0 && !paperSNPattern.SubItemSNPattern.Reset)
                    {
                        itemSeq.NextSeqValue();
                    }
                    SubItemSNMappingObject subItemSNMObj = new SubItemSNMappingObject(subItem.SID);
                    subItemSNMObj.ObjSeq = subItemObjSeq.NextValue();
                    subItemSNMObj.SNNavText = IsCascade() ?
                        String.Format("{0}{1}{2}", itemSeq.GetValueTextWithoutSuffix(), GetCascadeSeparator(),
                        subItemSeq.GetValueTextWithoutSuffix()) :
                        subItemSeq.GetValueTextWithoutSuffix();
                    subItemSNMObj.SNDisplayText = subItemSeq.GetValueText();
                    subItemSNMObj.SortSeq = itemSortSeq.Value;
                    itemSNMObj.SubItemSNMappingObjects.Add(subItemSNMObj);

                    // With the interaction pattern's Reset set, the interaction sequence restarts
                    // for each sub-item; otherwise it carries on from the one chosen above.
                    interactionSeq = paperSNPattern.InteractionSNPattern.Reset ? MakeInteractionSeq(paperSNPattern) : interactionSeq;
                    IntSequence interactionObjSeq = IntSequence.Zero();
                    Int32 interactionSeq_i = -1;
                    foreach (Interaction interaction in subItem.Interactions)
                    {
                        interactionSeq_i++;

                        itemSortSeq.NextSeqValue();
                        interactionSeq.NextSeqValue();
                        // Without interaction reset, each interaction after the first also
                        // advances both the sub-item and item sequences.
                        if (interactionSeq_i > 0 && !paperSNPattern.InteractionSNPattern.Reset)
                        {
                            subItemSeq.NextSeqValue();
                            itemSeq.NextSeqValue();
                        }
                        InteractionSNMappingObject interactionSNMObj = new InteractionSNMappingObject(interaction.SID);
                        interactionSNMObj.ObjSeq = interactionObjSeq.NextValue();
                        interactionSNMObj.SNNavText = IsCascade() ?
                            String.Format("{0}{1}{2}{3}{4}", itemSeq.GetValueTextWithoutSuffix(), GetCascadeSeparator(),
                            subItemSeq.GetValueTextWithoutSuffix(), GetCascadeSeparator(),
                            interactionSeq.GetValueTextWithoutSuffix()) :
                            interactionSeq.GetValueTextWithoutSuffix();
                        interactionSNMObj.SNDisplayText = interactionSeq.GetValueText();
                        interactionSNMObj.SortSeq = itemSortSeq.Value;

                        subItemSNMObj.InteractionSNMappingObjects.Add(interactionSNMObj);
                    }
                }
            }

            return paperSNMappingObject;
        }

        /// <summary>
        /// Emits each item, then each of its sub-items followed by that sub-item's interactions, so
        /// list order matches the walk above; paths grow from the item SID, to item and sub-item
        /// SIDs, to all three.
        /// </summary>
        protected SNMappingList GenerateSNMappings(PaperSNMappingObject paperSNMappingObject)
        {
            Debug.Assert(paperSNMappingObject != null);

            SNMappingList snMappingList = new SNMappingList();

            foreach (ItemSNMappingObject itemSNMObj in paperSNMappingObject.ItemSNMappingObjects)
            {
                SNMapping snMapping = new SNMapping(new Biz.Model.Item.Element.ItemElementPath(itemSNMObj.ObjSID),
                    itemSNMObj.SNNavText, itemSNMObj.SNDisplayText, itemSNMObj.SortSeq);
                snMappingList.Add(snMapping);
                foreach (SubItemSNMappingObject subItemSNMObj in itemSNMObj.SubItemSNMappingObjects)
                {
                    snMapping = new SNMapping(new Biz.Model.Item.Element.ItemElementPath(itemSNMObj.ObjSID, subItemSNMObj.ObjSID),
                        subItemSNMObj.SNNavText, subItemSNMObj.SNDisplayText, subItemSNMObj.SortSeq);
                    snMappingList.Add(snMapping);
                    foreach (InteractionSNMappingObject interactionSNMObj in subItemSNMObj.InteractionSNMappingObjects)
                    {
                        // Only interaction mappings carry ObjSeq, through the longer SNMapping
                        // constructor; item and sub-item mappings do not.
                        snMapping = new SNMapping(new Biz.Model.Item.Element.ItemElementPath(itemSNMObj.ObjSID,
                            subItemSNMObj.ObjSID, interactionSNMObj.ObjSID), interactionSNMObj.ObjSeq,
                            interactionSNMObj.SNNavText, interactionSNMObj.SNDisplayText, interactionSNMObj.SortSeq);
                        snMappingList.Add(snMapping);
                    }
                }
            }

            return snMappingList;
        }

        #endregion

        #region ISNMappingFactory成员

        /// <summary>
        /// 针对试卷建立序列号的对象关系映射
        /// </summary>
        /// <param name="paper">试卷</param>
        /// <returns>序列号对象关系映射列表</returns>
        public SubSystem.CBT.Model.Paper.SN.Mapping.SNMappingList MakeSNMappings(TRPaper paper)
        {
            // The first pass needs PaperStruct, PaperSN and its SNPattern to be non-null, as the
            // asserts in it require.
            PaperSNMappingObject paperSNMappingObject = GeneratePaperSNMappingObject(paper);

            return GenerateSNMappings(paperSNMappingObject);
        }

        #endregion
    }
}
