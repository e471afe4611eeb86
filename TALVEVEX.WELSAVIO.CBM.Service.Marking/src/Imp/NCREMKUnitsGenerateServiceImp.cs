/*
 * Turns a TR paper's structure into marking units, one per mark standard of each set item. Both
 * overloads walk sections, then partition item groups, then the section's item structs. Each item
 * struct is resolved to the group's item set, and each set item to its item mark. The overloads
 * differ only in their input checks and in the second passing the marking paper's SID into the
 * unit, item and standard SIDs. The 1-based counters i1, i2, i3 and iss hold the positions of
 * section, group, item and standard, and build each unit's serial name and interface code.
 */
using System.Collections.Generic;
using System.Diagnostics;
using TelleRio.Biz.Model.Mark;
using TelleRio.Biz.Model.Mark.Standard.Extends;
using TelleRio.Biz.Model.Paper.Partition;
using TelleRio.Biz.Model.Paper.Struct;
using TelleRio.Biz.Model.Paper.Struct.Item;
using TelleRio.Biz.Model.Paper.Struct.Section;
using TelleRio.Infrastructure.DataType;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TelleRio.SubSystem.CBT.TestingRun.Paper;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp
{
	public class NCREMKUnitsGenerateServiceImp : INCREMKUnitsGenerateService
	{
		#region INCREMKUnitsGenerateService 成员

		public INCREMKUnitCollection GenerateMarkingUnits(TRPaper trPaper)
		{
			// A null paper yields null rather than an empty collection.
			if (trPaper == null) return null;
			NCREMKUnitList items = new NCREMKUnitList();
			int i1 = 0;
			int idi = 0;
			// Maps item-struct SID plus standard position to a running id shared across all
			// sections and groups, so one item struct and standard position keep one id in every
			// group; keys "A_1", "A_2", "B_1" seen in that order get 1, 2, 3.
			Dictionary<string, int> intfIdMap = new Dictionary<string, int>();

			foreach (SectionStruct section in trPaper.PaperStruct.GetSectionStructs())
			{
				i1++;
				int i2 = 0;
				foreach (IPartitionItemGroup iig in section.PartitionItemGroupSet)
				{
					i2++;
					int i3 = 0;
					foreach (ItemStruct item in section.GetItemStructs())
					{
						i3++;
						var itemset = iig.GetItemSetByPartitionItemSID(item.GetPartitionItemSID());
						// Item structs with no item set in this group are skipped, but i3 has
						// already advanced, so positions stay tied to the section's item order.
						if (itemset == null) continue;
						foreach (var candidateItem in itemset.EnumItems())
						{
							var itemMark = trPaper.PaperMark.GetItemMarkByItemSID(candidateItem.SID);
							int iss = 0;
							foreach (var subitem in itemMark.MarkStandards)
							{
								iss++;
								string key = item.SID + "_" + iss;
								if (!intfIdMap.ContainsKey(key))
								{
									idi++;
									intfIdMap.Add(key, idi);
								}
								var intfp = new NCREMKUnitIntfParams(string.Empty, i2.ToString(), intfIdMap[key].ToString());

								string unitSID = NCREMKUnit.MakeSID(trPaper.SID, itemMark.ItemSID, subitem.GetSID());
								string markItemSID = itemMark.ItemSID;
								NCREMKMarkMode.MarkModeValue markMode = NCREMKMarkMode.MarkModeValue.Normal;
								// Section 2, group 1, third item, first standard gives
								// "sn_2_1_3_1"; several set items under one item struct share this
								// name and the interface code below.
								string unitSNName = string.Format("sn_{0}_{1}_{2}_{3}", i1, i2, i3, iss);
								string intfCode = string.Format("intfCode_{0}_{1}_{2}_{3}_{4}", Identifier.GetDigest(trPaper.SID), i1, i2, i3, iss);
								var unit = new NCREMKUnit(unitSID, markItemSID, markMode, unitSNName, intfCode, intfp.GetContent(), null);

								var mkItem = new NCREMKItem(NCREMKItem.MakeSID(trPaper.SID, itemMark.ItemSID, subitem.GetSID()), itemMark.ItemSID, candidateItem.Code, section.SID, section.Name, i1, iig.GetPartitionItemGroupSID(), iig.GetPartitionItemGroupName(), i2, item.SID, item.Name, i3);
								// Mark mode is chosen per standard: a ManualMarkStandard switches
								// the unit from Normal to HandMark.
								if (subitem is ManualMarkStandard)
									unit.MarkMode = NCREMKMarkMode.MarkModeValue.HandMark;
								// Each item standard records its position and the shared id in
								// brackets, such as "[3]".
								var mkItemStandard = new NCREMKItemStandard(NCREMKItemStandard.MakeSID(trPaper.SID, itemMark.ItemSID, subitem.GetSID()), subitem.GetSID(), iss.ToString(), string.Format("[{0}]", intfIdMap[key].ToString()));
								mkItem.MarkingItemStandards.Add(mkItemStandard);
								unit.MKItems.Add(mkItem);

								items.Add(unit);
							}
						}
					}
				}
			}

			return items;
		}

		public INCREMKUnitCollection GenerateMarkingUnits(NCREMKPaper mkPaper)
		{
			// Returns null both for a null marking paper and for one without a TR paper.
			if (mkPaper == null) return null;
			if (!mkPaper.ExistsTRPaper()) return null;
			TRPaper trPaper = mkPaper.GetTRPaper();
			Debug.Assert(trPaper != null);

			NCREMKUnitList items = new NCREMKUnitList();
			int i1 = 0;
			int idi = 0;
			Dictionary<string, int> intfIdMap = new Dictionary<string, int>();

			foreach (SectionStruct section in trPaper.PaperStruct.GetSectionStructs())
			{
				i1++;
				int i2 = 0;
				foreach (IPartitionItemGroup iig in section.PartitionItemGroupSet)
				{
					i2++;
					int i3 = 0;
					foreach (ItemStruct item in section.GetItemStructs())
					{
						i3++;
						var itemset = iig.GetItemSetByPartitionItemSID(item.GetPartitionItemSID());
						if (itemset == null) continue;
						foreach (var candidateItem in itemset.EnumItems())
						{
							var itemMark = trPaper.PaperMark.GetItemMarkByItemSID(candidateItem.SID);
							int iss = 0;
							foreach (var subitem in itemMark.MarkStandards)
							{
								iss++;
								string key = item.SID + "_" + iss;
								if (!intfIdMap.ContainsKey(key))
								{
									idi++;
									intfIdMap.Add(key, idi);
								}
								var intfp = new NCREMKUnitIntfParams(string.Empty, i2.ToString(), intfIdMap[key].ToString());

								// Same steps as the other overload, except the marking paper SID
								// is also passed to MakeSID for the unit, item and standard.
								string unitSID = NCREMKUnit.MakeSID(mkPaper.SID, trPaper.SID, itemMark.ItemSID, subitem.GetSID());
								string markItemSID = itemMark.ItemSID;
								NCREMKMarkMode.MarkModeValue markMode = NCREMKMarkMode.MarkModeValue.Normal;
								string unitSNName = string.Format("sn_{0}_{1}_{2}_{3}", i1, i2, i3, iss);
								string intfCode = string.Format("intfCode_{0}_{1}_{2}_{3}_{4}", Identifier.GetDigest(trPaper.SID), i1, i2, i3, iss);
								var unit = new NCREMKUnit(unitSID, markItemSID, markMode, unitSNName, intfCode, intfp.GetContent(), null);

								var mkItem = new NCREMKItem(NCREMKItem.MakeSID(mkPaper.SID, trPaper.SID, itemMark.ItemSID, subitem.GetSID()), itemMark.ItemSID, candidateItem.Code, section.SID, section.Name, i1, iig.GetPartitionItemGroupSID(), iig.GetPartitionItemGroupName(), i2, item.SID, item.Name, i3);
								if (subitem is ManualMarkStandard)
									unit.MarkMode = NCREMKMarkMode.MarkModeValue.HandMark;
								var mkItemStandard = new NCREMKItemStandard(NCREMKItemStandard.MakeSID(mkPaper.SID, trPaper.SID, itemMark.ItemSID, subitem.GetSID()), subitem.GetSID(), iss.ToString(), string.Format("[{0}]", intfIdMap[key].ToString()));
								mkItem.MarkingItemStandards.Add(mkItemStandard);
								unit.MKItems.Add(mkItem);

								items.Add(unit);
							}
						}
					}
				}
			}

			return items;
		}

		#endregion
	}
}
