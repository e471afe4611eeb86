/*
 * Builds a review-ready TRPaper from question-bank tables in two phases run by
 * LoadTRPaperByPaperSID. The first phase reads the paper's rows and its items through the DAO
 * factory into data-model objects: timing bundles, item pools with their item references, and
 * pages with their families. It converts them into business-model parts and serializes each part
 * to a profile string on a TRPaperMetadata. The second phase loads those strings back into the
 * TRPaper, and the metadata object is the only state passed between the phases. Every query is
 * filtered by the same paperSID and divVal.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Transactions;

using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Model.Item;
using TelleRio.Biz.Model.Item.Set;
using TelleRio.Biz.Model.Item.Source;
using TelleRio.Biz.Profile;
using TelleRio.Biz.Model.Paper.Extract;
using TelleRio.Biz.Model.Paper.Item;
using TelleRio.Biz.Model.Paper.Mark;
using TelleRio.Biz.Model.Paper.Page.Extends.Xslt;
using TelleRio.Biz.Model.Paper.Page.Refer;
using TelleRio.Biz.Model.Paper.Partition.Extends;
using TelleRio.Biz.Model.Paper.Relation;
using TelleRio.Biz.Model.Paper.SectionSheet.UI;
using TelleRio.Biz.Model.Paper.SN;
using TelleRio.Biz.Model.Paper.Struct.Item;
using TelleRio.Biz.Model.Paper.Struct.Section.Refer;
using TelleRio.Biz.Model.Paper.Struct.Section;
using TelleRio.Biz.Model.Paper.Struct;
using TelleRio.Biz.Model.Paper.Timing;
using TelleRio.Biz.Model.Mark;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.Service.TestingRun.DataPackage;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.Domain;

namespace TelleRio.SubSystem.CBT.Review.BLL.Service
{
    /// <summary>
    /// RVTRPaperLoadService
    /// </summary>
    public class RVTRPaperLoadService
    {
        #region Field(s)

        /// <summary>
        /// cbtQBDAOFactory
        /// </summary>
        private ICBTQBDAOFactory cbtQBDAOFactory;

        #endregion

        #region Constructor(s)

        /// <summary>
        /// RVTRPaperLoadService
        /// </summary>
        /// <param name="cbtQBDAOFactory">cbtQBDAOFactory</param>
        public RVTRPaperLoadService(ICBTQBDAOFactory cbtQBDAOFactory)
        {
            // The stored factory is used only by LoadTRPaperByPaperSID; the protected loaders take
            // a factory argument instead, so they can read from any source passed to them.
            this.cbtQBDAOFactory = cbtQBDAOFactory;
        }

        #endregion

        #region Method(s)

        #region Load From QBDM

        /// <summary>
        /// LoadItemsByPaperSID
        /// </summary>
        /// <param name="cbtQBDAOFactory">cbtQBDAOFactory</param>
        /// <param name="paperSID">paperSID</param>
        /// <param name="divVal">divVal</param>
        /// <returns>IItemRepository</returns>
        protected IItemRepository LoadItemsByPaperSID(ICBTQBDAOFactory cbtQBDAOFactory, string paperSID, string divVal)
        {
            // The paper's item SIDs come from its pool-item reference rows, so an item that no
            // pool refers to is not loaded. The items are then fetched in one call with the four
            // flags passed through unchanged.
            ICBTQBPoolItemReferDAO rDao = cbtQBDAOFactory.GetCBTQBPoolItemReferDAO();
            List<string> itemSIDs = rDao.LoadItemSIDsByPaperSID(paperSID, divVal);
            QBDPItemService qbService = new QBDPItemService(cbtQBDAOFactory);
            IList<TelleRio.Biz.Model.Item.Item> items = qbService.GetItemsBySIDs(itemSIDs, divVal, true, true, true, true);
            // The repository wrapped here serves the later FindItemBySIDs and FindItemMarkBySID
            // lookups in DoGenerateTRPaperMetadataByPaperSIDFromV2.
            return new SimpleItemRepository(items);
        }

        /// <summary>
        /// LoadPageFamilys
        /// </summary>
        /// <param name="cbtQBDAOFactory">cbtQBDAOFactory</param>
        /// <param name="divVal">divVal</param>
        /// <returns>Dictionary[String,PageFamily]</returns>
        protected Dictionary<string, PageFamily> LoadPageFamilys(ICBTQBDAOFactory cbtQBDAOFactory, string divVal)
        {
            // All page families for divVal are loaded, not just those used by this paper, and are
            // re-keyed below by their CODE.
            Dictionary<string, CBT_QB_PAGE_FAMILY> rPageFamilys = cbtQBDAOFactory.GetCBTQBPageFamilyDAO().LoadPageFamilys(divVal);
            Dictionary<string, PageFamily> pageFamilys = new Dictionary<string, PageFamily>();

            PageFamily pageFamily;

            foreach (CBT_QB_PAGE_FAMILY rPageFamily in rPageFamilys.Values)
            {
                pageFamily = new PageFamily();

                pageFamily.Code = rPageFamily.CODE;
                pageFamily.Name = rPageFamily.NAME;
                pageFamily.Desc = rPageFamily.DESC;
                pageFamily.Template = rPageFamily.TEMPLATE;

                // Keying by Code lets LoadPaperBySID resolve each page's FAMILY_CODE.
                // Dictionary.Add throws ArgumentException if two rows share a code.
                pageFamilys.Add(pageFamily.Code, pageFamily);
            }

            return pageFamilys;
        }

        /// <summary>
        /// LoadPaperBySID
        /// </summary>
        /// <param name="cbtQBDAOFactory">CbtQBDAOFactory</param>
        /// <param name="paperSID">PaperSID</param>
        /// <param name="divVal">DivVal</param>
        /// <returns>Paper</returns>
        protected Paper LoadPaperBySID(ICBTQBDAOFactory cbtQBDAOFactory, string paperSID, string divVal)
        {
            ICBTQBPaperDAO pDao = cbtQBDAOFactory.GetCBTQBPaperDAO();
            // Every later step dereferences rPaper, so a paper SID with no row ends in a
            // NullReferenceException on the next assignments.
            CBT_QB_PAPER rPaper = pDao.LoadPaperBySID(paperSID, divVal);
            Paper paper = new Paper();

            paper.SID = rPaper.SID;
            paper.Name = rPaper.NAME;
            paper.SettingXml = rPaper.SETTING_XML;
            paper.SectionCount = rPaper.SECTION_COUNT;
            paper.PageCount = rPaper.PAGE_COUNT;

            ICBTQBTimingBundleDAO tbDao = cbtQBDAOFactory.GetCBTQBTimingBundleDAO();
            List<CBT_QB_TIMING_BUNDLE> rTimingBundles = tbDao.LoadTimingBundlesByPaperSID(paperSID, divVal);

            TimingBundle timingBundle;
            // Bundles are copied in the order the DAO returns them.
            // DoGenerateTRPaperMetadataByPaperSIDFromV2 reorders them by Seq later.
            foreach (CBT_QB_TIMING_BUNDLE rTimingBundle in rTimingBundles)
            {
                timingBundle = new TimingBundle();

                timingBundle.SID = rTimingBundle.SID;
                timingBundle.Name = rTimingBundle.NAME;
                timingBundle.Seq = rTimingBundle.SEQ;
                timingBundle.StartPageSeq = rTimingBundle.START_PAGE_SEQ;
                timingBundle.EndPageSeq = rTimingBundle.END_PAGE_SEQ;
                timingBundle.MinDuration = rTimingBundle.MIN_DURATION;
                timingBundle.MaxDuration = rTimingBundle.MAX_DURATION;

                // Each bundle points back to its owning paper, so the data model can be walked in
                // both directions.
                timingBundle.Paper = paper;
                paper.TimingBundles.Add(timingBundle);
            }

            ICBTQBPaperItemPoolDAO ipDao = cbtQBDAOFactory.GetCBTQBPaperItemPoolDAO();
            ICBTQBPoolItemReferDAO iprDao = cbtQBDAOFactory.GetCBTQBPoolItemReferDAO();
            List<CBT_QB_PAPER_ITEM_POOL> rPaperItemPools = ipDao.LoadPaperItemPoolsByPaperSID(paperSID, divVal);
            // References for all pools come back in one query, grouped by pool SID. Each pool then
            // picks its own list without a query per pool.
            Dictionary<string, List<CBT_QB_POOL_ITEM_REFER>> pairs = iprDao.LoadPoolItemRefersByPaperSID(paperSID, divVal);

            PaperItemPool paperItemPool;
            PoolItemRefer poolItemRefer;

            foreach (CBT_QB_PAPER_ITEM_POOL rPaperItemPool in rPaperItemPools)
            {
                paperItemPool = new PaperItemPool(rPaperItemPool.SID, rPaperItemPool.PAPER_SID, rPaperItemPool.NAME, paper);
                paper.ItemPools.Add(paperItemPool);

                // A pool with no references is still added to the paper, with an empty
                // PoolItemRefers list.
                if (!pairs.ContainsKey(paperItemPool.SID)) continue;

                foreach (CBT_QB_POOL_ITEM_REFER rPoolItemRefer in pairs[paperItemPool.SID])
                {
                    poolItemRefer = new PoolItemRefer();

                    poolItemRefer.PoolSID = rPoolItemRefer.POOL_SID;
                    poolItemRefer.ItemSID = rPoolItemRefer.ITEM_SID;
                    poolItemRefer.Pool = paperItemPool;

                    paperItemPool.PoolItemRefers.Add(poolItemRefer);
                }
            }

            // Families are loaded before the pages because each page resolves its family by code
            // while it is built.
            Dictionary<string, PageFamily> pageFamilys = LoadPageFamilys(cbtQBDAOFactory, divVal);
            ICBTQBPageDAO pageDao = cbtQBDAOFactory.GetCBTQBPageDAO();
            List<CBT_QB_PAGE> rPages = pageDao.LoadPagesByPaperSID(paperSID, divVal);

            Page page;
            foreach (CBT_QB_PAGE rPage in rPages)
            {
                page = new Page();
                page.SID = rPage.SID;
                page.FamilyCode = rPage.FAMILY_CODE;
                // The dictionary indexer throws KeyNotFoundException when a page names a family
                // code that is not among the loaded families.
                page.Family = pageFamilys[rPage.FAMILY_CODE];
                page.PSID = rPage.PAPER_SID;
                page.Paper = paper;
                page.SectionSID = rPage.SECTION_SID;
                page.Seq = rPage.SEQ;
                page.SettingXml = rPage.SETTING_XML;
                // The raw XML is kept next to the deserialized setting. Page.GetXslTemplate later
                // works from this page object when the Xslt template is built.
                page.Setting = PageSetting.Deserialize(rPage.SETTING_XML);
                page.ZoneCount = rPage.ZONE_COUNT;

                paper.Pages.Add(page);
            }

            // The paper setting is deserialized last. The structure, section relationships, SN
            // bunches and UI sheets it holds drive most of the later generation steps.
            paper.Setting = PaperSetting.Deserialize(paper.SettingXml);

            return paper;
        }

        #endregion

        #region Generate To Biz

        /// <summary>
        /// GenerateQBBizPaper
        /// </summary>
        /// <param name="qbdm_paper">qbdm_paper</param>
        /// <param name="itemRepository">itemRepository</param>
        /// <returns>Paper</returns>
        protected TelleRio.Biz.Model.Paper.Paper GenerateQBBizPaper(Paper qbdm_paper,
            IItemRepository itemRepository)
        {
            // Only the item pool of this paper is filled; sections, pages and marks are produced
            // by separate steps.
            TelleRio.Biz.Model.Paper.Paper qbbz_paper = new TelleRio.Biz.Model.Paper.Paper(qbdm_paper.SID, qbdm_paper.Name);

            //根据Paper的试题集合获取所有的题目
            IdentifierList identifyList = new IdentifierList(qbdm_paper.ItemPools.SelectMany(x => x.PoolItemRefers).Select(x => x.ItemSID));
            // Item SIDs are flattened from every pool's references, so an item referenced by two
            // pools appears twice in the requested SID list.
            List<TelleRio.Biz.Model.Item.Item> items = itemRepository.FindItemBySIDs(identifyList);

            foreach (TelleRio.Biz.Model.Item.Item item in items)
            {
                // Each item gets its own static set whose SID is the item SID.
                // GenerateQBBizPaperStruct relies on this when it finds a set by comparing
                // GetSID() with an item part's BoundItemSID.
                StaticItemSet itemSet = new StaticItemSet(item.SID, item.SID, 0, 1);
                itemSet.AddItem(item);
                qbbz_paper.ItemPool.AddItemSet(itemSet);
            }

            return qbbz_paper;
        }

        /// <summary>
        /// GenerateQBBizPaperStruct
        /// </summary>
        /// <param name="qbdm_paper">qbdm_paper</param>
        /// <param name="qbbz_itemPool">qbbz_itemPool</param>
        /// <returns>PaperStruct</returns>
        protected PaperStruct GenerateQBBizPaperStruct(Paper qbdm_paper,
            ItemPool qbbz_itemPool)
        {
            #region 重组大题分组信息

            // Maps a group number, starting at 1, to the section part SIDs joined through
            // relationships. Trace with relations A→[B], C→[D], B→[C]: A creates group 1 {A,B},
            // and C creates group 2 {C,D}. B then matches group 1, which adds C. Group 2 shares C
            // with it, so D is merged in and group 2 is removed, leaving group 1 {A,B,C,D}.
            Dictionary<int, List<string>> sectionPartGroupSIDs = new Dictionary<int, List<string>>();

            bool signal;
            List<string> sectionPartSIDs;
            foreach (PaperSettingSectionPartRelationShip rel in qbdm_paper.Setting.SectionPartRelationShips)
            {
                // Stays true only when the relation touches no existing group, which makes it
                // start a new group below.
                signal = true;
                foreach (KeyValuePair<int, List<string>> pair in sectionPartGroupSIDs)
                {
                    // A relation joins the first group that already contains its own part SID or
                    // any of its referenced part SIDs. The loop breaks after that first match; any
                    // other group the relation touches is first merged into that earlier one.
                    if (pair.Value.Contains(rel.PartSID) || pair.Value.Any(x => rel.ReferPartSIDs.Contains(x)))
                    {
                        signal = false;

                        // The membership checks here and on the refer SIDs keep a part SID from
                        // being listed twice within one group.
                        if (!pair.Value.Contains(rel.PartSID)) { pair.Value.Add(rel.PartSID); }

                        foreach (string referPartSID in rel.ReferPartSIDs.Except(pair.Value))
                        {
                            pair.Value.Add(referPartSID);
                        }

                        // The keys are copied with ToList because the loop body removes entries
                        // from the same dictionary. Enumerating Keys directly while removing would
                        // fail.
                        foreach (int otherKey in sectionPartGroupSIDs.Keys.Where(k => k != pair.Key && sectionPartGroupSIDs[k].Any(x => pair.Value.Contains(x))).ToList())
                        {
                            pair.Value.AddRange(sectionPartGroupSIDs[otherKey].Except(pair.Value).ToList());
                            sectionPartGroupSIDs.Remove(otherKey);
                        }

                        // The loop leaves right after the merge, so the outer foreach never
                        // advances over the dictionary it has just changed.
                        break;
                    }
                }

                if (signal)
                {
                    sectionPartSIDs = new List<string>();
                    sectionPartSIDs.Add(rel.PartSID);
                    sectionPartSIDs.AddRange(rel.ReferPartSIDs);
                    // A new key is one past the highest key present. Because merges remove keys,
                    // numbering can skip values: groups 1 and 2 followed by a merge and a new
                    // group give keys 1 and 3.
                    sectionPartGroupSIDs.Add(sectionPartGroupSIDs.Count == 0 ? 1 : sectionPartGroupSIDs.Keys.Max() + 1, sectionPartSIDs);
                }
            }

            #endregion

            // The structure gets a newly generated SID rather than the paper's SID; only the name
            // and the item pool carry over.
            PaperStruct struct_paper = new PaperStruct(SIDObject.NewSID(), qbdm_paper.Name, qbbz_itemPool);
            Dictionary<int, List<string>> sectionPartitionGroupSIDs = new Dictionary<int, List<string>>();

            int sectionPartitionGroupSeq = 1;
            // One SectionStruct is built per section of the setting structure, in the order the
            // structure lists them.
            foreach (SectionPart sectionPart in qbdm_paper.Setting.Structure.Section)
            {
                PartitionItemGroupSet set = new PartitionItemGroupSet();
                set.ClearPartitionItemGroups();

                //生成当前大题结构
                SectionStruct struct_section = new SectionStruct(sectionPart.SID, sectionPart.Name, (PaperStructurePartitionBase)struct_paper, set);

                int sectionPartitionIndex = 0;
                // SingleOrDefault throws InvalidOperationException if two relationships name the
                // same part SID.
                PaperSettingSectionPartRelationShip sectionPartRelationShip = qbdm_paper.Setting.SectionPartRelationShips
                    .SingleOrDefault(x => x.PartSID == sectionPart.SID);

                if (sectionPartRelationShip != null)
                {
                    KeyValuePair<int, List<string>> pair = sectionPartitionGroupSIDs.SingleOrDefault(x => x.Value.Any(y => sectionPartRelationShip.ReferPartSIDs.Contains(y)));
                    if (pair.Equals(default(KeyValuePair<int, List<string>>)))
                    {
                        sectionPartitionIndex = pair.Key;
                    }
                    else
                    {
                        sectionPartitionIndex = sectionPartitionGroupSeq;
                        List<string> newSectionPartSIDs = new List<string>();
                        newSectionPartSIDs.Add(sectionPartRelationShip.PartSID);
                        newSectionPartSIDs.AddRange(sectionPartRelationShip.ReferPartSIDs);
                        newSectionPartSIDs.ForEach(sid =>
                        {
                            if (!pair.Value.Contains(sid))
                            {
                                pair.Value.Add(sid);
                            }
                        });
                        sectionPartitionGroupSeq++;
                    }
                }

                // Item groups are named Group1, Group2 and so on in section-set order within each
                // section. The First() call below throws when a section has no section set.
                int itemGroupSeq = 1;
                // The item SIDs of the first section set serve as slot identifiers for every set
                // in this section. Items in later sets are matched to slots by position; an item
                // past the end of the first set uses its own SID as its slot.
                string[] itemSIDs = sectionPart.SectionSet.First().Item.Select(x => x.SID).ToArray();
                foreach (SectionSetPart setPart in sectionPart.SectionSet)
                {
                    // Collects slot-SID to item-set pairs for this one section set; these become
                    // that set's PartitionItemGroup.
                    List<KeyValuePair<string, IItemSet>> pairs = new List<KeyValuePair<string, IItemSet>>();

                    int itemSeq = 0;
                    foreach (ItemPart itemPart in setPart.Item)
                    {
                        // Example: first set items [X1,X2] and a later set with [Y1,Y2,Y3] give
                        // slots X1, X2 and Y3 for Y1, Y2 and Y3.
                        string itemSlotSID = itemSeq < itemSIDs.Length ? itemSIDs[itemSeq] : itemPart.SID;
                        // An item part with no bound item, or whose bound SID matches no item set,
                        // adds no pair. SingleOrDefault throws if more than one set carries that
                        // SID.
                        IItemSet itemSet = itemPart.BoundItemSID != null
                            ? qbbz_itemPool.ItemSets.SingleOrDefault(x => x.GetSID() == itemPart.BoundItemSID)
                            : null;
                        if (itemSet != null)
                        {
                            pairs.Add(new KeyValuePair<string, IItemSet>(itemSlotSID, itemSet));
                        }

                        // The child count is re-read after every add. With a first set of two
                        // items, the count goes 0→1→2 and both slots are added. A later two-item
                        // set then finds 2 == 2 and adds nothing.
                        if (struct_section.GetChildStructCount() != setPart.Item.Count)
                        {
                            ItemStruct struct_item = new ItemStruct(itemSlotSID, itemSlotSID, struct_section);
                            // FixPos is taken from whichever section set first creates the slot;
                            // later sets do not change it.
                            struct_item.PositionFixed = itemPart.FixPos;

                            if (!struct_section.ExistsItemStruct(struct_item))
                            {
                                struct_section.AddChildStruct(struct_item);
                            }
                        }

                        itemSeq++;
                    }

                    // The group takes the section set's SID, so each group maps back to the set it
                    // came from.
                    PartitionItemGroup group = new PartitionItemGroup(setPart.SID, string.Format("Group{0}", itemGroupSeq), pairs);
                    set.AddPartitionItemGroup(group);

                    itemGroupSeq++;
                }

                //设置ExtractPartitionSeq
                struct_section.ExtractPartitionSeq = new SectionPartitionItemGroupBindingSeq();
                // The section gets the key of the part group built at the top of the method, which
                // ties related sections together. A section that appears in no relationship gets
                // 0. Overlapping groups were merged above, so the SID is in at most one group.
                KeyValuePair<int, List<string>> existsPair = sectionPartGroupSIDs.SingleOrDefault(x => x.Value.Contains(struct_section.SID));
                // A default KeyValuePair has key 0 and a null value. Real groups are keyed from 1,
                // so equality with default means no group was found.
                if (!existsPair.Equals(default(KeyValuePair<int, List<string>>)))
                {
                    struct_section.ExtractPartitionSeq.Value = existsPair.Key;
                }
                else
                {
                    struct_section.ExtractPartitionSeq.Value = 0;
                }

                struct_paper.AddSectionStruct(struct_section);
            }

            return struct_paper;
        }

        /// <summary>
        /// DoGenerateTRPaperMetadataByPaperSIDFromV2
        /// </summary>
        /// <param name="divVal">divVal</param>
        /// <param name="paperSID">paperSID</param>
        /// <param name="cbtQBDAOFactory_src">cbtQBDAOFactory_src</param>
        /// <param name="paperFixedResourceProvideService">paperFixedResourceProvideService</param>
        /// <param name="paperDisplayViewProvideService">paperDisplayViewProvideService</param>
        /// <returns>TRPaperMetadata</returns>
        protected TRPaperMetadata DoGenerateTRPaperMetadataByPaperSIDFromV2(string divVal, string paperSID,
            ICBTQBDAOFactory cbtQBDAOFactory_src, QBDPTRPaperGenerateService.PaperFixedResourceProvideService paperFixedResourceProvideService = null,
            QBDPTRPaperGenerateService.PaperDisplayViewProvideService paperDisplayViewProvideService = null)
        {
            TRPaperMetadata trPaperMetadata = new TRPaperMetadata();

            #region 从数据访问对象DAO获取真题数据对象对象DM

            //区别于Biz对象，DM对象指数据访问对象对应模型对象
            Paper qbdm_paper = LoadPaperBySID(cbtQBDAOFactory_src, paperSID, divVal);

            //获取所有与真题相关的试题来源仓储
            IItemRepository itemRepository = LoadItemsByPaperSID(cbtQBDAOFactory_src, paperSID, divVal);

            #endregion

            #region DM生成Biz.Paper并序列化至bundle

            // The business paper must be built first: its item pool feeds the structure, the
            // attribute lookup, the marks and the metadata's ItemPool.
            TelleRio.Biz.Model.Paper.Paper qbbz_paper = GenerateQBBizPaper(qbdm_paper, itemRepository);
            trPaperMetadata.PaperInfo = new BasicInfo(qbdm_paper.SID, qbdm_paper.Name, qbdm_paper.Code);
            trPaperMetadata.ItemPool = qbbz_paper.ItemPool;
            // The paper is converted to its transfer form before serialization; the profile string
            // holds that form, not the Biz object.
            trPaperMetadata.Profiles_PaperContent = ProfileFacade.SavePaperToString(TelleRio.Biz.Model.Paper.Paper.ConvertToTransferPaper(qbbz_paper));

            #endregion

            #region DM生成Biz.PaperStruct并序列化至bundle

            PaperStruct qbbz_paperStruct = GenerateQBBizPaperStruct(qbdm_paper, qbbz_paper.ItemPool);
            // The structure is serialized against qbbz_paper.ItemPool, the same pool later handed
            // to the TRPaper, so item-set references in the string resolve on reload.
            trPaperMetadata.Profiles_PaperStructContent = ProfileFacade.SavePaperStructToString(qbbz_paperStruct);

            #endregion

            #region DM生成Biz.PaperUISectionSheet并序列化至bundle

            // One UI sheet is built per sheet in the setting. Its sections are referenced only by
            // SID, in the order the sheet lists them.
            PaperUISectionSheet qbbz_paperUISectionSheet = new PaperUISectionSheet();
            foreach (PaperSettingPaperUISectionPartSheet paperUISectionPartSheet in qbdm_paper.Setting.SectionPartSheets)
            {
                UISectionSheet uiSectionSheet = new UISectionSheet(paperUISectionPartSheet.SID, paperUISectionPartSheet.Name);
                foreach (string referPartSID in paperUISectionPartSheet.ReferPartSIDs)
                {
                    uiSectionSheet.SectionStructRefers.Add(new SectionStructIdentifierRefer(referPartSID));
                }
                qbbz_paperUISectionSheet.AddUISectionSheet(uiSectionSheet);
            }
            trPaperMetadata.Profiles_PaperUISectionSheetContent = ProfileFacade.SavePaperUISectionSheetToString(qbbz_paperUISectionSheet);
            #endregion

            #region DM生成Biz.PaperMetadataContainer

            RVQBAttributeMngService qbAttrService = new RVQBAttributeMngService(cbtQBDAOFactory_src);
            List<TelleRio.Biz.Model.Item.Item> qbbz_items = qbbz_paper.ItemPool.GetAllItems();
            // Attribute sets are fetched in one call for the distinct, non-null set SIDs, so items
            // sharing a set cause a single lookup.
            List<AttributeSet> qbdm_attributeSets = qbAttrService.GetAttributeSetsByAttrSetSIDs(
                qbbz_items.Select(x => x.AttributeSet.SID).Where(x => x != null).Distinct(), divVal);

            foreach (TelleRio.Biz.Model.Item.Item qbbz_item in qbbz_items)
            {
                IDictionary<string, string> viewAttributeValues = new Dictionary<string, string>();
                IDictionary<string, string> structAttributeValues = new Dictionary<string, string>();
                IDictionary<string, string> markAttributeValues = new Dictionary<string, string>();
                if (qbbz_item.AttributeSet.SID != null)
                {
                    AttributeSet qbdm_attributeSet = qbdm_attributeSets.FirstOrDefault(x => x.SID == qbbz_item.AttributeSet.SID);
                    if (qbdm_attributeSet != null)
                    {
                        // Relations are split by ApplyType 0, 1 and 2. Dictionary.Add throws
                        // ArgumentException if two relations with the same apply type carry the
                        // same attribute name.
                        foreach (ASR asr in qbdm_attributeSet.ASR.Where(x => x.ApplyType == 0))
                        {
                            viewAttributeValues.Add(asr.AttributeDef.Name, asr.DefSID);
                        }

                        foreach (ASR asr in qbdm_attributeSet.ASR.Where(x => x.ApplyType == 1))
                        {
                            structAttributeValues.Add(asr.AttributeDef.Name, asr.DefSID);
                        }

                        foreach (ASR asr in qbdm_attributeSet.ASR.Where(x => x.ApplyType == 2))
                        {
                            markAttributeValues.Add(asr.AttributeDef.Name, asr.DefSID);
                        }
                    }
                }
            }

            #endregion

            #region 生成Biz.PaperSN并序列化至bundle

            PaperSettingSN qbdm_paperSettingSN = qbdm_paper.Setting.SN;
            PaperSettingSNItemSNBunch qbdm_paperSettingSNItemSNBunch = qbdm_paperSettingSN.ItemSNBunch;
            PaperSettingSNSubItemSNBunch qbdm_paperSettingSNSubItemSNBunch = qbdm_paperSettingSN.SubItemSNBunch;
            PaperSettingSNInteractionSNBunch qbdm_paperSettingSNInteractionSNBunch = qbdm_paperSettingSN.InteractionSNBunch;

            // The item, sub-item and interaction SN patterns are copied from the setting bunches;
            // only the sub-item and interaction patterns carry a Reset value.
            PaperSNPattern qbdm_paperSNPattern = new PaperSNPattern(
                new ItemSNPattern(qbdm_paperSettingSNItemSNBunch.Code, qbdm_paperSettingSNItemSNBunch.Suffix),
                new SubItemSNPattern(qbdm_paperSettingSNSubItemSNBunch.Code, qbdm_paperSettingSNSubItemSNBunch.Suffix, qbdm_paperSettingSNSubItemSNBunch.Reset),
                new InteractionSNPattern(qbdm_paperSettingSNInteractionSNBunch.Code, qbdm_paperSettingSNInteractionSNBunch.Suffix, qbdm_paperSettingSNInteractionSNBunch.Reset));
            PaperSN qbdm_paperSN = new PaperSN(qbdm_paperSNPattern);

            trPaperMetadata.Profiles_PaperSNContent = ProfileFacade.SavePaperSNToString(qbdm_paperSN);

            #endregion

            #region 生成Biz.PaperPage并序列化至bundle

            TelleRio.Biz.Model.Paper.Page.PaperPage qbbz_paperPage = new TelleRio.Biz.Model.Paper.Page.PaperPage();

            List<string> sectionSIDs = qbdm_paper.Setting.Structure.Section.Select(x => x.SID).ToList();
            List<Page> pages = qbdm_paper.Pages.ToList();
            // Pages are ordered by their section's position in the structure, then by Seq.
            // Example: sections [S1,S2] and pages (S2,1),(S1,2),(S1,1) sort to
            // (S1,1),(S1,2),(S2,1). A page whose section is absent gets index -1 and sorts first.
            pages.Sort((p1, p2) =>
            {
                int p1_sectionSeq = sectionSIDs.IndexOf(p1.SectionSID);
                int p2_sectionSeq = sectionSIDs.IndexOf(p2.SectionSID);

                if (p1_sectionSeq != p2_sectionSeq)
                {
                    return p1_sectionSeq.CompareTo(p2_sectionSeq);
                }
                else
                {
                    return p1.Seq.CompareTo(p2.Seq);
                }
            });
            foreach (Page page in pages)
            {
                // Gives the template builder a lead's body by sequence, or an empty string when no
                // lead has that number. SingleOrDefault throws if two leads share a sequence.
                Func<int, string> func1 = (leadSeq) =>
                {
                    Lead lead = qbdm_paper.Leads.SingleOrDefault(x => x.Seq == leadSeq);
                    return lead == null ? string.Empty : lead.Body;
                };

                Func<string[]> func2 = () =>
                {
                    return qbbz_paper.ItemPool.GetAllItems().Select(x => x.SID).ToArray();
                };

                // The template depends on the page, the lead lookup and the paper's AutoGenSN
                // flag; the same text goes into both the page profile and PageTemplates.
                string xsltFormat = page.GetXslTemplate(func1, qbdm_paper.Setting.SN.AutoGenSN);

                // The page name is its Seq as text, not a descriptive name.
                XsltPage qbbz_page = new XsltPage(page.SID, page.Seq.ToString(), xsltFormat);
                qbbz_paperPage.AddPage(qbbz_page);
                // Dictionary.Add throws ArgumentException if two pages share a SID.
                // DoGenerateTRPaperFromTRPaperMetadata reads these templates back by page SID.
                trPaperMetadata.PageTemplates.Add(page.SID, xsltFormat);
            }
            
            trPaperMetadata.Profiles_PaperPageContent = ProfileFacade.SavePaperPageToString(qbbz_paperPage);

            #endregion

            #region 生成Biz.PaperRelation并序列化至bundle

            List<SectionPageMapping> mappings = new List<SectionPageMapping>();
            foreach (SectionStruct qbbz_sectionStruct in qbbz_paperStruct.GetAllSectionStructs())
            {
                // Section SIDs are matched to page SIDs ignoring case. Within a section, mappings
                // follow page Seq.
                IEnumerable<Page> qbdm_pages = pages.Where(x => string.Compare(x.SectionSID, qbbz_sectionStruct.GetSID(), true) == 0).OrderBy(x => x.Seq);
                foreach (Page qbdm_page in qbdm_pages)
                {
                    SectionPageMapping qbbz_mapping = new SectionPageMapping(new SectionStructIdentifierRefer(qbdm_page.SectionSID),
                        new PageIdentifierRefer(qbdm_page.SID));
                    mappings.Add(qbbz_mapping);
                }
            }
            SectionPageRelation qbbz_rel_paper = new SectionPageRelation();
            qbbz_rel_paper.InitMappings(mappings);
            PaperRelation qbbz_paperRelation = new PaperRelation(qbbz_rel_paper);

            trPaperMetadata.Profiles_PaperRelationContent = ProfileFacade.SavePaperRelationToString(qbbz_paperRelation);

            #endregion

            #region 生成Biz.PaperTiming并序列化至bundle

            PaperTiming qbbz_paperTiming = new PaperTiming();
            // Bundles are taken in Seq order and each gets a fresh SID, so bundle SIDs differ on
            // every generation.
            foreach (TimingBundle qbdm_timingBundle in qbdm_paper.TimingBundles.OrderBy(x => x.Seq))
            {
                TelleRio.Biz.Model.Paper.Timing.Bundle.TimingBundle qbbz_timingBundle = new TelleRio.Biz.Model.Paper.Timing.Bundle.TimingBundle(TelleRio.Biz.Model.Paper.Timing.Bundle.TimingBundle.MakeSID(),
                    qbdm_timingBundle.Name,
                    TimeValue.Empty,
                    qbdm_timingBundle.MinDuration == null ? TimeValue.Empty : TimeValue.FromStandard((float)qbdm_timingBundle.MinDuration.Value),
                    qbdm_timingBundle.MaxDuration == null ? TimeValue.Empty : TimeValue.FromStandard((float)qbdm_timingBundle.MaxDuration.Value)
                );

                // Start and end are 1-based positions in the sorted pages list, not Page.Seq
                // values. Example: start 2 and end 4 with three pages adds pages[1] and pages[2];
                // at i = 4 the count check stops the loop.
                for (int i = qbdm_timingBundle.StartPageSeq; i <= qbdm_timingBundle.EndPageSeq; i++)
                {
                    // A start position below 1 would index pages[-1] and throw
                    // ArgumentOutOfRangeException; only overruns past the end are cut off here.
                    if (pages.Count < i) break;

                    qbbz_timingBundle.AddPage(new PageIdentifierRefer(pages[i - 1].SID));
                }

                qbbz_paperTiming.AddTimingBundle(qbbz_timingBundle);
            }

            trPaperMetadata.Profiles_PaperTimingContent = ProfileFacade.SavePaperTimingToString(qbbz_paperTiming);
            // No timing lines are loaded here, so the paper's timeline is empty.
            trPaperMetadata.Profiles_PaperTimelineContent = ProfileFacade.SavePaperTimelineToString(new TelleRio.Biz.Model.Paper.Timeline.PaperTimeline());

            #endregion

            #region 生成Biz.PaperMark并序列化至bundle

            PaperMark qbbz_paperMark = new PaperMark();
            // One ItemMark is made per item in the pool, even when all of its mark rows are blank.
            foreach (TelleRio.Biz.Model.Item.Item qbbz_item in qbbz_paper.ItemPool.GetAllItems())
            {
                ItemMarkCollection itemMarks = new ItemMarkCollection(itemRepository.FindItemMarkBySID(qbbz_item));
                // Mark rows are sorted by item sequence so the standards are added in the item's
                // order.
                itemMarks.SortWithItemSeq();

                TelleRio.Biz.Model.Mark.ItemMark qbbz_itemMark = new TelleRio.Biz.Model.Mark.ItemMark(qbbz_item.SID.ToString());
                foreach (TelleRio.Biz.Model.Item.ItemMark itemMark in itemMarks)
                {
                    // Rows with blank mark XML add nothing to the item's standards.
                    if (string.IsNullOrWhiteSpace(itemMark.MarkXml)) continue;

                    if (string.IsNullOrEmpty(itemMark.SubItemSID))
                    {
                        // A mark with no sub-item is parsed as a list of standards; a sub-item
                        // mark is parsed as a single standard.
                        qbbz_itemMark.MarkStandards.AddRange(ProfileFacade.LoadMarkStandardListFromString(itemMark.MarkXml));
                    }
                    else//注意：如果一道题含有多道子题，那么子题的MarkSID肯定不同，因此不存在"同一道题具有多个ItemMark的情况"
                    {
                        TelleRio.Biz.Model.Mark.Standard.MarkStandardBase markStandard = ProfileFacade.LoadMarkStandardFromString(itemMark.MarkXml);
                        qbbz_itemMark.MarkStandards.Add(markStandard);
                    }
                }

                qbbz_paperMark.ItemMarks.Add(qbbz_itemMark);
            }

            trPaperMetadata.Profiles_PaperMarkContent = ProfileFacade.SavePaperMarkToString(qbbz_paperMark);

            #endregion

            #region 生成Biz.PaperItem并序列化之Bundle

            ICBTQBItemFamilyDAO qbitem_Dao = cbtQBDAOFactory_src.GetCBTQBItemFamilyDAO();
            // Every item family for divVal is registered, not only the families of this paper's
            // items.
            Dictionary<string, CBT_QB_ITEM_FAMILY> itemFamilys = qbitem_Dao.LoadItemFamilys(divVal);

            PaperItem paperItem = new PaperItem();
            foreach (var itemfamily in itemFamilys.Values)
            {
                TelleRio.Biz.Model.Item.ItemFamily family = new TelleRio.Biz.Model.Item.ItemFamily();
                family.Code = itemfamily.CODE;
                family.Name = itemfamily.NAME;
                family.TemplateShell = itemfamily.TEMPLATE_SHELL;
                family.ViewCount = itemfamily.VIEW_COUNT;
                paperItem.ItemFamilies.Regist(family);
            }

            trPaperMetadata.Profiles_PaperItemContent = ProfileFacade.SavePaperItemToString(paperItem);

            #endregion

            #region 生成Biz.PaperSetting并序列化至bundle
            TelleRio.Biz.Model.Paper.Setting.PaperSetting paperSetting = new TelleRio.Biz.Model.Paper.Setting.PaperSetting();
            // The page resource base address is a fixed relative path; nothing else on this
            // setting is filled.
            paperSetting.PaperEnvironmentVariable.PageResourceBaseAddress = "/UploadImages/";
            trPaperMetadata.Profiles_PaperSettingContent = ProfileFacade.SavePaperSettingToString(paperSetting);
            #endregion

            return trPaperMetadata;
        }

        /// <summary>
        /// 根据试卷元数据生成TRPaper
        /// </summary>
        /// <param name="trPaperMetadata">试卷元数据</param>
        /// <returns>试卷</returns>
        protected TRPaper DoGenerateTRPaperFromTRPaperMetadata(TRPaperMetadata trPaperMetadata)
        {
            // The item pool is passed as an object rather than rebuilt from a profile string, so
            // the TRPaper shares the pool built during generation.
            TRPaper trPaper = new TRPaper(trPaperMetadata.PaperInfo.ID, trPaperMetadata.PaperInfo.Name, DateTime.MinValue, trPaperMetadata.ItemPool);
            trPaper.Code = trPaperMetadata.PaperInfo.Code;
            // The structure must load after the pool is set, because its item sets are resolved
            // against trPaper.ItemPool.
            trPaper.PaperStruct = ProfileFacade.LoadPaperStructFromString(trPaperMetadata.Profiles_PaperStructContent, trPaper.ItemPool);
            trPaper.PaperPage = ProfileFacade.LoadPaperPageFromString(trPaperMetadata.Profiles_PaperPageContent);
            // The page profile keeps each page's SID and name only: the Xslt templates are put back
            // from the metadata, as the package loader reads them from each page's folder.
            foreach (XsltPage page in trPaper.PaperPage.GetPageSet().EnumPages().OfType<XsltPage>())
                page.Template = trPaperMetadata.PageTemplates[page.GetSID()];
            trPaper.PaperTiming = ProfileFacade.LoadPaperTimingFromString(trPaperMetadata.Profiles_PaperTimingContent);
            trPaper.PaperTimeline = ProfileFacade.LoadPaperTimelineFromString(trPaperMetadata.Profiles_PaperTimelineContent);
            trPaper.PaperRelation = ProfileFacade.LoadPaperRelationFromString(trPaperMetadata.Profiles_PaperRelationContent);
            trPaper.PaperSN = ProfileFacade.LoadPaperSNFromString(trPaperMetadata.Profiles_PaperSNContent);
            trPaper.PaperMark = ProfileFacade.LoadPaperMarkFromString(trPaperMetadata.Profiles_PaperMarkContent);
            // PaperItem is loaded before the display view because the view needs its item
            // families.
            trPaper.PaperItem = ProfileFacade.LoadPaperItemFromString(trPaperMetadata.Profiles_PaperItemContent);
            // The display view is loaded only when its content is present, and the metadata built
            // in this class leaves that field unset.
            if (trPaperMetadata.Profiles_PaperDisplayViewContent != null)
                trPaper.PaperDisplayView = ProfileFacade.LoadPaperDisplayViewFromString(trPaperMetadata.Profiles_PaperDisplayViewContent, 
                    trPaper.PaperItem.ItemFamilies, Biz.Model.Paper.Page.PageFamily.Familys);
            trPaper.PaperUISectionSheet = ProfileFacade.LoadPaperUISectionSheetFromString(
                trPaperMetadata.Profiles_PaperUISectionSheetContent);
            return trPaper;
        }

        #endregion

        /// <summary>
        /// LoadTRPaperByPaperSID
        /// </summary>
        /// <param name="divVal">divVal</param>
        /// <param name="paperSID">paperSID</param>
        /// <returns>TRPaper</returns>
        public TRPaper LoadTRPaperByPaperSID(string divVal, string paperSID)
        {
            // Both phases run back to back with the factory given at construction; nothing is
            // cached, so each call reads the database again.
            TRPaperMetadata trPaperMetadata = DoGenerateTRPaperMetadataByPaperSIDFromV2(divVal, paperSID, this.cbtQBDAOFactory);
            return DoGenerateTRPaperFromTRPaperMetadata(trPaperMetadata);
        }

        #endregion

        #region Embedded Class(es)

        /// <summary>
        /// 真题Package
        /// </summary>
        public class TRPaperMetadata
        {
            #region 真题Package信息

            /// <summary>
            /// PaperInfo
            /// </summary>
            public BasicInfo PaperInfo;

            #endregion

            #region Profiles

            /// <summary>
            /// Profiles_PaperContent
            /// </summary>
            public string Profiles_PaperContent;

            /// <summary>
            /// Profiles_PaperItemContent
            /// </summary>
            public string Profiles_PaperItemContent;

            /// <summary>
            /// Profiles_PaperPageContent
            /// </summary>
            public string Profiles_PaperPageContent;

            /// <summary>
            /// The Xslt template of each page by page SID, which the page profile does not keep
            /// </summary>
            public Dictionary<string, string> PageTemplates = new Dictionary<string, string>();

            /// <summary>
            /// Profiles_PaperDisplayViewContent
            /// </summary>
            public string Profiles_PaperDisplayViewContent;

            /// <summary>
            /// Profiles_PaperMarkContent
            /// </summary>
            public string Profiles_PaperMarkContent;

            /// <summary>
            /// Profiles_PaperRelationContent
            /// </summary>
            public string Profiles_PaperRelationContent;

            /// <summary>
            /// Profiles_PaperSettingContent
            /// </summary>
            public string Profiles_PaperSettingContent;

            /// <summary>
            /// Profiles_PaperSNContent
            /// </summary>
            public string Profiles_PaperSNContent;

            /// <summary>
            /// Profiles_PaperStructContent
            /// </summary>
            public string Profiles_PaperStructContent;

            /// <summary>
            /// Profiles_PaperTimelineContent
            /// </summary>
            public string Profiles_PaperTimelineContent;

            /// <summary>
            /// Profiles_PaperTimingContent
            /// </summary>
            public string Profiles_PaperTimingContent;

            /// <summary>
            /// Profiles_PaperUISectionSheetContent
            /// </summary>
            public string Profiles_PaperUISectionSheetContent;

            #endregion

            #region Item相关

            /// <summary>
            /// ItemPool
            /// </summary>
            public ItemPool ItemPool;

            #endregion
        }

        #endregion
    }
}
