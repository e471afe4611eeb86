/*
 * Builds the marking units for a paper by walking its structure in order. It goes through the
 * sections, each section's partition item groups, the section's item structs, the items in each
 * matching item set, and each item's mark standards. Every mark standard becomes one unit that
 * holds one item with one item standard. The unit's codes record the 1-based positions reached
 * along that walk. Units start in the STD mode and switch to AI_2MAN for manual mark standards.
 */
namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp
{
    public class NCREMKUnitsGenerateServiceImp_V1 : INCREMKUnitsGenerateService
    {
        #region  构造

        public NCREMKUnitsGenerateServiceImp_V1()
        {
        }

        #endregion  构造

        public TALVEVEX.WELSAVIO.CBM.Model.Marking.INCREMKUnitCollection GenerateMarkingUnits(TelleRio.SubSystem.CBT.TestingRun.Paper.TRPaper trPaper)
        {
            // A null paper yields null, while a paper with no units yields an empty list.
            if (trPaper == null) { return null; }

            TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKUnitList mkUnitList = new TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKUnitList();

            int nSectionStructNumber = 0;
            System.Collections.Generic.Dictionary<string, int> dicStructItemSID_Index = new System.Collections.Generic.Dictionary<string, int>();

            foreach (TelleRio.Biz.Model.Paper.Struct.Section.SectionStruct sectionStruct in trPaper.PaperStruct.GetSectionStructs())
            {
                // Counters are 1-based: the section number runs across the whole paper, the group
                // index restarts for each section, the item-set index for each group, and the
                // standard number for each item.
                nSectionStructNumber++;

                int nPIGIndex = 0;
                foreach (TelleRio.Biz.Model.Paper.Partition.IPartitionItemGroup partitionItemGroup in sectionStruct.PartitionItemGroupSet)
                {
                    nPIGIndex++;
                    int nItemSetIndex = 0;

                    // Every item struct of the section is tried against every partition item
                    // group, so items are emitted under each group that has an item set for the
                    // struct.
                    foreach (TelleRio.Biz.Model.Paper.Struct.Item.ItemStruct itemStruct in sectionStruct.GetItemStructs())
                    {
                        nItemSetIndex++;
                        TelleRio.Biz.Model.Paper.Item.IItemSet itemSet = partitionItemGroup.GetItemSetByPartitionItemSID(itemStruct.GetPartitionItemSID());
                        // The index is raised before this check, so a skipped struct still takes a
                        // position in the numbering.
                        if (itemSet == null) { continue; }

                        foreach (TelleRio.Biz.Model.Item.Item item in itemSet.EnumItems())
                        {
                            // Builds a format template from the last three characters of the item
                            // code: code "A12345" gives "0345{0}", and standard 2 then makes
                            // "034502". A code shorter than three characters throws
                            // ArgumentOutOfRangeException.
                            string strItemCodeFlag = "0" + item.Code.Substring(item.Code.Length - 3) + "{0}";

                            // The loop below reads this mark's standards, so every item needs an
                            // item mark on the paper.
                            TelleRio.Biz.Model.Mark.ItemMark itemMark = trPaper.PaperMark.GetItemMarkByItemSID(item.SID);

                            int nMarkStandardNumber = 0;
                            foreach (TelleRio.Biz.Model.Mark.Standard.MarkStandardBase markStandard in itemMark.MarkStandards)
                            {
                                nMarkStandardNumber++;
                                // Standard numbers are zero-padded to two digits, so 1 becomes 01;
                                // from 100 on, the code grows one character longer.
                                string strMarkqCode = string.Format(strItemCodeFlag, nMarkStandardNumber.ToString("00"));

                                // Interface parameters are an empty first value, the group index
                                // padded to four digits, and the mark code.
                                TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKUnitIntfParams intfParams
                                          = new TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKUnitIntfParams(string.Empty
                                                                                            , nPIGIndex.ToString("0000")
                                                                                            , strMarkqCode);

                                // The unit SID combines the paper, item and standard SIDs. For
                                // section 1, group 2, item set 3 and standard 1, the sn code is
                                // sn_1_0002_3_1, and intfCode puts a digest of the paper SID
                                // before the same positions.
                                TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKUnit mkUnit = new TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKUnit
                                    (TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKUnit.MakeSID(trPaper.SID, itemMark.ItemSID, markStandard.GetSID())
                                     , itemMark.ItemSID
                                     , TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKMarkMode.MarkModeValue.STD
                                     , string.Format("sn_{0}_{1}_{2}_{3}", nSectionStructNumber, nPIGIndex.ToString("0000"), nItemSetIndex, nMarkStandardNumber)
                                     , string.Format("intfCode_{0}_{1}_{2}_{3}_{4}", TelleRio.Infrastructure.DataType.Identifier.GetDigest(trPaper.SID), nSectionStructNumber, nPIGIndex.ToString("0000"), nItemSetIndex, nMarkStandardNumber)
                                     , intfParams.GetContent(), null);

                               TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKItem mkItem = new TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKItem(TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKItem.MakeSID(trPaper.SID
                                                                           , itemMark.ItemSID
                                                                           , markStandard.GetSID())
                                                                          , itemMark.ItemSID
                                                                          , item.Code
                                                                          , sectionStruct.SID
                                                                          , sectionStruct.Name
                                                                          , nSectionStructNumber
                                                                          , partitionItemGroup.GetPartitionItemGroupSID()
                                                                          , partitionItemGroup.GetPartitionItemGroupName()
                                                                          , nPIGIndex
                                                                          , itemStruct.SID
                                                                          , itemStruct.Name
                                                                          , nItemSetIndex);

                                // Manual standards override the STD mode that was set in the
                                // constructor call.
                                if (markStandard is TelleRio.Biz.Model.Mark.Standard.Extends.ManualMarkStandard)
                                {
                                    mkUnit.MarkMode = TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKMarkMode.MarkModeValue.AI_2MAN;
                                }

                                // The item standard uses the same three-part SID and shows the
                                // mark code in brackets, for example [034502].
                                TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKItemStandard mkItStd = new TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKItemStandard(TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKItemStandard.MakeSID(trPaper.SID, itemMark.ItemSID, markStandard.GetSID()),
                                                            markStandard.GetSID(),
                                                            nMarkStandardNumber.ToString(),
                                                            string.Format("[{0}]", strMarkqCode));
                                mkItem.MarkingItemStandards.Add(mkItStd);

                                mkUnit.MKItems.Add(mkItem);
                                mkUnitList.Add(mkUnit);
                            }

                        }
                    }
                }
            }

            return mkUnitList;
        }
    }
}
