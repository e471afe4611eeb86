/*
 * Converts one paper from a QB exchange data source, reached through a DAO factory and filtered by
 * paper SID and divVal, into a package folder of profile files, item folders, resource files and
 * page templates, and can also zip that folder. The public convert overloads both go to one worker
 * method. That method first builds an exchange-domain paper, with its timing bundles, item pools,
 * pages, resources and timing lines, and loads an item repository. It then turns these into
 * business-model objects and writes each profile in turn. Two values built along the way are
 * shared by later steps: the page list sorted by section and Seq, which the relation, timeline and
 * timing steps index into, and a map from resource SID to resource family that the timeline step
 * reads. Because of that map, resources must be written before timelines. Two nested providers can
 * add fixed images and display view files when the caller passes them.
 */
using TelleRio.Biz.Contract.Directory.Testing.Package.Extends.FileSystem;
using TelleRio.Biz.Model.Item;
using TelleRio.Biz.Model.Item.Set;
using TelleRio.Biz.Model.Item.Source;
using TelleRio.Biz.Model.Item.Utils;
using TelleRio.Biz.Model.Mark.Standard;
using TelleRio.Biz.Model.Paper;
using TelleRio.Biz.Model.Paper.DisplayView;
using TelleRio.Biz.Model.Paper.DisplayView.Html;
using TelleRio.Biz.Model.Paper.Extract;
using TelleRio.Biz.Model.Paper.Item;
using TelleRio.Biz.Model.Paper.Mark;
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Paper.Page.Extends.Xslt;
using TelleRio.Biz.Model.Paper.Page.Refer;
using TelleRio.Biz.Model.Paper.Partition.Extends;
using TelleRio.Biz.Model.Paper.Relation;
using TelleRio.Biz.Model.Paper.Setting;
using TelleRio.Biz.Model.Paper.SN;
using TelleRio.Biz.Model.Paper.SectionSheet.UI;
using TelleRio.Biz.Model.Paper.Struct;
using TelleRio.Biz.Model.Paper.Struct.Item;
using TelleRio.Biz.Model.Paper.Struct.Section;
using TelleRio.Biz.Model.Paper.Struct.Section.Refer;
using TelleRio.Biz.Model.Paper.Timeline;
using TelleRio.Biz.Model.Paper.Timing;
using TelleRio.Biz.Model.Paper.Timing.Bundle;
using TelleRio.Biz.Model.Resource;
using TelleRio.Biz.Profile;
using TelleRio.Infrastructure.DataType;
using TelleRio.Support.Functions;
using TelleRio.Support.Packaging;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.Domain;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Paper = TelleRio.SubSystem.CBT.QB.Exchange.Domain.Paper;
using PageFamily = TelleRio.SubSystem.CBT.QB.Exchange.Domain.PageFamily;
using TimingBundle = TelleRio.SubSystem.CBT.QB.Exchange.Domain.TimingBundle;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.DataPackage {
    /// <summary>
    /// No fields are declared on this class, so each method works only from its arguments and the
    /// DAO factory passed in.
    /// </summary>
    public class QBDPPaperPackageConvertService {
        #region 全局变量
        #endregion

        #region 构造函数
        /// <summary>
        /// Nothing needs to be set up here; all inputs arrive as method arguments.
        /// </summary>
        public QBDPPaperPackageConvertService() {
        }
        #endregion

        #region 方法
        /// <summary>
        /// 加载题库存储中试卷使用的题目实体的组卷存储中的数据，封装成试卷题库
        /// 从QBDP框架下的试卷转换为业务框架下的试卷
        /// </summary>
        /// <param name="paperSID"></param>
        /// <param name="divVal"></param>
        /// <returns></returns>
        protected IItemRepository LoadItemsByPaperSID(ICBTQBDAOFactory cbtQBDAOFactory, string paperSID, string divVal) {
            //考卷、题目关联管理
            ICBTQBPoolItemReferDAO cbtQBPoolItemReferDAO = cbtQBDAOFactory.GetCBTQBPoolItemReferDAO();

            //获得考卷中应用了的题目
            List<string> itemSIDs = cbtQBPoolItemReferDAO.LoadItemSIDsByPaperSID(paperSID, divVal);

            //装载题目
            QBDPItemService cbtQBItemService = new QBDPItemService(cbtQBDAOFactory);
            // Items are fetched in one call for every SID gathered from the pool refers of this
            // paper. The returned list is wrapped in a repository that later steps use to find
            // items and their marks by SID.
            IList<TelleRio.Biz.Model.Item.Item> items = cbtQBItemService.GetItemsBySIDs(itemSIDs, divVal, true, true, true, true);

            //封装课改中的题库接口
            return new SimpleItemRepository(items);
        }
        /// <summary>
        /// 加载题库存储中试卷使用的页面族实体的组件存储中的数据，封装成试卷题库
        /// 从QBDP框架下的试卷转换为业务框架下的试卷
        /// </summary>
        /// <param name="divVal"></param>
        /// <returns></returns>
        protected Dictionary<string, PageFamily> LoadPageFamilys(ICBTQBDAOFactory cbtQBDAOFactory, string divVal) {
            // Reads every page family stored under divVal, not only those the paper's pages use.
            // The source dictionary's keys are ignored, and each value is keyed again by its own
            // CODE.
            Dictionary<string, CBT_QB_PAGE_FAMILY> pageFamilyDic = cbtQBDAOFactory.GetCBTQBPageFamilyDAO().LoadPageFamilys(divVal);
            Dictionary<string, PageFamily> pageFamilyQBDPDic = new Dictionary<string, PageFamily>();
            foreach(CBT_QB_PAGE_FAMILY pageFamily in pageFamilyDic.Values) {
                // Only code, name, description and template are carried over to the
                // exchange-domain family.
                PageFamily pageFamilyQBDP = new PageFamily();
                pageFamilyQBDP.Code = pageFamily.CODE;
                pageFamilyQBDP.Name = pageFamily.NAME;
                pageFamilyQBDP.Desc = pageFamily.DESC;
                pageFamilyQBDP.Template = pageFamily.TEMPLATE;

                // Add throws on a duplicate family code.
                pageFamilyQBDPDic.Add(pageFamilyQBDP.Code, pageFamilyQBDP);
            }
            // Page loading in LoadPaperBySID indexes this map by each page's FAMILY_CODE, so the
            // keys must match those codes exactly.
            return pageFamilyQBDPDic;
        }
        /// <summary>
        /// 按照试卷SID装载试卷
        /// </summary>
        /// <param name="paperSID"></param>
        /// <returns></returns>
        protected QB.Exchange.Domain.Paper LoadPaperBySID(ICBTQBDAOFactory cbtQBDAOFactory, string paperSID, string divVal) {
            // The exchange-domain paper is built in a fixed order: paper row, timing bundles,
            // pools with their item refers, page families, pages, then resources and timing lines,
            // and last the parsed setting.
            ICBTQBPaperDAO cbtQBPaperDAO = cbtQBDAOFactory.GetCBTQBPaperDAO();

            #region 1.加载试卷
            CBT_QB_PAPER cbt_qb_paper = cbtQBPaperDAO.LoadPaperBySID(paperSID, divVal);

            // Every child object built below keeps a back reference to this one paper instance, so
            // they all share it.
            QB.Exchange.Domain.Paper paper = new QB.Exchange.Domain.Paper();
            paper.SID = cbt_qb_paper.SID;
            paper.Name = cbt_qb_paper.NAME;
            paper.SettingXml = cbt_qb_paper.SETTING_XML;
            paper.SectionCount = cbt_qb_paper.SECTION_COUNT;
            paper.PageCount = cbt_qb_paper.PAGE_COUNT;
            #endregion

            #region 2.加载试卷时间单元
            ICBTQBTimingBundleDAO cbtQBTimingBundleDAO = cbtQBDAOFactory.GetCBTQBTimingBundleDAO();
            // Bundles are added in the order the DAO returns them. The packaging step sorts them
            // by Seq later, so this order does not reach the profile.
            List<CBT_QB_TIMING_BUNDLE> cbt_qb_timingBundles = cbtQBTimingBundleDAO.LoadTimingBundlesByPaperSID(paperSID, divVal);
            foreach(CBT_QB_TIMING_BUNDLE cbt_qb_timingBundle in cbt_qb_timingBundles) {
                TimingBundle timingBundle = new TimingBundle();
                timingBundle.SID = cbt_qb_timingBundle.SID;
                timingBundle.Name = cbt_qb_timingBundle.NAME;
                timingBundle.Seq = cbt_qb_timingBundle.SEQ;
                // StartPageSeq and EndPageSeq are 1-based positions in the page list that
                // packaging sorts by section and Seq, not page SIDs or raw page Seq values.
                timingBundle.StartPageSeq = cbt_qb_timingBundle.START_PAGE_SEQ;
                timingBundle.EndPageSeq = cbt_qb_timingBundle.END_PAGE_SEQ;
                timingBundle.MinDuration = cbt_qb_timingBundle.MIN_DURATION;
                timingBundle.MaxDuration = cbt_qb_timingBundle.MAX_DURATION;
                timingBundle.Paper = paper;

                paper.TimingBundles.Add(timingBundle);
            }
            #endregion

            #region 3.加载题目池、题目池中的关联题目
            ICBTQBPaperItemPoolDAO cbtQBPaperItemPoolDAO = cbtQBDAOFactory.GetCBTQBPaperItemPoolDAO();
            ICBTQBPoolItemReferDAO cbtQBPoolItemReferDAO = cbtQBDAOFactory.GetCBTQBPoolItemReferDAO();

            List<CBT_QB_PAPER_ITEM_POOL> cbt_qb_paperItemPools = cbtQBPaperItemPoolDAO.LoadPaperItemPoolsByPaperSID(paperSID, divVal);
            // Refers for all pools of the paper come from one query, grouped by pool SID. Each
            // pool below takes its list by key, so no query is run per pool.
            Dictionary<string, List<CBT_QB_POOL_ITEM_REFER>> cbt_qb_poolItemReferDic = cbtQBPoolItemReferDAO.LoadPoolItemRefersByPaperSID(paperSID, divVal);
            foreach(CBT_QB_PAPER_ITEM_POOL cbt_qb_paperItemPool in cbt_qb_paperItemPools) {
                // The pool keeps PAPER_SID from its own row and also holds the paper object passed
                // in.
                PaperItemPool paperItemPool = new PaperItemPool(cbt_qb_paperItemPool.SID, cbt_qb_paperItemPool.PAPER_SID, cbt_qb_paperItemPool.NAME, paper);

                paper.ItemPools.Add(paperItemPool);

                // A pool with no refer rows is kept in the paper but has no items.
                if(!cbt_qb_poolItemReferDic.ContainsKey(paperItemPool.SID)) {
                    continue;
                }
                foreach(CBT_QB_POOL_ITEM_REFER cbt_qb_poolItemRefer in cbt_qb_poolItemReferDic[paperItemPool.SID]) {
                    PoolItemRefer poolItemRefer = new PoolItemRefer();
                    poolItemRefer.PoolSID = cbt_qb_poolItemRefer.POOL_SID;
                    poolItemRefer.ItemSID = cbt_qb_poolItemRefer.ITEM_SID;

                    // Each refer points back to its pool. GenerateQBBizPaper later collects
                    // ItemSID from every refer of every pool to decide which items become item
                    // sets.
                    poolItemRefer.Pool = paperItemPool;

                    paperItemPool.PoolItemRefers.Add(poolItemRefer);
                }
            }
            #endregion

            #region 4.加载页面族
            // Families must be loaded before pages, because each page resolves its Family object
            // from this map.
            Dictionary<string, PageFamily> qbdmPageFamilyDic = this.LoadPageFamilys(cbtQBDAOFactory, divVal);
            #endregion

            #region 5.加载页面
            ICBTQBPageDAO cbtQBPageDAO = cbtQBDAOFactory.GetCBTQBPageDAO();
            List<CBT_QB_PAGE> cbt_qb_pages = cbtQBPageDAO.LoadPagesByPaperSID(paperSID, divVal);
            foreach(CBT_QB_PAGE cbt_qb_page in cbt_qb_pages) {
                Page page = new Page();
                page.SID = cbt_qb_page.SID;
                page.FamilyCode = cbt_qb_page.FAMILY_CODE;
                // The indexer throws if a page names a family code that is not loaded for this
                // divVal.
                page.Family = qbdmPageFamilyDic[cbt_qb_page.FAMILY_CODE];
                page.PSID = cbt_qb_page.PAPER_SID;
                page.Paper = paper;
                page.SectionSID = cbt_qb_page.SECTION_SID;
                page.Seq = cbt_qb_page.SEQ;
                page.SettingXml = cbt_qb_page.SETTING_XML;
                // The raw XML stays in SettingXml, and the parsed PageSetting is stored beside it
                // on the same page.
                page.Setting = PageSetting.Deserialize(cbt_qb_page.SETTING_XML);
                page.ZoneCount = cbt_qb_page.ZONE_COUNT;

                // Pages are stored in DAO order. The packaging step sorts its own copy by section
                // position and Seq.
                paper.Pages.Add(page);
            }
            #endregion

            // The static loader reads only the paper's SID and appends to its Resources and
            // TimingLines, so it can run once the paper object exists.
            LoadPaperResourcesAndTimingLines(cbtQBDAOFactory, paper, divVal);

            // The setting object is deserialized only after all pages and pools are loaded.
            // Callers read Setting from the returned paper.
            paper.Setting = TelleRio.SubSystem.CBT.QB.Exchange.Domain.PaperSetting.Deserialize(paper.SettingXml);
            return paper;
        }

        /// <summary>
        /// 加载试卷资源与时间线：卷资源按其图片、播放（音频、视频）记录成为相应的资源，
        /// 定制或页私有时间线带上其播放资源。时间线与播放记录不按试卷装载，故读出划分的记录，取本卷的。
        /// </summary>
        internal static void LoadPaperResourcesAndTimingLines(ICBTQBDAOFactory cbtQBDAOFactory, QB.Exchange.Domain.Paper paper, string divVal) {
            // The image, audio and video tables are read for the whole divVal and reduced to sets
            // of SIDs. A resource's kind is then decided by which set contains its SID.
            HashSet<string> images, audios, videos;
            // Each reader is disposed as soon as its rows have been turned into records inside the
            // using block, so these readers are never open at the same time.
            using(IDataReader reader = cbtQBDAOFactory.GetCBTQBPRImageDAO().ExportPRImageRecordsByDivVal(divVal)) {
                images = new HashSet<string>(CBT_QB_PR_IMAGE.MakeAllFromDataReader(reader).Select(x => x.SID));
            }
            using(IDataReader reader = cbtQBDAOFactory.GetCBTQBPRPlayAudioDAO().ExportPRPlayAudioRecordsByDivVal(divVal)) {
                audios = new HashSet<string>(CBT_QB_PR_PLAY_AUDIO.MakeAllFromDataReader(reader).Select(x => x.SID));
            }
            using(IDataReader reader = cbtQBDAOFactory.GetCBTQBPRPlayVideoDAO().ExportPRPlayVideoRecordsByDivVal(divVal)) {
                videos = new HashSet<string>(CBT_QB_PR_PLAY_VIDEO.MakeAllFromDataReader(reader).Select(x => x.SID));
            }
            Dictionary<string, CBT_QB_PR_PLAY> plays;
            using(IDataReader reader = cbtQBDAOFactory.GetCBTQBPRPlayDAO().ExportPRPlayRecordsByDivVal(divVal)) {
                // ToDictionary throws if two play rows share a SID.
                plays = CBT_QB_PR_PLAY.MakeAllFromDataReader(reader).ToDictionary(x => x.SID);
            }
            foreach(CBT_QB_PAPER_RESOURCE cbt_qb_resource in cbtQBDAOFactory.GetCBTQBPaperResourceDAO().LoadPaperResourcesByPaperSID(paper.SID, divVal)) {
                // A resource starts as a PaperImage when its SID is in the image set, and as a
                // plain PaperResource otherwise.
                PaperResource resource = images.Contains(cbt_qb_resource.SID) ? new PaperImage() : new PaperResource();
                CBT_QB_PR_PLAY cbt_qb_play;
                // A play row with the same SID replaces that object with a play resource, so a SID
                // found in both images and plays ends up as a play resource. For example, SID R1
                // present in images, plays and audios gives a PaperPlayAudio.
                if(plays.TryGetValue(cbt_qb_resource.SID, out cbt_qb_play)) {
                    // Audio is checked before video. A play SID found in neither set gives a plain
                    // PaperPlayResource, which the packaging step later tags with the default
                    // resource family.
                    PaperPlayResource playResource = audios.Contains(cbt_qb_play.SID) ? new PaperPlayAudio()
                        : videos.Contains(cbt_qb_play.SID) ? new PaperPlayVideo() : new PaperPlayResource();
                    playResource.TimingLineSID = cbt_qb_play.TIMING_LINE_SID;
                    playResource.DelaySeconds = cbt_qb_play.DELAY_SECONDS;
                    resource = playResource;
                }
                // The common fields are copied only after the concrete type has been chosen, so
                // every subtype gets the same values.
                resource.SID = cbt_qb_resource.SID;
                resource.Name = cbt_qb_resource.NAME;
                resource.Extension = cbt_qb_resource.EXTENSION;
                resource.Data = cbt_qb_resource.DATA;
                resource.CreateDate = cbt_qb_resource.CREATE_DATE;
                resource.Size = cbt_qb_resource.SIZE;
                resource.PaperSID = cbt_qb_resource.PAPER_SID;
                paper.Resources.Add(resource);
            }

            // The custom and page-private timing line tables are also read whole for divVal and
            // keyed by SID. A duplicate SID in either table makes ToDictionary throw.
            Dictionary<string, CBT_QB_TL_CUSTOM> customs;
            Dictionary<string, CBT_QB_TL_PAGE_PRIVATE> pagePrivates;
            using(IDataReader reader = cbtQBDAOFactory.GetCBTQBTLCustomDAO().ExportTLCustomRecordsByDivVal(divVal)) {
                customs = CBT_QB_TL_CUSTOM.MakeAllFromDataReader(reader).ToDictionary(x => x.SID);
            }
            using(IDataReader reader = cbtQBDAOFactory.GetCBTQBTLPagePrivateDAO().ExportTLPagePrivateRecordsByDivVal(divVal)) {
                pagePrivates = CBT_QB_TL_PAGE_PRIVATE.MakeAllFromDataReader(reader).ToDictionary(x => x.SID);
            }
            using(IDataReader reader = cbtQBDAOFactory.GetCBTQBTimingLineDAO().ExportTimingLineRecordsByDivVal(divVal)) {
                // Rows for all papers under divVal are read, and Where keeps only this paper's
                // lines. Where is lazy, so the reader stays open until the loop finishes.
                foreach(CBT_QB_TIMING_LINE cbt_qb_timingLine in CBT_QB_TIMING_LINE.MakeAllFromDataReader(reader).Where(x => x.PAPER_SID == paper.SID)) {
                    TimingLine timingLine = new TimingLine();
                    CBT_QB_TL_CUSTOM cbt_qb_custom;
                    CBT_QB_TL_PAGE_PRIVATE cbt_qb_pagePrivate;
                    // A line found in customs becomes a CustomTimingLine, and otherwise one found
                    // in page privates becomes a PagePrivateTimingLine. A line in neither stays a
                    // plain TimingLine, which the packaging step turns into no timeline.
                    if(customs.TryGetValue(cbt_qb_timingLine.SID, out cbt_qb_custom)) {
                        timingLine = new CustomTimingLine { Name = cbt_qb_custom.NAME, StartPageSeq = cbt_qb_custom.START_PAGE_SEQ, EndPageSeq = cbt_qb_custom.END_PAGE_SEQ };
                    } else if(pagePrivates.TryGetValue(cbt_qb_timingLine.SID, out cbt_qb_pagePrivate)) {
                        timingLine = new PagePrivateTimingLine { PageSID = cbt_qb_pagePrivate.PAGE_SID };
                    }
                    timingLine.SID = cbt_qb_timingLine.SID;
                    timingLine.PaperSID = cbt_qb_timingLine.PAPER_SID;
                    // Play resources attach by TimingLineSID. A play resource whose TimingLineSID
                    // matches none of this paper's lines joins no timing line but stays in
                    // paper.Resources and is still written as a file.
                    foreach(PaperPlayResource playResource in paper.Resources.OfType<PaperPlayResource>().Where(x => x.TimingLineSID == timingLine.SID)) {
                        timingLine.PlayResources.Add(playResource);
                    }
                    paper.TimingLines.Add(timingLine);
                }
            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 创建业务框架下的试卷对象：考卷、题库、试题等
        /// 从QBDP框架下的试卷转换为业务框架下的试卷
        /// </summary>
        /// <param name="qbdm_paper"></param>
        /// <param name="itemRepository"></param>
        /// <returns></returns>
        protected TelleRio.Biz.Model.Paper.Paper GenerateQBBizPaper(QB.Exchange.Domain.Paper qbdm_paper, IItemRepository itemRepository) {
            // The business paper takes the exchange paper's SID and name. Its item pool starts
            // empty and is filled by the loop below.
            TelleRio.Biz.Model.Paper.Paper qbbz_paper = new TelleRio.Biz.Model.Paper.Paper(qbdm_paper.SID, qbdm_paper.Name);

            #region 一、加载业务框架下的试题项集合
            // Item SIDs are gathered from every pool. Each found item becomes its own single-item
            // static set, keyed by the item's SID.
            IdentifierList itemSIDs = new IdentifierList(qbdm_paper.ItemPools.SelectMany(x => x.PoolItemRefers).Select(x => x.ItemSID));
            List<TelleRio.Biz.Model.Item.Item> items = itemRepository.FindItemBySIDs(itemSIDs);
            foreach(TelleRio.Biz.Model.Item.Item item in items) {
                // The set's SID and name are both the item SID.
                var sis = new StaticItemSet(item.SID, item.SID, 0, 1);
                sis.AddItem(item);
                // GenerateQBBizPaperStruct later binds section items to these sets by comparing a
                // set's SID with BoundItemSID. That works because each set's SID equals its item's
                // SID.
                qbbz_paper.ItemPool.AddItemSet(sis);
            }
            #endregion

            return qbbz_paper;
        }
        /// <summary>
        /// 业务框架下的试卷结构
        /// </summary>
        /// <param name="qbdm_paper"></param>
        /// <param name="qbbz_itemPool"></param>
        /// <returns></returns>
        protected PaperStruct GenerateQBBizPaperStruct(QB.Exchange.Domain.Paper qbdm_paper, ItemPool qbbz_itemPool) {
            #region 一、生成业务框架下的分区分组用到的参考分区字典
            // Maps a group number to the section SIDs joined by relationships. Keys start at 1,
            // and a new group takes the largest key plus one, so merging can leave gaps. For
            // example, with keys 1 and 3 left after a merge, the next group gets 4.
            Dictionary<int, List<string>> combinedPartitionSIDsDic = new Dictionary<int, List<string>>();

            // Relationships are merged into groups by overlap. A relationship joins the first
            // existing group that already holds its PartSID or any of its ReferPartSIDs, and only
            // the missing SIDs are added; any other group it overlaps is merged into that one.
            // Otherwise it starts a new group. For example, A→[B] and then C→[B] share one group,
            // [A, B, C].
            foreach(PaperSettingSectionPartRelationShip rel in qbdm_paper.Setting.SectionPartRelationShips) {
                Boolean isAddNewRefListItem = true;

                foreach(KeyValuePair<int, List<string>> refListItem in combinedPartitionSIDsDic) {
                    // A group matches a relationship when it contains the PartSID or any of the
                    // relationship's refer SIDs.
                    if(!refListItem.Value.Contains(rel.PartSID) && !refListItem.Value.Any(x => rel.ReferPartSIDs.Contains(x))) {
                        //不包含
                        continue;
                    }

                    //在同一个Ref列表中
                    isAddNewRefListItem = false;
                    if(!refListItem.Value.Contains(rel.PartSID)) {
                        //向该列表添加PartSID
                        refListItem.Value.Add(rel.PartSID);
                    }
                    foreach(string referPartSID in rel.ReferPartSIDs.Except(refListItem.Value)) {
                        //向该列表添加ReferPartSID
                        refListItem.Value.Add(referPartSID);
                    }
                    // Once it has grown, the group absorbs any other group that now shares a SID
                    // with it. The keys are copied with ToList before any removal. For example,
                    // with groups 1=[A,B] and 2=[C,D], the relationship B→[C] joins group 1, which
                    // becomes [A,B,C], then takes D from group 2, and group 2 is removed.
                    foreach(int otherKey in combinedPartitionSIDsDic.Keys.Where(k => k != refListItem.Key && combinedPartitionSIDsDic[k].Any(x => refListItem.Value.Contains(x))).ToList()) {
                        refListItem.Value.AddRange(combinedPartitionSIDsDic[otherKey].Except(refListItem.Value).ToList());
                        combinedPartitionSIDsDic.Remove(otherKey);
                    }
                    // The break ends the outer loop right after a change, so enumeration never
                    // resumes over the altered dictionary, and only the first matching group is
                    // updated for each relationship.
                    break;
                }

                if(isAddNewRefListItem) {
                    List<string> list = new List<string>();

                    //向list中添加对应的SectionSID
                    list.Add(rel.PartSID);

                    //向list中添加对应的参考SectionSID 
                    list.AddRange(rel.ReferPartSIDs);

                    //将list作为参考关系的一个小环 保存到 combinedPartitionSIDs在
                    combinedPartitionSIDsDic.Add(combinedPartitionSIDsDic.Count == 0 ? 1 : (combinedPartitionSIDsDic.Keys.Max() + 1), list);
                }
            }
            #endregion

            #region 二、加载业务框架下的试卷结构(为业务框架下的试题项集合生成试卷结构)
            // The struct gets a newly made SID, not the paper's. It is tied to the business item
            // pool whose sets the item bindings below point at.
            PaperStruct qbbz_paperStruct = new PaperStruct(SIDObject.NewSID(), qbdm_paper.Name, qbbz_itemPool);
            Dictionary<int, List<string>> combinedItemGroupSeqsDic = new Dictionary<int, List<string>>();
            Int32 nextItemGroupSeq = 1;
            // Sections become SectionStructs in the order the paper setting's structure lists
            // them.
            foreach(SectionPart sectionPart in qbdm_paper.Setting.Structure.Section) {
                PartitionItemGroupSet partitionItemGroupSet = new PartitionItemGroupSet();
                partitionItemGroupSet.ClearPartitionItemGroups();
                SectionStruct sectionStruct = new SectionStruct(sectionPart.SID, sectionPart.Name, qbbz_paperStruct, partitionItemGroupSet);

                var backupBindingSeq = 0;

                // SingleOrDefault throws if more than one relationship names this section as its
                // PartSID.
                var sectionPartRelationShip = qbdm_paper.Setting.SectionPartRelationShips.SingleOrDefault(x => x.PartSID == sectionPart.SID);
                if(sectionPartRelationShip != null) {
                    var pair = combinedItemGroupSeqsDic.SingleOrDefault(x => x.Value.Any(y => sectionPartRelationShip.ReferPartSIDs.Contains(y)));
                    if(pair.Equals(default(KeyValuePair<int, List<string>>))) {
                        backupBindingSeq = pair.Key;
                    } else {
                        backupBindingSeq = nextItemGroupSeq;

                        var list = new List<String>();
                        list.Add(sectionPartRelationShip.PartSID);
                        list.AddRange(sectionPartRelationShip.ReferPartSIDs);
                        list.ForEach(sid => {
                            if(!pair.Value.Contains(sid)) {
                                pair.Value.Add(sid);
                            }
                        });
                        nextItemGroupSeq++;
                    }
                }

                // Group numbering restarts at 1 for every section.
                Int32 tmp_seq = 1;
                // Item struct SIDs come from the first section set only. Every later set is
                // matched to them by position, so item i of any set binds to the SID of item i in
                // the first set. An item past the end of the first set uses its own SID.
                var partitionItemCount = sectionPart.SectionSet.First().Item.Select(x => x.SID).ToArray();
                // First, used just above, throws for a section with no section sets, so every
                // section must have at least one.
                foreach(SectionSetPart sectionSetPart in sectionPart.SectionSet) {
                    List<KeyValuePair<string, IItemSet>> bindingItems = new List<KeyValuePair<string, IItemSet>>();
                    Int32 i = 0;
                    foreach(ItemPart itemPart in sectionSetPart.Item) {
                        // Only items bound to a known item set in the pool add a binding entry. An
                        // unbound or unmatched item still gets an ItemStruct.
                        String itemStructSID = i < partitionItemCount.Length ? partitionItemCount[i] : itemPart.SID;
                        // An item binds only when BoundItemSID equals the SID of some set in the
                        // pool. SingleOrDefault throws if two sets share that SID. For example,
                        // BoundItemSID X and a set whose SID is X give the pair (itemStructSID,
                        // set X).
                        IItemSet bindingItemSet = itemPart.BoundItemSID != null ? qbbz_itemPool.ItemSets.SingleOrDefault(x => x.GetSID() == itemPart.BoundItemSID) : null;
                        if(bindingItemSet != null) {
                            bindingItems.Add(new KeyValuePair<string, IItemSet>(itemStructSID, bindingItemSet));
                        }
                        //若分区结构存在子Item与试题项的绑定关系，那么需生成与之对应的Item类型的分区结构(试卷结构中的总体结构中的简单结构元素)
                        if(!(sectionStruct.GetChildStructCount() == sectionSetPart.Item.Count)) {
                            ItemStruct itemStruct = new ItemStruct(itemStructSID, itemStructSID, sectionStruct);
                            // The item's FixPos is carried over as PositionFixed on the struct.
                            itemStruct.PositionFixed = itemPart.FixPos;
                            if(!sectionStruct.ExistsItemStruct(itemStruct)) {
                                sectionStruct.AddChildStruct(itemStruct);
                            }
                        }
                        i++;
                    }

                    // Group names are numbered from 1 within each section, for example Group1,
                    // Group2.
                    var partition = new Biz.Model.Paper.Partition.Extends.PartitionItemGroup(sectionSetPart.SID, string.Format("Group{0}", tmp_seq), bindingItems);
                    partitionItemGroupSet.AddPartitionItemGroup(partition);
                    tmp_seq++;
                }

                // ExtractPartitionSeq holds the number of the relationship group the section
                // belongs to, or 0 when it belongs to none, and sections with the same number are
                // linked. For example, with groups {1:[A,B]}, section B gets 1 and section C gets
                // 0.
                sectionStruct.ExtractPartitionSeq = new SectionPartitionItemGroupBindingSeq();
                // Overlapping groups were merged above, so a section SID sits in at most one. An
                // SID that fits none yields the default pair, which falls through to 0.
                var temp_pair = combinedPartitionSIDsDic.SingleOrDefault(x => x.Value.Contains(sectionStruct.SID));
                if(!temp_pair.Equals(default(KeyValuePair<int, List<string>>))) {
                    sectionStruct.ExtractPartitionSeq.Value = temp_pair.Key;
                } else {
                    sectionStruct.ExtractPartitionSeq.Value = 0;
                }

                // Sections are added in setting order, and the relation step later walks them in
                // this order.
                qbbz_paperStruct.AddSectionStruct(sectionStruct);
            }

            return qbbz_paperStruct;
            #endregion
        }
        #endregion

        #region 方法
        /// <summary>
        /// 加载题库存储中试卷实体的组卷存储中的数据，封装成试卷包
        /// 从QBDP框架下的试卷转换为业务框架下的试卷
        /// </summary>
        /// <param name="paperSID"></param>
        /// <param name="dirPath_dest"></param>
        /// <param name="option_generateDirName_paperSID"></param>
        /// <param name="option_compressPackage"></param>
        /// <param name="paperFixedResourceProvideService"></param>
        /// <param name="paperDisplayViewProvideService"></param>
        protected void DoGeneratePaperPackageByPaperSIDFromV2ToV1(string divVal, string paperSID, ICBTQBDAOFactory cbtQBDAOFactory_src, string dirPath_dest, bool option_generateDirName_paperSID = true, bool option_compressPackage = true, PaperFixedResourceProvideService paperFixedResourceProvideService = null, PaperDisplayViewProvideService paperDisplayViewProvideService = null) {
            #region 一、初始化
            #region 1.>初始化包的目录
            // The target directory is deleted with everything in it before the package is written,
            // so nothing from an earlier run is left inside the package.
            String packageDirPath = option_generateDirName_paperSID ? Path.Combine(dirPath_dest, paperSID) : dirPath_dest;

            if(Directory.Exists(packageDirPath)) {
                Directory.Delete(packageDirPath, true);
            }
            // The fresh package folder has to exist before any profile, item, resource or page
            // file is written below.
            Directory.CreateDirectory(packageDirPath);

            // Every output path below comes from this directory info object, so the package layout
            // is set there rather than in this method.
            FSTestingPaperPackageDirectoryInfo packageInfo = new FSTestingPaperPackageDirectoryInfo(packageDirPath);
            // The profile file's parent folder is created before any profile is saved into it.
            Directory.CreateDirectory(Path.GetDirectoryName(packageInfo.GetPaperProfilePath()));
            #endregion

            #region 2.>初始化业务框架下的试卷对象：考卷、题库、试题等
            // The paper must load before the item repository. Both are read from the same source
            // factory and the same divVal.
            QB.Exchange.Domain.Paper qbdm_paper = LoadPaperBySID(cbtQBDAOFactory_src, paperSID, divVal);
            // The repository holds the items referenced by the paper's pools, and
            // GenerateQBBizPaper selects from it by those same SIDs.
            IItemRepository itemRepository = this.LoadItemsByPaperSID(cbtQBDAOFactory_src, paperSID, divVal);
            TelleRio.Biz.Model.Paper.Paper qbbz_paper = GenerateQBBizPaper(qbdm_paper, itemRepository);
            #endregion
            #endregion

            #region 二、生成试卷包
            #region 1.>生成试卷Profile文件
            // The paper profile is written before the struct is built, but both come from the same
            // item pool.
            ProfileFacade.SavePaperToFile(packageInfo.GetPaperProfilePath(), TelleRio.Biz.Model.Paper.Paper.ConvertToTransferPaper(qbbz_paper));
            #endregion

            #region 2.>生成试卷结构Profile文件
            // The struct is built against qbbz_paper.ItemPool, so its bindings point at the same
            // item sets the paper profile was saved from.
            PaperStruct bizPaperStruct = GenerateQBBizPaperStruct(qbdm_paper, qbbz_paper.ItemPool);
            ProfileFacade.SavePaperStructToFile(packageInfo.GetPaperStructProfilePath(), bizPaperStruct);
            #endregion

            #region 3.>生成试卷各模块Profile文件
            #region 1>生成试卷分区表单Profile文件
            {
                // Each sheet in the setting becomes one UI sheet that refers to sections by SID
                // only. The SIDs are not checked against the struct here.
                PaperUISectionSheet paperUISectionSheet = new PaperUISectionSheet();

                foreach(PaperSettingPaperUISectionPartSheet qbdm_pSUiSectionSheet in qbdm_paper.Setting.SectionPartSheets) {
                    UISectionSheet bizPaperUISectionSheet = new UISectionSheet(qbdm_pSUiSectionSheet.SID, qbdm_pSUiSectionSheet.Name);

                    foreach(String qbdm_pSUiSectionSheetRelation_refPartSID in qbdm_pSUiSectionSheet.ReferPartSIDs) {
                        bizPaperUISectionSheet.SectionStructRefers.Add(new SectionStructIdentifierRefer(qbdm_pSUiSectionSheetRelation_refPartSID));
                    }

                    paperUISectionSheet.AddUISectionSheet(bizPaperUISectionSheet);
                }

                ProfileFacade.SavePaperUISectionSheetToFile(packageInfo.GetPaperUISectionSheetProfilePath(), paperUISectionSheet);
            }
            #endregion

            #region 2>生成试题定制文件(Item文件夹下Item唯一SID文件夹下的文件)
            QBDPAttributeService qbdpAttributeService = new QBDPAttributeService(cbtQBDAOFactory_src);
            ItemList items = qbbz_paper.ItemPool.GetAllItems();
            // Attribute sets are fetched once for all distinct SIDs. Items whose attribute set SID
            // is null get empty filter dictionaries.
            var attrSetSIDs = items.Select(x => x.AttributeSet.SID).Where(x => x != null).Distinct();
            // One call fetches every needed attribute set. Each item then finds its own set by SID
            // in the result.
            var attrSets = qbdpAttributeService.GetAttributeSetsByAttrSetSIDs(attrSetSIDs, divVal);
            foreach(TelleRio.Biz.Model.Item.Item item in items) {
                Dictionary<string, string> dic_actionPositionFilterDef = new Dictionary<string, string>();
                Dictionary<string, string> dic_contentFragmentFilterDef = new Dictionary<string, string>();
                Dictionary<string, string> dic_itemStandardScoreAttributeDef = new Dictionary<string, string>();
                if(item.AttributeSet.SID != null) {
                    // If the fetch returned no set for this SID, the item keeps empty
                    // dictionaries, just like an item that has no attribute set.
                    var attributeSet = attrSets.FirstOrDefault(x => x.SID == item.AttributeSet.SID);
                    if(attributeSet != null) {
                        // ApplyType selects the dictionary: 0 for action position filters, 1 for
                        // content fragment filters, 2 for standard score attributes. Any other
                        // value is ignored. Each dictionary maps an attribute name to its
                        // definition SID.
                        foreach(var asr in attributeSet.ASR.Where(x => x.ApplyType == 0)) {
                            // Add throws if one attribute set has two entries with the same
                            // ApplyType and the same attribute name.
                            dic_actionPositionFilterDef.Add(asr.AttributeDef.Name, asr.DefSID);
                        }
                        foreach(var asr in attributeSet.ASR.Where(x => x.ApplyType == 1)) {
                            dic_contentFragmentFilterDef.Add(asr.AttributeDef.Name, asr.DefSID);
                        }
                        foreach(var asr in attributeSet.ASR.Where(x => x.ApplyType == 2)) {
                            dic_itemStandardScoreAttributeDef.Add(asr.AttributeDef.Name, asr.DefSID);
                        }
                    }
                }
                // Each item is written into its own folder, keyed by item SID, together with the
                // three dictionaries built above.
                ItemStorageHelper.ExtarctItemDataToLocalStorage(item, packageInfo.GetItemDirPath(item.SID), true, dic_actionPositionFilterDef, dic_contentFragmentFilterDef, dic_itemStandardScoreAttributeDef, true);
            }
            #endregion

            #region 3>生成试卷题号Profile文件

            // The SN setting must supply all three bunches. Each becomes a pattern with code and
            // suffix, and the sub-item and interaction patterns also carry their Reset value.
            PaperSettingSN paperSettingSN = qbdm_paper.Setting.SN;
            PaperSettingSNItemSNBunch qbdm_paperSettingSNItemSNBunch = paperSettingSN.ItemSNBunch;
            PaperSettingSNSubItemSNBunch qbdm_paperSettingSNSubItemSNBunch = paperSettingSN.SubItemSNBunch;
            PaperSettingSNInteractionSNBunch qbdm_paperSettingSNInteractionSNBunch = paperSettingSN.InteractionSNBunch;

            PaperSNPattern bizPaperSNPattern = new PaperSNPattern(new ItemSNPattern(qbdm_paperSettingSNItemSNBunch.Code, qbdm_paperSettingSNItemSNBunch.Suffix),
                new SubItemSNPattern(qbdm_paperSettingSNSubItemSNBunch.Code, qbdm_paperSettingSNSubItemSNBunch.Suffix, qbdm_paperSettingSNSubItemSNBunch.Reset),
                new InteractionSNPattern(qbdm_paperSettingSNInteractionSNBunch.Code, qbdm_paperSettingSNInteractionSNBunch.Suffix, qbdm_paperSettingSNInteractionSNBunch.Reset));
            PaperSN bizPaperSN = new PaperSN(bizPaperSNPattern);
            ProfileFacade.SavePaperSNToFile(packageInfo.GetPaperSNProfilePath(), bizPaperSN);
            #endregion

            #region 4>生成试卷资源文件(包含图片、音频、视频等)
            String packageResourceDirPath = packageInfo.GetResourcesDirPath();
            if(!Directory.Exists(packageResourceDirPath)) {
                Directory.CreateDirectory(packageResourceDirPath);
            }
            // The fixed images go in first. A paper resource with the same file name written after
            // them overwrites the fixed image.
            if(paperFixedResourceProvideService != null) {
                paperFixedResourceProvideService.GeneratePaperFixedResources(packageResourceDirPath);
            }

            // Maps each exchange resource SID to a resource family. The timeline step reads this
            // map to tag play resources, so it must be filled before timelines are built.
            Dictionary<string, ResourceFamily> qbdpResSidToBizResFamilyDic = new Dictionary<String, ResourceFamily>();
            if(!Directory.Exists(packageResourceDirPath)) {
                Directory.CreateDirectory(packageResourceDirPath);
            }
            foreach(PaperResource qbdm_resource in qbdm_paper.Resources) {
                // Files are named SID plus extension, and that is also the name the timeline
                // resources refer to.
                System.IO.File.WriteAllBytes(Path.Combine(packageResourceDirPath, qbdm_resource.SID + qbdm_resource.Extension), qbdm_resource.Data);

                // The family is picked by runtime type and then looked up by file extension within
                // that group. For example, a PaperPlayAudio with extension .mp3 is looked up among
                // AudioPlays.
                ResourceFamily resourceFamily = ResourceFamily.Default;
                if(qbdm_resource is PaperImage) {
                    resourceFamily = ResourceFamily.Images.GetByName(qbdm_resource.Extension);
                } else if(qbdm_resource is PaperPlayAudio) {
                    resourceFamily = ResourceFamily.AudioPlays.GetByName(qbdm_resource.Extension);
                } else if(qbdm_resource is PaperPlayVideo) {
                    resourceFamily = ResourceFamily.VideoPlays.GetByName(qbdm_resource.Extension);
                }
                // Add throws on a duplicate resource SID. Resource types outside the three checked
                // here keep ResourceFamily.Default.
                qbdpResSidToBizResFamilyDic.Add(qbdm_resource.SID, resourceFamily);
            }
            // Item resources are gathered from every item and named SID plus extension, like paper
            // resources.
            foreach(ItemResource itemResource in qbbz_paper.ItemPool.GetAllItems().SelectMany(x => x.Resources)) {
                // Swf item resources are not written at all.
                if(itemResource.Type.EnumValue == ItemResourceType.Swf) {
                    continue;
                }
                // Image resources go into the shared resources folder. Every other kind goes into
                // the item's own folder.
                var itemResourcePath = itemResource.Type.EnumValue == ItemResourceType.Image ? packageResourceDirPath : packageInfo.GetItemDirPath(itemResource.ItemSID);
                // Item images share the paper resources folder and are written last, so an item
                // image whose name matches a fixed image or paper resource replaces that file.
                System.IO.File.WriteAllBytes(Path.Combine(itemResourcePath, itemResource.SID + itemResource.Extension), itemResource.Data);
            }
            #endregion

            #region 5>生成页面及其模板
            PaperPage paperPage = new PaperPage();

            // Section order for sorting comes from the setting's structure list, the same list the
            // struct was built from.
            List<String> sectionSIDs = qbdm_paper.Setting.Structure.Section.Select(x => x.SID).ToList();
            List<Page> pages = qbdm_paper.Pages.ToList();
            // Pages are ordered first by where their section sits in the structure, then by Seq
            // within a section. The timeline and timing loops below take a 1-based page number as
            // an index into this order, so both depend on this sort.
            pages.Sort(delegate (Page p1, Page p2) {
                // IndexOf gives -1 for a page whose section is not listed, so such pages sort
                // before every listed section. For example, with sections [S1,S2], pages (S2,1),
                // (S1,2) and (S1,1) sort to (S1,1), (S1,2), (S2,1).
                int seqComp = sectionSIDs.IndexOf(p1.SectionSID).CompareTo(sectionSIDs.IndexOf(p2.SectionSID));
                return seqComp != 0 ? seqComp : p1.Seq.CompareTo(p2.Seq);
            });
            foreach(Page qbdm_page in pages) {
                // A new delegate is built for each page and passed to GetXslTemplate, which can
                // ask for a lead body by its Seq.
                Func<int, String> readXhtmlLeads = delegate (int leadSeq) {
                    // SingleOrDefault throws if two leads share a Seq. A missing lead gives an
                    // empty body.
                    Lead qbdm_lead = qbdm_paper.Leads.SingleOrDefault(x => x.Seq == leadSeq);
                    return qbdm_lead == null ? String.Empty : qbdm_lead.Body;
                };
                Func<String[]> getItemSIDs = () => {
                    return qbbz_paper.ItemPool.GetAllItems().Select(x => x.SID).ToArray();
                };

                #region 1)生成页面模板
                // AutoGenSN from the SN setting is passed to the template builder together with
                // the lead reader.
                String pageTemplate = qbdm_page.GetXslTemplate(readXhtmlLeads, qbdm_paper.Setting.SN.AutoGenSN);
                #endregion

                #region 2)生成页面
                // The business page takes the page SID and its Seq as a string, and holds the
                // generated XSL template.
                XsltPage bizPage = new XsltPage(qbdm_page.SID, qbdm_page.Seq.ToString(), pageTemplate);
                #endregion

                #region 3)将页面添加到PaperPage
                paperPage.AddPage(bizPage);
                #endregion

                #region 4) 创建页面备份文件夹并写入文件
                // Each page also gets its own folder named by page SID, holding a copy of its
                // template.
                String pageBackupPath = Path.Combine(packageInfo.GetPagesDirPath(), bizPage.SID);
                if(!Directory.Exists(pageBackupPath)) {
                    Directory.CreateDirectory(pageBackupPath);
                }
                String pageTemplateFileBackupPath = Path.Combine(pageBackupPath, "PageTemplate.xsl");
                FileHelper.WriteText(pageTemplateFileBackupPath, System.Text.Encoding.UTF8, pageTemplate);
                #endregion
            }

            // All pages go into a single page profile, in the sorted order.
            ProfileFacade.SavePaperPageToFile(packageInfo.GetPaperPageProfilePath(), paperPage);
            #endregion

            #region 6>生成分区与页面关系Profile文件
            List<SectionPageMapping> sectionPageMappings = new List<SectionPageMapping>();
            // Mappings follow the struct's section order, then page Seq within each section.
            foreach(SectionStruct qbbz_sectionStruct in bizPaperStruct.GetAllSectionStructs()) {
                // The SID match ignores case. Pages whose section is not in the struct get no
                // mapping.
                IEnumerable<Page> sectionPages = pages.Where(x => string.Compare(x.SectionSID, qbbz_sectionStruct.GetSID(), true) == 0).OrderBy(x => x.Seq);
                foreach(Page sectionPage in sectionPages) {
                    // The mapping keeps the page's own SectionSID casing, not the struct's,
                    // because the match above ignores case.
                    SectionPageMapping sectionPageMapping = new SectionPageMapping(new SectionStructIdentifierRefer(sectionPage.SectionSID), new PageIdentifierRefer(sectionPage.SID));
                    sectionPageMappings.Add(sectionPageMapping);
                }
            }
            SectionPageRelation sectionPageRelation = new SectionPageRelation();
            sectionPageRelation.InitMappings(sectionPageMappings);
            PaperRelation paperRelation = new PaperRelation(sectionPageRelation);
            ProfileFacade.SavePaperRelationToFile(packageInfo.GetPaperRelationProfilePath(), paperRelation);
            #endregion

            #region 7>生成时间线Profile文件
            PaperTimeline paperTimeline = new PaperTimeline();
            foreach(TimingLine qbdm_timingLine in qbdm_paper.TimingLines) {
                if(qbdm_timingLine == null) {
                    continue;
                }

                Timeline timeline = null;
                if(qbdm_timingLine is CustomTimingLine) {
                    CustomTimingLine customTimingLine = qbdm_timingLine as CustomTimingLine;
                    // The page range is inclusive and 1-based: StartPageSeq 2 with EndPageSeq 4
                    // picks pages[1] to pages[3]. The loop stops once the range goes past the
                    // sorted page count. A line with no page in range gets no timeline and is
                    // dropped.
                    for(int pageSeq = customTimingLine.StartPageSeq; pageSeq <= customTimingLine.EndPageSeq; pageSeq++) {
                        if(pages.Count < pageSeq) {
                            break;
                        }
                        if(timeline == null) {
                            timeline = new Timeline(qbdm_timingLine.SID.ToString(), customTimingLine.Name);
                        }
                        timeline.AddPage(new PageIdentifierRefer(pages[pageSeq - 1].SID));
                    }
                } else if(qbdm_timingLine is PagePrivateTimingLine) {
                    PagePrivateTimingLine pagePrivateTimingLine = qbdm_timingLine as PagePrivateTimingLine;
                    // A private line whose page is not among the paper's pages is dropped.
                    Page privatePage = pages.SingleOrDefault(x => x.SID == pagePrivateTimingLine.PageSID);
                    if(privatePage != null) {
                        // A private timeline has no name and holds only its one page.
                        timeline = new Timeline(qbdm_timingLine.SID);
                        timeline.AddPage(new PageIdentifierRefer(privatePage.SID));
                    }
                }

                if(timeline != null) {
                    foreach(PaperPlayResource playResource in qbdm_timingLine.PlayResources) {
                        // Each play resource becomes a play action with a newly made SID, used as
                        // both its SID and its name. The action starts at time zero and is delayed
                        // by DelaySeconds, with the following time value left empty. For example,
                        // DelaySeconds 5 gives a 5-second delay.
                        String executeSID = SIDObject.NewSID();
                        // Play resources are looked up by SID in the map filled while the paper
                        // resources were written. The key must exist there, or the indexer throws.
                        SimpleTimelineResource timelineResource = new SimpleTimelineResource(playResource.SID.ToString(), playResource.SID + playResource.Extension, qbdpResSidToBizResFamilyDic[playResource.SID], new TimeValue((float)playResource.DelaySeconds, TimeValueUnit.Second), TimeValue.Empty, TimelineResourceActionMode.Play);
                        AbsoluteTimelineExecute timelineExecute = new AbsoluteTimelineExecute(executeSID, executeSID, TimeValue.Zero, timelineResource, timeline);
                        timeline.TimelineExecutes.Add(timelineExecute);
                    }
                    // Only timelines that received at least one page reach the profile.
                    paperTimeline.Timelines.Add(timeline);
                }
            }
            ProfileFacade.SavePaperTimelineToFile(packageInfo.GetPaperTimelineProfilePath(), paperTimeline);
            #endregion

            #region 8>生成计时Profile文件
            PaperTiming paperTiming = new PaperTiming();
            // Bundles are processed by ascending Seq, so the timing profile lists them in that
            // order.
            foreach(TimingBundle qbdm_timingBundle in qbdm_paper.TimingBundles.OrderBy(x => x.Seq)) {
                // Each bundle gets a newly made SID. A missing MinDuration or MaxDuration becomes
                // TimeValue.Empty instead of zero.
                TelleRio.Biz.Model.Paper.Timing.Bundle.TimingBundle bizTimingBundle = new TelleRio.Biz.Model.Paper.Timing.Bundle.TimingBundle(TelleRio.Biz.Model.Paper.Timing.Bundle.TimingBundle.MakeSID(), qbdm_timingBundle.Name, TimeValue.Empty,
                    !qbdm_timingBundle.MinDuration.HasValue ? TimeValue.Empty : TimeValue.FromStandard((float)qbdm_timingBundle.MinDuration.Value),
                    !qbdm_timingBundle.MaxDuration.HasValue ? TimeValue.Empty : TimeValue.FromStandard((float)qbdm_timingBundle.MaxDuration.Value));
                // This uses the same inclusive, 1-based indexing into the sorted page list as the
                // custom timing lines. Any pages past the end of the list are skipped.
                for(int pageSeq = qbdm_timingBundle.StartPageSeq; pageSeq <= qbdm_timingBundle.EndPageSeq; pageSeq++) {
                    if(pages.Count < pageSeq) {
                        break;
                    }
                    bizTimingBundle.AddPage(new PageIdentifierRefer(pages[pageSeq - 1].SID));
                }
                // A bundle whose whole range lies past the page count is still added, just with no
                // pages.
                paperTiming.AddTimingBundle(bizTimingBundle);
            }
            ProfileFacade.SavePaperTimingToFile(packageInfo.GetPaperTimingProfilePath(), paperTiming);
            #endregion

            #region 9>生成评分Profile文件
            PaperMark paperMark = new PaperMark();
            foreach(TelleRio.Biz.Model.Item.Item item in qbbz_paper.ItemPool.GetAllItems()) {
                // Each item's marks come from the repository and are wrapped in a collection that
                // can sort them.
                ItemMarkCollection itemMarks = new ItemMarkCollection(itemRepository.FindItemMarkBySID(item));
                // Marks are sorted by item order before their standards are appended, so the
                // standard order follows that sort.
                itemMarks.SortWithItemSeq();

                TelleRio.Biz.Model.Mark.ItemMark bizItemMark = new TelleRio.Biz.Model.Mark.ItemMark(item.SID.ToString());
                foreach(ItemMark qbbz_itemMark in itemMarks) {
                    // Marks with blank XML are skipped. A mark with no SubItemSID holds a list of
                    // standards for the whole item. A mark with a SubItemSID holds exactly one
                    // standard.
                    if(string.IsNullOrWhiteSpace(qbbz_itemMark.MarkXml)) {
                        continue;
                    }
                    if(string.IsNullOrEmpty(qbbz_itemMark.SubItemSID)) {
                        bizItemMark.MarkStandards.AddRange(ProfileFacade.LoadMarkStandardListFromString(qbbz_itemMark.MarkXml));
                    } else {
                        MarkStandardBase markStandard = ProfileFacade.LoadMarkStandardFromString(qbbz_itemMark.MarkXml);
                        bizItemMark.MarkStandards.Add(markStandard);
                    }
                }
                // Every item gets an ItemMark entry, even when all of its marks had blank XML.
                paperMark.ItemMarks.Add(bizItemMark);
            }
            ProfileFacade.SavePaperMarkToFile(packageInfo.GetPaperMarkProfilePath(), paperMark);
            #endregion

            #region 10>生成题型Profile文件
            ICBTQBItemFamilyDAO cbtQBItemFamilyDAO = cbtQBDAOFactory_src.GetCBTQBItemFamilyDAO();
            // Every item family stored under divVal is written, whether or not the paper uses it.
            Dictionary<string, CBT_QB_ITEM_FAMILY> itemFamilyDic = cbtQBItemFamilyDAO.LoadItemFamilys(divVal);
            PaperItem paperItem = new PaperItem();
            foreach(CBT_QB_ITEM_FAMILY cbt_qb_itemFamily in itemFamilyDic.Values) {
                ItemFamily itemFamily = new ItemFamily();
                itemFamily.Code = cbt_qb_itemFamily.CODE;
                itemFamily.Name = cbt_qb_itemFamily.NAME;
                itemFamily.TemplateShell = cbt_qb_itemFamily.TEMPLATE_SHELL;
                itemFamily.ViewCount = cbt_qb_itemFamily.VIEW_COUNT;

                // Regist is given one family for each source row.
                paperItem.ItemFamilies.Regist(itemFamily);
            }
            ProfileFacade.SavePaperItemToFile(packageInfo.GetPaperItemProfilePath(), paperItem);
            #endregion
            #endregion

            #region 五.生成页面展现配置
            // The display view path is computed even when no provider is given, and in that case
            // nothing is written there.
            String displayViewDirPath = packageInfo.GetDisplayViewsDirPath();
            if(paperDisplayViewProvideService != null) {
                DisplayViewSettingBase displayViewSetting = paperDisplayViewProvideService.GeneratePaperDisplayViewFiles(displayViewDirPath);
                // The display view profile is written only when a provider is given and it returns
                // a setting.
                if(displayViewSetting != null) {
                    PaperItemDisplayView paperItemDisplayView = new PaperItemDisplayView();
                    // Only item families "01" and "02" are mapped to the Xslt view.
                    paperItemDisplayView.ItemDisplayViewMappings.Regist(new ItemDisplayViewMapping(new ItemFamily { Code = "01", Name = string.Empty }, ItemDisplayViewFamily.Xslt));
                    paperItemDisplayView.ItemDisplayViewMappings.Regist(new ItemDisplayViewMapping(new ItemFamily { Code = "02", Name = string.Empty }, ItemDisplayViewFamily.Xslt));

                    PaperPageDisplayView paperPageDisplayView = new PaperPageDisplayView();
                    // Xslt pages map to the Xslt page view, which matches the XsltPage objects
                    // built in the page step.
                    paperPageDisplayView.PageDisplayViewMappings.Regist(new PageDisplayViewMapping(TelleRio.Biz.Model.Paper.Page.PageFamily.Xslt, PageDisplayViewFamily.Xslt));

                    PaperDisplayView bizPaperDisplayView = new PaperDisplayView(displayViewSetting, paperItemDisplayView, paperPageDisplayView);
                    ProfileFacade.SavePaperDisplayViewToFile(packageInfo.GetPaperDisplayViewProfilePath(), bizPaperDisplayView);
                }
            }
            #endregion

            #region 六.生成试卷系统级参数设置
            TelleRio.Biz.Model.Paper.Setting.PaperSetting bizPaperSetting = new TelleRio.Biz.Model.Paper.Setting.PaperSetting();
            // The page resource base address is fixed for every package.
            bizPaperSetting.PaperEnvironmentVariable.PageResourceBaseAddress = "/UploadImages/";
            ProfileFacade.SavePaperSettingToFile(packageInfo.GetPaperSettingProfilePath(), bizPaperSetting);
            #endregion

            #region 七.生成试卷解析模型Attachments-Libraries路径(考试时再生成)
            // The Libraries folder is created empty.
            var path = Path.Combine(packageDirPath, "Libraries");
            Directory.CreateDirectory(path);
            #endregion

            // Compression runs last, so the zip holds every file written above. This method leaves
            // the package folder in place afterwards.
            if(option_compressPackage) {
                #region 压缩试卷包
                // The zip sits beside the package directory and is named by paper SID. Any old zip
                // with that name is removed first.
                String zipFilePath = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(packageDirPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)), string.Format("{0}.zip", qbdm_paper.SID));
                if(System.IO.File.Exists(zipFilePath)) {
                    System.IO.File.Delete(zipFilePath);
                }
                FSPackaging fsPackaging = new FSPackaging();
                // The paper's Decryptkey is passed to the packager.
                fsPackaging.CompressPackage(packageDirPath, zipFilePath, null, qbdm_paper.Decryptkey);
                #endregion
            }
            #endregion
        }

        public void ConvertPaperPackageByPaperSIDFromV2ToV1(String divVal, String paperSID, String filePath_packageV2_src, string dirPath_dest, bool option_generateDirName_paperSID = true, bool option_compressPackage = true, PaperFixedResourceProvideService paperFixedResourceProvideService = null, PaperDisplayViewProvideService paperDisplayViewProvideService = null) {
            // Builds a SQLite-backed factory from the package file path, then runs the shared
            // conversion.
            ICBTQBDAOFactory dataSource_packageV2_src = new EntLibSQLiteCBTQBDAOFactory(NSQLiteDatabase.FormatConnectionString(filePath_packageV2_src, null));
            DoGeneratePaperPackageByPaperSIDFromV2ToV1(divVal, paperSID, dataSource_packageV2_src, dirPath_dest, option_generateDirName_paperSID, option_compressPackage, paperFixedResourceProvideService, paperDisplayViewProvideService);
        }

        /// <summary>
        /// Runs the same conversion on a factory the caller already holds. This method neither
        /// creates nor disposes it.
        /// </summary>
        public void ConvertPaperPackageByPaperSIDFromV2ToV1(String divVal, String paperSID, ICBTQBDAOFactory dataSource_packageV2_src, string dirPath_dest, bool option_generateDirName_paperSID = true, bool option_compressPackage = true, PaperFixedResourceProvideService paperFixedResourceProvideService = null, PaperDisplayViewProvideService paperDisplayViewProvideService = null) {
            DoGeneratePaperPackageByPaperSIDFromV2ToV1(divVal, paperSID, dataSource_packageV2_src, dirPath_dest, option_generateDirName_paperSID, option_compressPackage, paperFixedResourceProvideService, paperDisplayViewProvideService);
        }
        #endregion

        #region 嵌套类
        /// <summary>
        /// Copies the display scripts, the stylesheet and any extra resource files into a display
        /// view folder, and returns an HTML setting that links the same scripts and stylesheet.
        /// </summary>
        public class PaperDisplayViewProvideService {
            #region 局部变量
            /// <summary>
            /// Folder from which the listed script files are read.
            /// </summary>
            private string paperScriptFileDir_default;

            /// <summary>
            /// Folder from which the listed stylesheet is read.
            /// </summary>
            private string paperCssFileDir_default;

            /// <summary>
            /// Folder whose top-level files are copied or unpacked into the display view folder.
            /// When it is null, that step is skipped.
            /// </summary>
            private string paperResourceFileDir_default;
            #endregion

            #region 构造函数
            /// <summary>
            /// With this constructor all directories are null. Path.Combine then throws when script
            /// files are read.
            /// </summary>
            public PaperDisplayViewProvideService() {
                this.paperScriptFileDir_default = null;

                this.paperCssFileDir_default = null;

                this.paperResourceFileDir_default = null;
            }

            /// <summary>
            /// All three directories must be non-empty. The argument passed to
            /// ArgumentNullException is the value itself, not the parameter name.
            /// </summary>
            public PaperDisplayViewProvideService(String paperScriptFileDir_default, String paperCssFileDir_default, String paperResourceFileDir_default) {
                if(String.IsNullOrEmpty(paperScriptFileDir_default)) {
                    throw new ArgumentNullException(paperScriptFileDir_default);
                }
                if(String.IsNullOrEmpty(paperCssFileDir_default)) {
                    throw new ArgumentNullException(paperCssFileDir_default);
                }
                if(String.IsNullOrEmpty(paperResourceFileDir_default)) {
                    throw new ArgumentNullException(paperResourceFileDir_default);
                }

                this.paperScriptFileDir_default = paperScriptFileDir_default;
                this.paperCssFileDir_default = paperCssFileDir_default;
                this.paperResourceFileDir_default = paperResourceFileDir_default;
            }
            #endregion

            #region 方法
            /// <summary>
            /// Files are read into memory first and then written, after which the returned setting
            /// links the same names. The extra resource files are copied last.
            /// </summary>
            public DisplayViewSettingBase GeneratePaperDisplayViewFiles(String displayViewDirPath) {
                if(!Directory.Exists(displayViewDirPath)) {
                    Directory.CreateDirectory(displayViewDirPath);
                }

                // Keyed by bare file name. A name listed twice, in either list, makes Add throw.
                Dictionary<String, Byte[]> paperDisplayViewFiles = new Dictionary<string, byte[]>();
                String paperScriptFileDir = paperScriptFileDir_default;
                String paperCssFileDir = paperCssFileDir_default;

                // Files are read into memory before any of them is written. A missing source file
                // throws before the output folder receives anything.
                Action<string> writeScriptFileds = fn => paperDisplayViewFiles.Add(fn, System.IO.File.ReadAllBytes(Path.Combine(paperScriptFileDir, fn)));
                Action<string> writeCSSFileds = fn => paperDisplayViewFiles.Add(fn, System.IO.File.ReadAllBytes(Path.Combine(paperCssFileDir, fn)));

                // The same list is used both to copy files and to register script links, so a name
                // added here must exist in the script directory.
                String scriptStr = @"jquery-1.8.2.js,jquery-1.8.2.min.js,jquery.autosize.js,TestQuestion.js,QuestImage.js";
                List<String> scrpitList = scriptStr.Split(new char[] { ',' }).ToList();
                String cssStr = @"ItemStyleSheetForTest.css";
                List<String> cssList = cssStr.Split(new char[] { ',' }).ToList();

                // Scripts are read before the stylesheet, and both go into the same map, so a
                // script and a stylesheet with the same name collide.
                scrpitList.ForEach(writeScriptFileds);
                cssList.ForEach(writeCSSFileds);

                if(paperDisplayViewFiles != null && paperDisplayViewFiles.Count() > 0) {
                    foreach(KeyValuePair<string, Byte[]> paperDisplayViewFile in paperDisplayViewFiles) {
                        // Each file is written under its bare name in the display view folder.
                        System.IO.File.WriteAllBytes(Path.Combine(displayViewDirPath, paperDisplayViewFile.Key), paperDisplayViewFile.Value);
                    }
                }

                HtmlDisplayViewSetting displayViewSetting = new HtmlDisplayViewSetting();
                // The defaults are cleared so that only the files listed here are linked.
                displayViewSetting.ScriptLinkResources.Clear();
                displayViewSetting.CSSLinkResources.Clear();

                // Links use the bare file names, the same names the files were just written under.
                Action<string> writeDisplayScript = script => displayViewSetting.ScriptLinkResources.Add(new HtmlDisplayViewLinkResource(script));
                Action<string> writeDisplayCSS = css => displayViewSetting.CSSLinkResources.Add(new HtmlDisplayViewLinkResource(css));

                scrpitList.ForEach(writeDisplayScript);
                cssList.ForEach(writeDisplayCSS);

                // Only the top level of the resource folder is read, and subfolders are not
                // walked.
                if(paperResourceFileDir_default != null) {
                    DirectoryInfo d = new DirectoryInfo(paperResourceFileDir_default);
                    FileInfo[] fs = d.GetFiles();
                    foreach(FileInfo file in fs) {
                        // Zip archives are unpacked into the display view folder. Every other file
                        // is copied as it is.
                        if(file.Extension == ".zip") {
                            string rarPath = file.FullName;
                            string unZipPath = displayViewDirPath;
                            FSPackaging fsPackaging = new FSPackaging();
                            // Unpacked files go straight into the display view folder, next to the
                            // copied scripts and stylesheet.
                            fsPackaging.UnCompressPackage(rarPath, unZipPath, null);
                        } else
                            FileHelper.CopyFile(file.FullName, Path.Combine(displayViewDirPath, file.Name));
                    }
                }

                return displayViewSetting;
            }
            #endregion
        }

        /// <summary>
        /// Copies a fixed list of image files from one source folder into the package's resources
        /// folder.
        /// </summary>
        public class PaperFixedResourceProvideService {
            #region 局部变量
            /// <summary>
            /// Source folder for the fixed images, checked to be non-empty at construction.
            /// </summary>
            private String paperImagesFileDir_default;
            #endregion

            #region 构造函数
            /// <summary>
            /// The images directory must be non-empty.
            /// </summary>
            public PaperFixedResourceProvideService(String paperImagesFileDir_default) {
                if(String.IsNullOrEmpty(paperImagesFileDir_default)) {
                    throw new ArgumentNullException(paperImagesFileDir_default);
                }

                this.paperImagesFileDir_default = paperImagesFileDir_default;
            }
            #endregion

            #region 方法
            public void GeneratePaperFixedResources(String packageResourceDirPath) {
                // All images are read into memory first, so a missing image throws before any file
                // is written.
                Dictionary<String, Byte[]> paperFixedResFiles = new Dictionary<string, byte[]>();
                {
                    String paperImagesFileDir = paperImagesFileDir_default;

                    // Add throws if a name appears twice in the list.
                    Action<string> writeImagesFileds = fn => paperFixedResFiles.Add(fn, System.IO.File.ReadAllBytes(Path.Combine(paperImagesFileDir, fn)));

                    // Every listed image must exist in the images directory, or ReadAllBytes
                    // throws.
                    String strArg1 = @"selectbtn.png,help.png,sn_answer.png,sn_answer_mark.png,sn_answer_mark_over.png,sn_answer_over.png,sn_big_answer.png,sn_big_answer_mark.png,sn_big_answer_mark_over.png,sn_big_answer_over.png,sn_big_mark.png,sn_big_mark_over.png,sn_big_normal.png,sn_big_over.png,sn_mark.png,sn_mark_over.png,sn_normal.png,sn_over.png,checkbox.png,radiobox.png";
                    List<String> imagesList = strArg1.Split(new char[] { ',' }).ToList();

                    imagesList.ForEach(writeImagesFileds);

                    if(paperFixedResFiles != null && paperFixedResFiles.Count() > 0) {
                        foreach(KeyValuePair<string, Byte[]> paperFixedResFile in paperFixedResFiles) {
                            // Files keep their listed names, and WriteAllBytes replaces an
                            // existing file with the same name.
                            System.IO.File.WriteAllBytes(Path.Combine(packageResourceDirPath, paperFixedResFile.Key), paperFixedResFile.Value);
                        }
                    }
                }
            }
            #endregion
        }
        #endregion
    }
}
