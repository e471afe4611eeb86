/*
 * Turns a paper's structure into marking units, one unit per mark standard of each item. It walks
 * the sections, then each partition item group in the section, then the section's item structs,
 * and takes the items the group holds for that struct. Each unit carries one NCREMKItem with one
 * NCREMKItemStandard. The 1-based positions i, j, k and m are built into the codes. A units built
 * from a ManualMarkStandard is switched to manual mode and then given ZGTParams.
 */
using System.Collections.Generic;
using TelleRio.Biz.Model.Paper.Partition;
using TelleRio.Biz.Model.Paper.Struct.Item;
using TelleRio.Biz.Model.Paper.Struct.Section;
using TelleRio.Biz.Model.Paper.Item;
using TelleRio.Infrastructure.DataType;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TelleRio.Biz.Model.Paper.Struct;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp
{
    /// <summary>
    /// 生成阅卷单元
    /// </summary>
    public class NCREMKUnitsGenerateServiceImp_V2 : INCREMKUnitsGenerateService
    {
        public NCREMKUnitsGenerateServiceImp_V2()
        {
        }

        // 根据试卷，生成阅卷单元（试题维度）
        public INCREMKUnitCollection GenerateMarkingUnits(TelleRio.SubSystem.CBT.TestingRun.Paper.TRPaper trPaper)
        {
            // A null paper yields null rather than an empty collection.
            if (trPaper == null)
            {
                return null;
            }
            NCREMKUnitList markingUnits = new NCREMKUnitList();

            #region
            // i is the section position, j the group position within the section, and k the
            // item-struct position within the section; each is 1-based and reset per parent.
            int i = 0;
            int j = 0;
            // Maps "itemStructSID_m" to a serial number handed out from 1 in first-seen order,
            // shared across groups. For example, struct A with two standards gives A_1→1 and
            // A_2→2, the same struct in the next group reuses 1 and 2, and B_1 then gets 3.
            Dictionary<string, int> map_serialNumber = new Dictionary<string, int>();
            int serialNumber = 0;
            int k = 0;
            foreach (SectionStruct section in trPaper.PaperStruct.GetSectionStructs())
            {
                i++;
                j = 0;
                foreach (IPartitionItemGroup rank in section.PartitionItemGroupSet)
                {
                    j++;
                    k = 0;
                    foreach (ItemStruct item in section.GetItemStructs())
                    {
                        k++;
                        //得到试卷结构下试题对象集
                        IItemSet itemSet = rank.GetItemSetByPartitionItemSID(item.GetPartitionItemSID());
                        // k is already incremented, so it keeps the struct's position even when a
                        // group skips some structs.
                        if (itemSet == null)
                        {
                            // 没有包含这个试题
                            continue;
                        }

                        foreach (TelleRio.Biz.Model.Item.Item item2 in itemSet.EnumItems())
                        {
                            //试卷结构项和试卷镜像项
                            var itemMark = trPaper.PaperMark.GetItemMarkByItemSID(item2.SID);

                            //建立mark标准
                            int m = 0;
                            // Collects this item's manual units so they can be numbered together
                            // below.
                            var groupedMkUnitList = new NCREMKUnitList();
                            foreach (var markStd in itemMark.MarkStandards)
                            {
                                m++;
                                string key = item.SID + "_" + m;
                                if (!map_serialNumber.ContainsKey(key))
                                {
                                    serialNumber++;
                                    map_serialNumber.Add(key, serialNumber);
                                }
                                // The first field is empty, followed by the group position j and
                                // the shared serial number.
                                var intfParams = new NCREMKUnitIntfParams(string.Empty, j.ToString(), map_serialNumber[key].ToString());
                                // Unit, item and standard SIDs all combine paper SID, item SID and
                                // standard SID. The code for section 2, group 1, struct 3,
                                // standard 1 is "sn_2_1_3_1"; intfCode prefixes the same positions
                                // with a digest of the paper SID.
                                var mkUnit = new NCREMKUnit(NCREMKUnit.MakeSID(trPaper.SID, itemMark.ItemSID, markStd.GetSID()), 
                                    itemMark.ItemSID,
                                    NCREMKMarkMode.MarkModeValue.Automation,
                                    string.Format("sn_{0}_{1}_{2}_{3}", i, j, k, m),
                                    string.Format("intfCode_{0}_{1}_{2}_{3}_{4}", Identifier.GetDigest(trPaper.SID), i, j, k, m),
                                    intfParams.GetContent(),
                                    null);
                                var mkItem = new NCREMKItem(NCREMKItem.MakeSID(trPaper.SID, itemMark.ItemSID, markStd.GetSID()),
                                    itemMark.ItemSID, item2.Code,
                                    section.SID, section.Name,
                                    i, rank.GetPartitionItemGroupSID(), rank.GetPartitionItemGroupName(), j,
                                    item.SID, item.Name,
                                    k);
                                // Units start as Automation, and only a ManualMarkStandard makes
                                // them Manual.
                                if (markStd is TelleRio.Biz.Model.Mark.Standard.Extends.ManualMarkStandard)
                                {
                                    mkUnit.MarkMode = NCREMKMarkMode.MarkModeValue.Manual; 
                                }
                                // The standard is labelled with its position m and with the serial
                                // in brackets, e.g. "[3]".
                                var mkItemStandard = new NCREMKItemStandard(NCREMKItemStandard.MakeSID(trPaper.SID, itemMark.ItemSID, markStd.GetSID()),
                                    markStd.GetSID(),
                                    m.ToString(),
                                    string.Format("[{0}]", map_serialNumber[key].ToString()));
                                mkItem.MarkingItemStandards.Add(mkItemStandard);
                                mkUnit.MKItems.Add(mkItem);
                                if (mkUnit.MarkMode == NCREMKMarkMode.MarkModeValue.Manual)
                                {
                                    // 联评项使用同样的分组
                                    groupedMkUnitList.Add(mkUnit);
                                }
                                // Every unit is added, manual or not; manual ones are also in
                                // groupedMkUnitList.
                                markingUnits.Add(mkUnit);
                            }
                            //------------
                            if (groupedMkUnitList.Count > 0)
                            {
                                //-----根据联评条目个数配置
                                string manualParamsFormat = "{0}|" + item2.Code.Substring(item2.Code.Length - 2) + "0{1}";
                                // ZGTParams is "j|" followed by the last two characters of the
                                // item code, then "0" and the 1-based index among this item's
                                // manual units. For example, j=2, code ending "15" and the second
                                // manual unit give "2|1502". A code shorter than two characters
                                // makes Substring throw ArgumentOutOfRangeException.
                                for (int r = 0; r < groupedMkUnitList.Count; r++)
                                {
                                    groupedMkUnitList[r].ZGTParams = string.Format(manualParamsFormat, j.ToString(), (r + 1));
                                }
                                //-----
                            }
                        }
                    }
                }
            }
            #endregion

            return markingUnits;
        }
    }
}
