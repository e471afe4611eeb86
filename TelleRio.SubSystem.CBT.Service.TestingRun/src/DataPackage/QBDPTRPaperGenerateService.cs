/*
 * Turns one paper's question-bank records into a runnable TRPaper package.
 * GenerateTRPaperByPaperSIDFromDPV2 drives the work: LoadPaperBySID builds a domain paper graph of
 * timing bundles, pools, item references and pages, and LoadItemsByPaperSID loads the referenced
 * items into a repository. GenerateQBBizPaper then wraps each item in its own item set, and
 * GenerateQBBizPaperStruct builds sections and partition groups over those sets. Each package part
 * is serialized to XML through ProfileFacade and then loaded back into the TRPaper. Pages are
 * sorted once by section order and then by Seq, and timelines and timing bundles address pages by
 * 1-based position in that sorted list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.Biz.Model.Item.Source;
using TelleRio.Biz.Model.Item.Set;
using TelleRio.Biz.Profile;
using TelleRio.Biz.Model.Paper.Extract;
using TelleRio.Biz.Model.Paper.DisplayView;
using TelleRio.Biz.Model.Paper.DisplayView.Html;
using TelleRio.Biz.Model.Resource;
using TelleRio.Biz.Model.Paper.Relation;
using TelleRio.Biz.Model.Paper.Page.Refer;
using TelleRio.Biz.Model.Paper.Page.Extends.Xslt;
using TelleRio.Biz.Model.Paper.Timeline;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Model.Paper.Timing;
using TelleRio.Biz.Model.Paper.Mark;
using TelleRio.Biz.Model.Paper.SN;
using TelleRio.Biz.Model.Paper.Struct.Section;
using TelleRio.Biz.Model.Paper.Struct.Section.Refer;
using TelleRio.Biz.Model.Paper.Struct;
using TelleRio.Biz.Model.Paper.SectionSheet.UI;
using TelleRio.Biz.Model.Paper.Item;
using TelleRio.Biz.Model.Paper.Partition.Extends;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.Domain;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using Domain = TelleRio.SubSystem.CBT.QB.Exchange.Domain;
using ItemFamily = TelleRio.Biz.Model.Item.ItemFamily;
using ItemMark = TelleRio.Biz.Model.Mark.ItemMark;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.DataPackage
{
    /// <summary>
    /// Holds no state of its own. Every call reads what it needs through the DAO factory it is
    /// given, and every DAO query is scoped by the same divVal string.
    /// </summary>
    public class QBDPTRPaperGenerateService
    {
        public QBDPTRPaperGenerateService() {
        }

        /// <summary>
        /// Collects the SIDs of every item referenced by the paper's pools, loads those items with
        /// all four loader flags set, and wraps them in a SimpleItemRepository. The repository
        /// answers both the item lookups and the item-mark lookups made later.
        /// </summary>
        protected IItemRepository LoadItemsByPaperSID(ICBTQBDAOFactory cbtQBDAOFactory, string paperSID, string divVal) {
            /* 1.从题库数据库中加载指定卷的试卷元件池中包含的所有元件SIDs */
            var qb_poolItemReferDAO = cbtQBDAOFactory.GetCBTQBPoolItemReferDAO();
            var itemSIDs = qb_poolItemReferDAO.LoadItemSIDsByPaperSID(paperSID, divVal);

            /* 2.加载获得SIDs对应的元件集合 */
            var qbItemService = new QBDPItemService(cbtQBDAOFactory);
            var items = qbItemService.GetItemsBySIDs(itemSIDs, divVal,
                true, true, true, true);
            return new SimpleItemRepository(items);
        }

        /// <summary>
        /// Builds a dictionary of page families keyed by CODE from the DAO's own dictionary values.
        /// Two rows with the same CODE would make Add throw.
        /// </summary>
        protected Dictionary<string, PageFamily> LoadPageFamilys(ICBTQBDAOFactory cbtQBDAOFactory, string divVal) {
            /* 加载所有的页面类型 */
            var qb_pageFamilys = cbtQBDAOFactory.GetCBTQBPageFamilyDAO().LoadPageFamilys(divVal);
            /* 初始化页面类型字典 */
            var pageFamilys = new Dictionary<string, PageFamily>();
            PageFamily pageFamily;
            foreach (var qb_pageFamily in qb_pageFamilys.Values) {
                pageFamily = new PageFamily();
                pageFamily.Code = qb_pageFamily.CODE;
                pageFamily.Name = qb_pageFamily.NAME;
                pageFamily.Desc = qb_pageFamily.DESC;
                pageFamily.Template = qb_pageFamily.TEMPLATE;
                pageFamilys.Add(pageFamily.Code, pageFamily);
            }

            return pageFamilys;
        }

        /// <summary>
        /// Returns null when no paper row exists, and the public method passes that null on to its
        /// caller. Otherwise it returns a graph in which every timing bundle, pool, item reference
        /// and page points back to the paper or pool that owns it.
        /// </summary>
        protected Domain.Paper LoadPaperBySID(ICBTQBDAOFactory cbtQBDAOFactory, string paperSID, string divVal) {
            /* 1.从题库数据库中加载试卷基本数据
             * 包括：
             * 1）试卷及相关设置
             * 2）试卷定时包
             * 3）试卷元件池
             * 4）试卷元件引用关系
             * 5）试卷页
             * 6）试卷资源与时间线
             */
            /* 1.1.加载试卷基本数据 */
            var qb_paperDAO = cbtQBDAOFactory.GetCBTQBPaperDAO();
            var qb_paper = qb_paperDAO.LoadPaperBySID(paperSID, divVal);
            if (qb_paper == null)
                return null;
            var qbdm_paper = new Domain.Paper();
            qbdm_paper.SID = qb_paper.SID;
            qbdm_paper.Name = qb_paper.NAME;
            qbdm_paper.SettingXml = qb_paper.SETTING_XML;
            qbdm_paper.SectionCount = qb_paper.SECTION_COUNT;
            qbdm_paper.PageCount = qb_paper.PAGE_COUNT;
            /* 1.2.加载试卷相关定时包 */
            var qb_timingBundleDAO = cbtQBDAOFactory.GetCBTQBTimingBundleDAO();
            // Timing bundles are copied in the order the DAO returns them. Ordering by Seq happens
            // later, when the package timing is built.
            var qb_timingBundles = qb_timingBundleDAO.LoadTimingBundlesByPaperSID(paperSID, divVal);
            Domain.TimingBundle qbdm_timingBundle;
            foreach (var qb_timingBundle in qb_timingBundles) {
                qbdm_timingBundle = new Domain.TimingBundle();
                qbdm_timingBundle.SID = qb_timingBundle.SID;
                qbdm_timingBundle.Name = qb_timingBundle.NAME;
                qbdm_timingBundle.Seq = qb_timingBundle.SEQ;
                qbdm_timingBundle.StartPageSeq = qb_timingBundle.START_PAGE_SEQ;
                qbdm_timingBundle.EndPageSeq = qb_timingBundle.END_PAGE_SEQ;
                qbdm_timingBundle.MinDuration = qb_timingBundle.MIN_DURATION;
                qbdm_timingBundle.MaxDuration = qb_timingBundle.MAX_DURATION;
                qbdm_timingBundle.Paper = qbdm_paper;
                qbdm_paper.TimingBundles.Add(qbdm_timingBundle);
            }
            /* 1.3.加载试卷元件池及元件引用数据 */
            var qb_paperItemPoolDAO = cbtQBDAOFactory.GetCBTQBPaperItemPoolDAO();
            var qb_poolItemReferDAO = cbtQBDAOFactory.GetCBTQBPoolItemReferDAO();
            var qb_paperItemPools = qb_paperItemPoolDAO.LoadPaperItemPoolsByPaperSID(paperSID, divVal);
            // The references come back grouped by pool SID, so each pool reads its own list
            // directly rather than filtering all references.
            var qb_itemRefers = qb_poolItemReferDAO.LoadPoolItemRefersByPaperSID(paperSID, divVal);
            Domain.PaperItemPool qbdm_paperItemPool;
            Domain.PoolItemRefer qbdm_itemRefer;
            foreach (var qb_paperItemPool in qb_paperItemPools) {
                qbdm_paperItemPool = new Domain.PaperItemPool(qb_paperItemPool.SID, qb_paperItemPool.PAPER_SID,
                    qb_paperItemPool.NAME, qbdm_paper);
                qbdm_paper.ItemPools.Add(qbdm_paperItemPool);

                // A pool with no references is still added to ItemPools, but with an empty
                // PoolItemRefers list.
                if (!qb_itemRefers.ContainsKey(qbdm_paperItemPool.SID))
                    continue;
                foreach (var qb_itemRefer in qb_itemRefers[qbdm_paperItemPool.SID]) {
                    qbdm_itemRefer = new Domain.PoolItemRefer();
                    qbdm_itemRefer.PoolSID = qb_itemRefer.POOL_SID;
                    qbdm_itemRefer.ItemSID = qb_itemRefer.ITEM_SID;
                    qbdm_itemRefer.Pool = qbdm_paperItemPool;
                    qbdm_paperItemPool.PoolItemRefers.Add(qbdm_itemRefer);
                }
            }
            /* 1.4.加载试卷页面数据 */
            var qb_pageFamilys = LoadPageFamilys(cbtQBDAOFactory, divVal);
            var qb_pageDAO = cbtQBDAOFactory.GetCBTQBPageDAO();
            var qb_pages = qb_pageDAO.LoadPagesByPaperSID(paperSID, divVal);
            Domain.Page qbdm_page;
            foreach (var qb_page in qb_pages) {
                qbdm_page = new Domain.Page();
                qbdm_page.SID = qb_page.SID;
                qbdm_page.FamilyCode = qb_page.FAMILY_CODE;
                // Throws KeyNotFoundException if a page's FAMILY_CODE is not among the families
                // loaded for this divVal.
                qbdm_page.Family = qb_pageFamilys[qb_page.FAMILY_CODE];
                qbdm_page.PSID = qb_page.PAPER_SID;
                qbdm_page.Paper = qbdm_paper;
                qbdm_page.SectionSID = qb_page.SECTION_SID;
                qbdm_page.Seq = qb_page.SEQ;
                qbdm_page.SettingXml = qb_page.SETTING_XML;
                // The raw XML and the deserialized setting are both kept on the page.
                qbdm_page.Setting = PageSetting.Deserialize(qb_page.SETTING_XML);
                qbdm_page.ZoneCount = qb_page.ZONE_COUNT;
                qbdm_paper.Pages.Add(qbdm_page);
            }

            /* 1.5.加载试卷资源与时间线 */
            QBDPPaperPackageConvertService.LoadPaperResourcesAndTimingLines(cbtQBDAOFactory, qbdm_paper, divVal);

            // The paper setting is deserialized last. Later steps depend on its Structure,
            // SectionPartRelationShips, SectionPartSheets and SN parts.
            qbdm_paper.Setting = PaperSetting.Deserialize(qbdm_paper.SettingXml);

            return qbdm_paper;
        }

        /// <summary>
        /// Gathers the item SIDs referenced by any pool and fetches those items from the
        /// repository. Each item is then wrapped in its own StaticItemSet, whose identifiers are
        /// both the item SID. The struct builder finds a set by comparing GetSID() with a section
        /// item's BoundItemSID, so this one-to-one naming is what lets items be found.
        /// </summary>
        protected TelleRio.Biz.Model.Paper.Paper GenerateQBBizPaper(Domain.Paper qbdm_paper, IItemRepository itemRepository) {
            var qbbz_paper = new TelleRio.Biz.Model.Paper.Paper(qbdm_paper.SID, qbdm_paper.Name);
            /* 获得所有元件池引用的元件SIDs */
            var sids = new IdentifierList(
                qbdm_paper.ItemPools.SelectMany(x => x.PoolItemRefers)
                .Select(x => x.ItemSID));
            var items = itemRepository.FindItemBySIDs(sids);

            TelleRio.Biz.Model.Paper.Item.StaticItemSet itemSet;
            foreach (var item in items) {
                itemSet = new TelleRio.Biz.Model.Paper.Item.StaticItemSet(
                    item.SID,
                    item.SID,
                    0,
                    1);
                itemSet.AddItem(item);
                qbbz_paper.ItemPool.AddItemSet(itemSet);
            }

            return qbbz_paper;
        }

        /// <summary>
        /// Works in two passes. The first pass groups section parts that are linked through
        /// relationships into sets numbered from 1. The second pass builds one SectionStruct per
        /// configured section, with item structs and one partition group per section set. It then
        /// stamps ExtractPartitionSeq with the number of the section's set, or 0 when the section
        /// is in no set.
        /// </summary>
        protected PaperStruct GenerateQBBizPaperStruct(Domain.Paper qbdm_paper, ItemPool qbbz_itemPool) {
            Dictionary<int, List<string>> sectionPartSIDSets = new Dictionary<int, List<string>>();

            bool isAlone;
            List<string> sectionPartSIDSet;
            // Example: relationships A→[B], C→[B] and D→[E]. A starts set 1 as {A,B}. C meets set
            // 1, because B is among C's refer parts, so C is added and set 1 becomes {A,B,C}. D
            // meets no set and starts set 2 as {D,E}.
            foreach (var rel in qbdm_paper.Setting.SectionPartRelationShips) {
                isAlone = true;
                foreach (var sectionPartSIDSetPair in sectionPartSIDSets) {
                    // A set matches when it already holds this part or holds any of the parts it
                    // refers to. Only the first matching set in dictionary order is extended,
                    // because of the break below; any other set it then overlaps is merged into
                    // it, so a relationship that touches two existing sets joins them.
                    if (sectionPartSIDSetPair.Value.Contains(rel.PartSID) ||
                        sectionPartSIDSetPair.Value.Any(x => rel.ReferPartSIDs.Contains(x))) {
                        // 独立编组无效
                        isAlone = false;
                        if (!sectionPartSIDSetPair.Value.Contains(rel.PartSID)) {
                            sectionPartSIDSetPair.Value.Add(rel.PartSID);
                        }
                        // 编组时进行引用关系的谨慎编组
                        // ，当出现循环引用的时候，则组织成为更大的编组集合
                        foreach (var referPartSID in rel.ReferPartSIDs.Except(sectionPartSIDSetPair.Value)) {
                            sectionPartSIDSetPair.Value.Add(referPartSID);
                        }
                        foreach (var otherKey in sectionPartSIDSets.Keys.Where(k => k != sectionPartSIDSetPair.Key && sectionPartSIDSets[k].Any(x => sectionPartSIDSetPair.Value.Contains(x))).ToList()) {
                            sectionPartSIDSetPair.Value.AddRange(sectionPartSIDSets[otherKey].Except(sectionPartSIDSetPair.Value).ToList());
                            sectionPartSIDSets.Remove(otherKey);
                        }
                        break;
                    }
                }
                if (isAlone) {
                    sectionPartSIDSet = new List<string>();
                    sectionPartSIDSet.Add(rel.PartSID);
                    sectionPartSIDSet.AddRange(rel.ReferPartSIDs);
                    // Keys are 1 when empty and otherwise max+1, so no real key is ever 0; a set
                    // merged into another leaves a gap in the numbering.
                    sectionPartSIDSets.Add(
                        sectionPartSIDSets.Count == 0 ? 1 : (sectionPartSIDSets.Keys.Max() + 1),
                        sectionPartSIDSet);
                }
            }
            
            // A new SID is generated on every call, so the structure's identity differs from run
            // to run even for the same paper.
            var qbbz_paperStruct = new PaperStruct(SIDObject.NewSID(), qbdm_paper.Name, qbbz_itemPool);
            var pairKeys = new Dictionary<int, List<string>>();
            var pairKey = 1;
            int subItemPartitionItemGroupSetKey;
            foreach (var sectionPart in qbdm_paper.Setting.Structure.Section) {
                var partitionItemGroup = new PartitionItemGroupSet();
                partitionItemGroup.ClearPartitionItemGroups();
                var qbbz_sectionStruct = new SectionStruct(sectionPart.SID, sectionPart.Name, qbbz_paperStruct, partitionItemGroup);
                // 编组关系
                subItemPartitionItemGroupSetKey = 0;
                var sectionPartRelationShip = qbdm_paper.Setting.SectionPartRelationShips
                    .SingleOrDefault(x => x.PartSID == sectionPart.SID);
                if (sectionPartRelationShip != null) {
                    var pair = pairKeys
                        .SingleOrDefault(x => x.Value.Any(y => sectionPartRelationShip.ReferPartSIDs.Contains(y)));
                    if (pair.Equals(default(KeyValuePair<int, List<string>>))) {
                        subItemPartitionItemGroupSetKey = pair.Key;
                    }
                    else {
                        subItemPartitionItemGroupSetKey = pairKey;
                        var keyPairValue = new List<string>();
                        keyPairValue.Add(sectionPartRelationShip.PartSID);
                        keyPairValue.AddRange(sectionPartRelationShip.ReferPartSIDs);
                        keyPairValue.ForEach(sid =>
                        {
                            if (!pair.Value.Contains(sid))
                            {
                                pair.Value.Add(sid);
                            }
                        });
                        pairKey++;
                    }
                }
                // The item SIDs of the first section set name the item structs. The item at
                // position i of every section set maps to itemSIDs[i]; an item past the end of the
                // first set uses its own SID. First() throws if a section has no section sets.
                var itemSIDs = sectionPart.SectionSet.First().Item
                .Select(x => x.SID)
                .ToArray();
                int seq = 1;
                foreach (var sectionSetPart 
                    in sectionPart.SectionSet) {
                    var itemList = new List<KeyValuePair<string, IItemSet>>();
                    int index = 0;
                    // 构建节点模型结构 Item_Struct，还有分区模式的处理
                    foreach (var itemPart in sectionSetPart.Item) {
                        // When BoundItemSID is null or matches no set, that position is left out
                        // of the group's itemList, but index still advances so later positions
                        // keep their mapping. SingleOrDefault throws if two sets share a SID.
                        var itemStructSID = index < itemSIDs.Length ? itemSIDs[index] : itemPart.SID;
                        var itemSet = itemPart.BoundItemSID == null ? null : (qbbz_itemPool.ItemSets
                            .SingleOrDefault(x => x.GetSID() == itemPart.BoundItemSID));
                        if (itemSet != null) {
                            itemList.Add(new KeyValuePair<string, IItemSet>(itemStructSID, itemSet));
                        }

                        // Item structs are only added while the section's child count differs from
                        // this set's item count. When all sets are the same size, the first set
                        // adds every struct and later sets add none. ExistsItemStruct also keeps a
                        // struct from being added twice.
                        if (qbbz_sectionStruct.GetChildStructCount() != sectionSetPart.Item.Count) {  // 添加结构
                            var itemStruct = new Biz.Model.Paper.Struct.Item.ItemStruct(itemStructSID,
                                itemStructSID,
                                qbbz_sectionStruct);
                            itemStruct.PositionFixed = itemPart.FixPos;
                            if (!qbbz_sectionStruct.ExistsItemStruct(itemStruct))
                            {
                                qbbz_sectionStruct.AddChildStruct(itemStruct);
                            }
                        }
                        index++;
                    }
                    // Each section set becomes one partition group that takes the set's SID and is
                    // named Group1, Group2… in set order.
                    var partItemGroup = new PartitionItemGroup(sectionSetPart.SID,
                        string.Format("Group{0}", seq), itemList);
                    partitionItemGroup.AddPartitionItemGroup(partItemGroup);
                    seq++;
                }
                qbbz_sectionStruct.ExtractPartitionSeq = new SectionPartitionItemGroupBindingSeq();
                // Finds the relationship set that holds this section's SID. The first pass merges
                // overlapping sets, so the SID sits in at most one set.
                var pisst = sectionPartSIDSets
                    .SingleOrDefault(x => x.Value.Contains(qbbz_sectionStruct.SID));
                // An unmatched search returns the default pair, whose key is 0 and whose list is
                // null. Real keys start at 1, so a found set never compares equal to the default.
                if (!pisst.Equals(default(KeyValuePair<int, List<string>>))) {
                    qbbz_sectionStruct.ExtractPartitionSeq.Value = pisst.Key;
                }
                else {
                    qbbz_sectionStruct.ExtractPartitionSeq.Value = 0;
                }
                qbbz_paperStruct.AddSectionStruct(qbbz_sectionStruct);
            }

            return qbbz_paperStruct;
        }

        /// <summary>
        /// Returns null when the paper row is missing. Otherwise it builds every package part from
        /// the loaded paper, serializes each part to XML, and reloads each one into a new TRPaper.
        /// Both provider services are optional; without a display-view provider, no display view
        /// XML is produced.
        /// </summary>
        public TRPaper GenerateTRPaperByPaperSIDFromDPV2(string divVal,
            string paperSID,
            ICBTQBDAOFactory cbtqbDAOFactory_src,
            PaperFixedResourceProvideService paperFixedResourceProvideService = null,
            PaperDisplayViewProvideService paperDisplayViewProvideService = null) {
            /* 1.加载试卷基本数据 */
            var qbdm_paper = LoadPaperBySID(cbtqbDAOFactory_src, paperSID, divVal);
            if (qbdm_paper == null)
                return null;
            /* 2.生成元件池集合 */
            var itemRepository = LoadItemsByPaperSID(cbtqbDAOFactory_src, paperSID, divVal);
            var qbbz_paper = GenerateQBBizPaper(qbdm_paper, itemRepository);
            var paperXml = ProfileFacade.SavePaperToString(TelleRio.Biz.Model.Paper.Paper.ConvertToTransferPaper(qbbz_paper));
            /* 3.生成试卷节点树结构 */
            var tmp_paperStruct = GenerateQBBizPaperStruct(qbdm_paper, qbbz_paper.ItemPool);  // GenerateQBBizPaperStruct内部的结构会进行组织
            // The struct is only kept as XML here. It is reloaded at the end against the package's
            // own item pool, so its item-set references resolve against the sets the package
            // carries.
            var paperStructXml = ProfileFacade.SavePaperStructToString(tmp_paperStruct);

            /* 4.生成试卷UI节节构 */
            var paperUISectionSheet = new PaperUISectionSheet();
            UISectionSheet uiSectionSheet;
            // Each configured sheet becomes a UISectionSheet that refers to its section parts by
            // SID only. The SIDs are not checked against the structure here.
            foreach (TelleRio.SubSystem.CBT.QB.Exchange.Domain.PaperSettingPaperUISectionPartSheet sectionSheet in qbdm_paper.Setting.SectionPartSheets)
            {
                uiSectionSheet = new UISectionSheet(sectionSheet.SID, sectionSheet.Name);
                foreach (var partSID in sectionSheet.ReferPartSIDs)
                {
                    uiSectionSheet.SectionStructRefers.Add(new SectionStructIdentifierRefer(partSID));
                }
                paperUISectionSheet.AddUISectionSheet(uiSectionSheet);
            }
            var paperUISectionSheetXml = ProfileFacade.SavePaperUISectionSheetToString(paperUISectionSheet);

            /* 5-2.生成相关理论特征配置 */
            var attributeService = new QBDPAttributeService(cbtqbDAOFactory_src);
            // 先找出所有的元件，继而找出元件所引用的属性集列表
            var items = qbbz_paper.ItemPool.GetAllItems();
            // Attribute sets are fetched in one query for the distinct, non-null attribute-set
            // SIDs of all pooled items.
            var attributeSets = attributeService.GetAttributeSetsByAttrSetSIDs(items
                .Select(x => x.AttributeSet.SID).Where(x => x != null)
                .Distinct(), divVal);
            IDictionary<string, string> itemStruct_attrNames;
            IDictionary<string, string> itemStruct_infoTags;
            IDictionary<string, string> itemStruct_validCheckeNames;
            AttributeSet tmp_attributeSet;
            string attributeDefSID;
            foreach (var tmp_item in items)
            {
                itemStruct_attrNames = new Dictionary<string, string>();
                itemStruct_infoTags = new Dictionary<string, string>();
                itemStruct_validCheckeNames = new Dictionary<string, string>();

                // 统一获取属性集
                if (tmp_item.AttributeSet.SID != null)
                {
                    tmp_attributeSet = attributeSets.FirstOrDefault(x => x.SID == tmp_item.AttributeSet.SID);
                    if (tmp_attributeSet == null)
                        continue;
                    foreach (var asr
                        in tmp_attributeSet.ASR.Where(x => x.ApplyType == 0))
                    {
                        attributeDefSID = asr.DefSID;
                        itemStruct_attrNames.Add(asr.AttributeDef.Name, attributeDefSID);
                    }
                    foreach (var asr
                        in tmp_attributeSet.ASR.Where(x => x.ApplyType == 1))
                    {
                        attributeDefSID = asr.DefSID;
                        itemStruct_infoTags.Add(asr.AttributeDef.Name, attributeDefSID);
                    }
                    foreach (var asr
                        in tmp_attributeSet.ASR.Where(x => x.ApplyType == 2))
                    {
                        attributeDefSID = asr.DefSID;
                        itemStruct_validCheckeNames.Add(asr.AttributeDef.Name, attributeDefSID);
                    }
                }
            }

            /* 5-4.生成试卷SN设置 */
            var qbdm_paperSNSetting = qbdm_paper.Setting.SN;
            // The SN setting has three bunches. The item pattern takes only code and suffix, while
            // the sub-item and interaction patterns also carry their Reset flag.
            var qbbz_itemSNBunch = qbdm_paperSNSetting.ItemSNBunch;
            var qbbz_subItemSNBunch = qbdm_paperSNSetting.SubItemSNBunch;
            var qbbz_interactionSNBunch = qbdm_paperSNSetting.InteractionSNBunch;

            var paperSNPattern = new PaperSNPattern(
                new ItemSNPattern(qbbz_itemSNBunch.Code, qbbz_itemSNBunch.Suffix),
                new SubItemSNPattern(qbbz_subItemSNBunch.Code, qbbz_subItemSNBunch.Suffix, qbbz_subItemSNBunch.Reset),
                new InteractionSNPattern(qbbz_interactionSNBunch.Code, qbbz_interactionSNBunch.Suffix,
                qbbz_interactionSNBunch.Reset));

            var qbbz_paperSN = new Biz.Model.Paper.SN.PaperSN(paperSNPattern);
            var paperSNXml = ProfileFacade.SavePaperSNToString(qbbz_paperSN);

            /* 生成资源渲染媒介模式对应的文档格式供试卷文档使用 */
            var paperResourceMediumFamilys = new Dictionary<string, ResourceFamily>();
            // Picks a medium family by file extension according to the resource's type, and uses
            // Default for any other type. Keys are resource SIDs, so a repeated SID makes Add
            // throw. Timeline building later indexes this dictionary by play-resource SID, so a
            // play resource that is not among the paper resources throws KeyNotFoundException
            // there.
            foreach (var pr in qbdm_paper.Resources)
            {
                var mediumFamily = ResourceFamily.Default;
                if (pr is PaperImage)
                {
                    mediumFamily = ResourceFamily.Images.GetByName(pr.Extension);
                }
                else if (pr is PaperPlayAudio)
                {
                    mediumFamily = ResourceFamily.AudioPlays.GetByName(pr.Extension);
                }
                else if (pr is PaperPlayVideo)
                {
                    mediumFamily = ResourceFamily.VideoPlays.GetByName(pr.Extension);
                }
                paperResourceMediumFamilys.Add(pr.SID, mediumFamily);
            }

            /* 生成自定义页面文档 */
            Func<int, string> getPaperPageLeadBody = delegate(int leadSeq)
            {
                var qbdm_lead = qbdm_paper.Leads.SingleOrDefault(x => x.Seq == leadSeq);
                return qbdm_lead == null ? string.Empty : qbdm_lead.Body;
            };

            var paperPage = new Biz.Model.Paper.Page.PaperPage();

            //排序分区SID
            List<string> SectionSIDs = qbdm_paper.Setting.Structure.Section.Select(x => x.SID).ToList();
            //按分区顺序和页码顺序排序
            var qbdm_pages = qbdm_paper.Pages.ToList();
            // Orders pages by their section's position in the structure, then by Seq. Example:
            // with sections [S1,S2], pages (S2,1), (S1,2), (S1,1) become (S1,1), (S1,2), (S2,1). A
            // page whose section is not in the structure gets index -1 and sorts first. This
            // sorted list defines the 1-based page positions used by timelines and timing bundles.
            qbdm_pages.Sort((p1, p2) =>
            {
                int ss1 = SectionSIDs.IndexOf(p1.SectionSID);
                int ss2 = SectionSIDs.IndexOf(p2.SectionSID);
                if (ss1 != ss2)
                {
                    return ss1.CompareTo(ss2);
                }
                return p1.Seq.CompareTo(p2.Seq);
            });

            //生成自定义页面文档
            foreach (var qbdm_page
                in qbdm_pages)
            {
                // Each page's XSLT template is built from the lead bodies and the AutoGenSN flag.
                // The page Seq, as a string, is passed as the page's second argument.
                var xslTemplate = qbdm_page.GetXslTemplate(getPaperPageLeadBody, qbdm_paper.Setting.SN.AutoGenSN);
                var paperPageCustom = new XsltPage(qbdm_page.SID, qbdm_page.Seq.ToString(),
                     xslTemplate);
                paperPage.AddPage(paperPageCustom);
            }
            var paperPageXml = ProfileFacade.SavePaperPageToString(paperPage);
            /* 4. 生成试卷关系对象 */
            var sectionPageMappings = new List<SectionPageMapping>();
            // Maps each section struct to its pages, matching section SIDs without regard to case
            // and taking pages in Seq order. Pages whose section has no struct get no mapping.
            foreach (var sectionStruct in tmp_paperStruct.GetAllSectionStructs())
            {
                var pages = qbdm_pages
                    .Where(x => string.Compare(x.SectionSID, sectionStruct.GetSID(), true) == 0)
                    .OrderBy(x => x.Seq);
                foreach (var page in pages)
                {
                    var sectionPageMapping = new SectionPageMapping(
                        new Biz.Model.Paper.Struct.Section.Refer.SectionStructIdentifierRefer(page.SectionSID),
                        new Biz.Model.Paper.Page.Refer.PageIdentifierRefer(page.SID));
                    sectionPageMappings.Add(sectionPageMapping);
                }
            }
            var relation = new SectionPageRelation();
            relation.InitMappings(sectionPageMappings);

            var paperRelation = new PaperRelation(relation);
            var paperRelationXml = ProfileFacade.SavePaperRelationToString(paperRelation);
            /* 生成试卷时间线 */
            var timeline = new TelleRio.Biz.Model.Paper.Timeline.PaperTimeline();
            // Null entries are skipped. A custom line covers sorted-page positions from
            // StartPageSeq to EndPageSeq, stopping at the end of the list. For example, with 5
            // pages a range of 4..7 yields pages 4 and 5. Positions are 1-based, so a start below
            // 1 indexes out of range.
            foreach (var qbdm_timingLine in qbdm_paper.TimingLines)
            {
                if (qbdm_timingLine == null)
                    continue;
                Biz.Model.Paper.Timeline.Timeline mp_timeline = null;
                if (qbdm_timingLine is CustomTimingLine)
                {
                    for (int pageSeq = (qbdm_timingLine as CustomTimingLine).StartPageSeq;
                        pageSeq <= (qbdm_timingLine as CustomTimingLine).EndPageSeq;
                        pageSeq++)
                    {
                        if ((qbdm_pages.Count < pageSeq))
                            break;
                        // The timeline is created lazily on the first page in range. If the range
                        // starts past the last page, no timeline is made and its play resources
                        // are dropped.
                        if (mp_timeline == null)
                        {
                            mp_timeline = new Biz.Model.Paper.Timeline.Timeline(
                                qbdm_timingLine.SID.ToString(),
                                (qbdm_timingLine as CustomTimingLine).Name
                                );
                        }
                        mp_timeline.AddPage(new PageIdentifierRefer(qbdm_pages[pageSeq - 1].SID));
                    }
                }
                else if (qbdm_timingLine is PagePrivateTimingLine)
                {
                    // A page-private line binds to exactly one page found by SID. If that page is
                    // absent, no timeline is made.
                    var tp = qbdm_pages.SingleOrDefault(x => x.SID
                        == (qbdm_timingLine as PagePrivateTimingLine).PageSID);
                    if (tp != null)
                    {
                        mp_timeline = new Biz.Model.Paper.Timeline.Timeline(
                            qbdm_timingLine.SID
                            );
                        mp_timeline.AddPage(new PageIdentifierRefer(tp.SID));
                    }
                }
                if (mp_timeline != null)
                {
                    foreach (var playResource in qbdm_timingLine.PlayResources)
                    {
                        // Each play resource becomes an absolute execute with a fresh SID used as
                        // both its identifiers. The file name is the resource SID plus its
                        // extension, the start delay is given in seconds, the duration is empty,
                        // and the action mode is Play.
                        var executeSID = SIDObject.NewSID();
                        var tmpExecute = new AbsoluteTimelineExecute(executeSID, executeSID, TimeValue.Zero,
                            new SimpleTimelineResource(playResource.SID.ToString(), playResource.SID + playResource.Extension,
                                paperResourceMediumFamilys[playResource.SID],
                                new TimeValue(playResource.DelaySeconds, TimeValueUnit.Second),
                                TimeValue.Empty, TimelineResourceActionMode.Play),
                                mp_timeline);
                        mp_timeline.TimelineExecutes.Add(tmpExecute);
                    }
                    timeline.Timelines.Add(mp_timeline);
                }
            }
            var paperTimelineXml = ProfileFacade.SavePaperTimelineToString(timeline);
            /* 生成试卷定时 */
            var paperTiming = new PaperTiming();
            // Bundles are processed in Seq order with a fresh SID each. Min and max durations
            // become TimeValues through FromStandard when present and stay empty otherwise. Pages
            // are taken by sorted position exactly as custom timelines take them, and a range
            // running past the end is cut off at the last page.
            foreach (var qbdm_timingBundle in qbdm_paper.TimingBundles.OrderBy(x => x.Seq))
            {
                var mp_timingBundle = new Biz.Model.Paper.Timing.Bundle.TimingBundle(Biz.Model.Paper.Timing.Bundle.TimingBundle.MakeSID(),
                    qbdm_timingBundle.Name,
                    TimeValue.Empty,
                    !qbdm_timingBundle.MinDuration.HasValue
                        ? TimeValue.Empty : TimeValue.FromStandard((float)qbdm_timingBundle.MinDuration.Value),
                    !qbdm_timingBundle.MaxDuration.HasValue
                        ? TimeValue.Empty : TimeValue.FromStandard((float)qbdm_timingBundle.MaxDuration.Value));
                for (int pageSeq = qbdm_timingBundle.StartPageSeq;
                    pageSeq <= qbdm_timingBundle.EndPageSeq;
                    pageSeq++)
                {
                    if ((qbdm_pages.Count < pageSeq))
                        break;
                    mp_timingBundle.AddPage(new PageIdentifierRefer(qbdm_pages[pageSeq - 1].SID));
                }
                paperTiming.AddTimingBundle(mp_timingBundle);
            }
            var paperTimingXml = ProfileFacade.SavePaperTimingToString(paperTiming);

            /* 生成试卷标记 */
            var paperMark = new PaperMark();
            // One ItemMark is built per pooled item, from that item's repository marks sorted by
            // item sequence. Marks with blank MarkXml are skipped. A mark with no SubItemSID holds
            // a list of standards, all of which are appended. A sub-item mark holds a single
            // standard. The standards end up in the sorted mark order.
            foreach (var item in qbbz_paper.ItemPool.GetAllItems())
            {
                var itemMarks = new ItemMarkCollection(itemRepository.FindItemMarkBySID(item));
                itemMarks.SortWithItemSeq(); // 进行位置的排序

                var itemMark = new ItemMark(item.SID.ToString());
                foreach (Biz.Model.Item.ItemMark aItemMark in itemMarks)
                {
                    if (!string.IsNullOrWhiteSpace(aItemMark.MarkXml))
                    {
                        if (string.IsNullOrEmpty(aItemMark.SubItemSID))
                        {
                            itemMark.MarkStandards.AddRange(
                                ProfileFacade.LoadMarkStandardListFromString(aItemMark.MarkXml));
                        }
                        else  // 子标记处理
                        {
                            var markStandard = ProfileFacade.LoadMarkStandardFromString(aItemMark.MarkXml);
                            itemMark.MarkStandards.Add(markStandard);
                        }
                    }
                }
                paperMark.ItemMarks.Add(itemMark);
            }
            var paperMarkXml = ProfileFacade.SavePaperMarkToString(paperMark);

            /* 生成试卷元件 */

            /* 生成元件家族集合 */
            var itemFamilyDAO = cbtqbDAOFactory_src.GetCBTQBItemFamilyDAO();
            // Every item family for this divVal is registered by code in the package's PaperItem.
            // The display view mappings below are resolved against these families when the package
            // is loaded.
            var itemFamilys = itemFamilyDAO.LoadItemFamilys(divVal);
            var paperItem = new PaperItem();
            ItemFamily itemFamily;
            foreach (var itemFamilyRow in itemFamilys.Values)
            {
                itemFamily = new ItemFamily();
                itemFamily.Code = itemFamilyRow.CODE;
                itemFamily.Name = itemFamilyRow.NAME;
                itemFamily.TemplateShell = itemFamilyRow.TEMPLATE_SHELL;
                itemFamily.ViewCount = itemFamilyRow.VIEW_COUNT;
                paperItem.ItemFamilies.Regist(itemFamily);
            }
            var paperItemXml = ProfileFacade.SavePaperItemToString(paperItem);
            /* 生成试卷显示视图 */
            string paperDisplayViewXml = null;
            // A display view is produced only when a provider is given and it returns a setting.
            // Item families with codes "01" and "02" are mapped to the XSLT item view, and XSLT
            // pages to the XSLT page view.
            if (paperDisplayViewProvideService != null)
            {
                var displayViewSetting = paperDisplayViewProvideService.GetPaperDisplayViewSetting(paperSID);
                if (displayViewSetting != null)
                {
                    var itemDisplayView = new PaperItemDisplayView();
                    itemDisplayView.ItemDisplayViewMappings.Regist(new ItemDisplayViewMapping(new ItemFamily { Code = "01", Name = string.Empty },
                        ItemDisplayViewFamily.Xslt));
                    itemDisplayView.ItemDisplayViewMappings.Regist(new ItemDisplayViewMapping(new ItemFamily { Code = "02", Name = string.Empty },
                        ItemDisplayViewFamily.Xslt));

                    var pageDisplayView = new PaperPageDisplayView();
                    pageDisplayView.PageDisplayViewMappings.Regist(new PageDisplayViewMapping(Biz.Model.Paper.Page.PageFamily.Xslt,
                        PageDisplayViewFamily.Xslt));

                    var pdv = new PaperDisplayView(displayViewSetting, itemDisplayView, pageDisplayView);
                    paperDisplayViewXml = ProfileFacade.SavePaperDisplayViewToString(pdv);
                }
            }
            /* 卷面项目运行设置 */
            var paperSettingXml = ProfileFacade.SavePaperSettingToString(new Biz.Model.Paper.Setting.PaperSetting()
            {
                PaperEnvironmentVariable =
                {
                    PageResourceBaseAddress = "/UploadImages/"
                }
            });

            var paperDAO = cbtqbDAOFactory_src.GetCBTQBPaperDAO();
            // The paper row is read again for its SID and name. The first load already returned
            // early when the row was missing.
            var entityPaper = paperDAO.LoadPaperBySID(paperSID, divVal);

            /* 创建包信息 */
            TRPaper dataPackage = new TRPaper(entityPaper.SID, entityPaper.NAME, TRPaper.MakeCreateTime(),
                qbbz_paper.ItemPool);
            // Every part is rebuilt from the XML produced above. The struct is bound to
            // dataPackage.ItemPool so its item-set references point into the package.
            dataPackage.PaperStruct = ProfileFacade.LoadPaperStructFromString(paperStructXml, dataPackage.ItemPool);
            dataPackage.PaperPage = ProfileFacade.LoadPaperPageFromString(paperPageXml);
            dataPackage.PaperTiming = ProfileFacade.LoadPaperTimingFromString(paperTimingXml);
            dataPackage.PaperTimeline = ProfileFacade.LoadPaperTimelineFromString(paperTimelineXml);
            dataPackage.PaperRelation = ProfileFacade.LoadPaperRelationFromString(paperRelationXml);
            dataPackage.PaperSN = ProfileFacade.LoadPaperSNFromString(paperSNXml);
            dataPackage.PaperMark = ProfileFacade.LoadPaperMarkFromString(paperMarkXml);
            dataPackage.PaperItem = ProfileFacade.LoadPaperItemFromString(paperItemXml);
            if (paperDisplayViewXml != null)
            {
                // The display view resolves its item mappings against
                // dataPackage.PaperItem.ItemFamilies, so PaperItem must be loaded before this
                // line.
                dataPackage.PaperDisplayView = ProfileFacade.LoadPaperDisplayViewFromString(paperDisplayViewXml,
                    dataPackage.PaperItem.ItemFamilies, Biz.Model.Paper.Page.PageFamily.Familys);
            }
            dataPackage.PaperUISectionSheet = ProfileFacade.LoadPaperUISectionSheetFromString(paperUISectionSheetXml);
            return dataPackage;
        }

        /// <summary>
        /// Supplies an HTML display-view setting. GetPaperDisplayViewSetting returns the same fixed
        /// script and CSS link lists whatever paperSID it receives.
        /// </summary>
        public class PaperDisplayViewProvideService
        {
            private string paperScriptFileDir_default;
            private string paperCssFileDir_default;
            private string paperResourceFileDir_default;

            public PaperDisplayViewProvideService(string paperScriptFileDir_default = null,
                string paperCssFileDir_default = null,
                string paperResourceFileDir_default = null)
            {
                this.paperScriptFileDir_default = paperScriptFileDir_default;
                this.paperCssFileDir_default = paperCssFileDir_default;
                this.paperResourceFileDir_default = paperResourceFileDir_default;
            }

            public TelleRio.Biz.Model.Paper.DisplayView.DisplayViewSettingBase
                GetPaperDisplayViewSetting(string paperSID)
            {
                var scriptFileDir = paperScriptFileDir_default;
                var cssFileDir = paperCssFileDir_default;
                var scripts = "jquery-1.8.2.js,jquery-1.8.2.min.js,jquery.autosize.js,TestQuestion.js,QuestImage.js".Split(',').ToList();
                var csss = "ItemStyleSheetForTest.css".Split(',').ToList();

                var displayViewSetting = new HtmlDisplayViewSetting();
                // The default link lists are cleared first, so the result holds exactly the listed
                // files, in listed order.
                displayViewSetting.ScriptLinkResources.Clear();
                displayViewSetting.CSSLinkResources.Clear();
                scripts.ForEach(script => displayViewSetting.ScriptLinkResources.Add(new HtmlDisplayViewLinkResource(script)));
                csss.ForEach(css => displayViewSetting.CSSLinkResources.Add(new HtmlDisplayViewLinkResource(css)));

                return displayViewSetting;
            }
        }

        /// <summary>
        /// Copies a fixed set of image files into a package's resource directory. The images are
        /// read from the directory given to the constructor, or from a built-in directory when none
        /// was given.
        /// </summary>
        public class PaperFixedResourceProvideService
        {
            private string paperImagesFileDir_default;

            public PaperFixedResourceProvideService(string paperImagesFileDir_default = null)
            {
                this.paperImagesFileDir_default = paperImagesFileDir_default;
            }

            public void GeneratePaperFixedResources(string packageResourceDirPath)
            {
                var paperFixedResFiles = new Dictionary<string, byte[]>();
                var paperImagesFileDir = paperImagesFileDir_default != null ? paperImagesFileDir_default
                    : @"D:\Work\WELSAVIO\trunk\04-Code\TALVEVEX.WELSAVIO\TestResources\PaperDisplayView\Image";
                List<string> fns;
                fns = "selectbtn.png,help.png,sn_answer.png,sn_answer_mark.png,sn_answer_mark_over.png,sn_answer_over.png,sn_big_answer.png,sn_big_answer_mark.png,sn_big_answer_mark_over.png,sn_big_answer_over.png,sn_big_mark.png,sn_big_mark_over.png,sn_big_normal.png,sn_big_over.png,sn_mark.png,sn_mark_over.png,sn_normal.png,sn_over.png,checkbox.png,radiobox.png".Split(',').ToList();
                
                // All files are read into memory before any is written, so a missing source file
                // throws before anything is copied. File names are the dictionary keys, so a
                // repeated name would make Add throw.
                fns.ForEach(fn => paperFixedResFiles.Add(fn, System.IO.File.ReadAllBytes(System.IO.Path.Combine(paperImagesFileDir, fn))));
 
                /* 生成一个结果包 */
                if (paperFixedResFiles != null && paperFixedResFiles.Count() > 0) {
                    foreach (var pfr in paperFixedResFiles) {
                        // Each image is written under its own file name into
                        // packageResourceDirPath, and any existing file with that name is
                        // overwritten. The target directory must already exist.
                        System.IO.File.WriteAllBytes(System.IO.Path.Combine(packageResourceDirPath,
                            pfr.Key), pfr.Value);
                    }
                }
            }
        }
    }
}
