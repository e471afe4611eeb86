/*
 * Represents a paper for a testing run: it holds the paper's identity, its item pool and the paper
 * data (structure, pages, timing, timeline, relations, numbering, marks, item references, display
 * view and UI section sheet). Static routines build, copy, load, save and extract such papers.
 * Loading reads PaperItem from a package directory first, because its item families feed both the
 * XSLT item factory and the display view. The loaded TransferPaper is then converted into a
 * TRPaper, and the other parts are attached to it. Copying from a template round-trips most parts
 * through ProfileFacade string serialization, and extraction applies the same copy to an extracted
 * item pool. Instance members expose this data through the base paper overrides and answer item
 * lookups from the ItemPool.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TelleRio.Biz.Contract.Directory.Testing.Package;
using TelleRio.Biz.Contract.Directory.Testing.Package.Extends.FileSystem;
using static TelleRio.Biz.DataField.UsingState;
using TelleRio.Biz.Model.Common;
using TelleRio.Biz.Model.Item;
using TelleRio.Biz.Model.Item.Set;
using TelleRio.Biz.Model.Item.Source;
using TelleRio.Biz.Model.Item.Spec;
using TelleRio.Biz.Model.Paper;
using TelleRio.Biz.Model.Paper.DisplayView;
using TelleRio.Biz.Model.Paper.Item;
using TelleRio.Biz.Model.Paper.Mark;
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Paper.Relation;
using TelleRio.Biz.Model.Paper.SectionSheet.UI;
using TelleRio.Biz.Model.Paper.SN;
using TelleRio.Biz.Model.Paper.Struct;
using TelleRio.Biz.Model.Paper.Timeline;
using TelleRio.Biz.Model.Paper.Timing;
using TelleRio.Biz.Profile;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.Model.Paper;
using TelleRio.SubSystem.CBT.Model.Paper.Item.Xslt;
using TelleRio.SubSystem.CBT.Model.Paper.SN.Mapping;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Paper.DataPackage;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Extract;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Lookup;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Exceptions;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper
{
    /// <summary>
    /// 测试运行试卷对象。
    /// </summary>
    public class TRPaper : CBTPaperBase, IItemRepository, IItemSource
    {
        #region 构造函数。

        /// <summary>
        /// 初始化试卷的新实例。
        /// </summary>
        /// <param name="sid">试卷标识符。</param>
        /// <param name="name">名称。</param>
        /// <param name="createTime">创建时间。</param>
        public TRPaper(string sid, string name, DateTime createTime)
        {
            // Minimal constructor for papers built in memory. Code, AttrVals, DataName and
            // EffectiveTimeRange stay at their defaults, so ExistsEffectiveTimeRange returns false
            // until SetEffectiveTimeRange is called. The paper starts in the Using state, with its
            // data content NotUsing and a new pool.
            SID = sid;
            Name = name;
            CreateTime = createTime;
            UsingState = UsingStateValue.Using;
            DataContentUsingState = UsingStateValue.NotUsing;
            ItemPool = new ItemPool();
        }

        /// <summary>
        /// 初始化 试卷 的新实例。
        /// </summary>
        /// <param name="sid">试卷标识符。</param>
        /// <param name="name">名称。</param>
        /// <param name="createTime">创建时间。</param>
        /// <param name="itemPool">题目池。</param>
        public TRPaper(string sid, string name, DateTime createTime, ItemPool itemPool)
        {
            // Same defaults as the three-argument constructor, but the caller's pool is stored as
            // given, without Copy(). CopyFromTemplate relies on this to attach either the
            // template's pool or an extracted one.
            SID = sid;
            Name = name;
            CreateTime = createTime;
            UsingState = UsingStateValue.Using;
            DataContentUsingState = UsingStateValue.NotUsing;
            ItemPool = itemPool;
        }

        /// <summary>
        /// 初始化 试卷 的新实例。
        /// </summary>
        /// <param name="sid">试卷标识符。</param>
        /// <param name="name">名称。</param>
        /// <param name="code">代码。</param>
        /// <param name="createTime">创建时间。</param>
        /// <param name="usingState">使用状态Flag。</param>
        /// <param name="attrVals"> 属性串。</param>
        /// <param name="effectiveBeginTime">生效开始时间。</param>
        /// <param name="effectiveEndTime">生效结束时间。</param>
        /// <param name="dataName"> 数据名称。</param>
        /// <param name="dataContentUsingState"> 数据内容 使用状态Flag。</param>
        public TRPaper(string sid, string name, string code, DateTime createTime, UsingStateValue usingState,
                       string attrVals, DateTime effectiveBeginTime, DateTime effectiveEndTime, string dataName,
                       UsingStateValue dataContentUsingState)
        {
            // Full constructor for papers with all stored fields. The two times become a new
            // DateTimeRange, so ExistsEffectiveTimeRange is true. The item pool starts new and can
            // be replaced later, for example by InitItemPool.
            SID = sid;
            Name = name;
            Code = code;
            CreateTime = createTime;
            UsingState = usingState;
            AttrVals = attrVals;
            EffectiveTimeRange = new DateTimeRange(effectiveBeginTime, effectiveEndTime);
            DataName = dataName;
            DataContentUsingState = dataContentUsingState;
            ItemPool = new ItemPool();
        }

        #endregion //构造函数。

        #region 创建过程方法。

        /// <summary>
        /// 创建创建时间。
        /// </summary>
        /// <returns>时间。</returns>
        public static DateTime MakeCreateTime()
        {
            // Uses local time from DateTime.Now. ConvertFromTransferPaper and CopyFromTemplate
            // take the new paper's CreateTime from here.
            return DateTime.Now;
        }

        /// <summary>
        /// 初始化试卷的题目池。
        /// </summary>
        /// <param name="paper">试卷。</param>
        /// <param name="transferPaper">待传输的通用试卷。</param>
        public static void InitItemPool(TRPaper paper, TransferPaper transferPaper)
        {
            // The asserts act only in debug builds, so in release a null argument reaches the next
            // line and throws there. The paper's pool is replaced by the result of Copy(), not by
            // the transfer paper's own pool instance.
            System.Diagnostics.Debug.Assert(paper != null);
            System.Diagnostics.Debug.Assert(transferPaper != null);
            paper.ItemPool = transferPaper.ItemPool.Copy();
        }

        #region 转换过程方法。

        /// <summary>
        /// 将test试卷对象转换为传输试卷。
        /// </summary>
        /// <param name="paper">试卷。</param>
        /// <returns>通用传输试卷。</returns>
        public static TransferPaper ConvertToTransferPaper(TRPaper paper)
        {
            // Only SID, Name, Code, the effective begin and end times and a Copy() of the pool go
            // into the transfer paper. Structure, page, timing and the other parts are written
            // separately by SaveToDirectory. The begin and end times come from the base-class
            // getters rather than from EffectiveTimeRange directly.
            TransferPaper transferPaper =
                new TransferPaper(paper.SID, paper.Name, paper.Code, paper.GetEffectiveBeginTime(),
                                  paper.GetEffectiveEndTime()) { ItemPool = paper.ItemPool.Copy() };
            return transferPaper;
        }

        /// <summary>
        /// 将运行试卷对象从通用传输试卷。
        /// </summary>
        /// <param name="transferPaper">通用传输试卷。</param>
        public static TRPaper ConvertFromTransferPaper(TransferPaper transferPaper)
        {
            // 对于运行试卷是未持久化状态，所以 应当由客户端确定创建时间。
            DateTime createTime = MakeCreateTime();
            // The transfer paper supplies SID, Name and the item pool. Code and the effective time
            // range are not taken over, so the result's EffectiveTimeRange is null. The
            // initializer replaces the pool made by the constructor with Copy() of the transfer
            // pool.
            TRPaper trPaper = new TRPaper(transferPaper.SID, transferPaper.Name, createTime) {
                ItemPool = transferPaper.ItemPool.Copy()
            };
            return trPaper;
        }

        #endregion //转换过程方法。

        /// <summary>
        /// 使用任务的模板试卷构造新实例。
        /// </summary>
        /// <param name="paper_src">源试卷。</param>
        /// <returns>试卷。</returns>
        public static TRPaper CopyFromTemplate(TRPaper paper_src)
        {
            // Passes the template's ItemPool itself, not Copy() of it, so the result and the
            // template hold the same pool. ApplyPaperExtractResult takes this path when there is
            // no extraction result.
            return CopyFromTemplate(paper_src, paper_src.ItemPool);
        }

        /// <summary>
        /// 使用任务的模板试卷构造新实例。
        /// </summary>
        /// <param name="paper_src">源试卷。</param>
        /// <param name="itemPool">题目池。</param>
        /// <returns>试卷。</returns>
        public static TRPaper CopyFromTemplate(TRPaper paper_src, ItemPool itemPool)
        {
            // The new paper keeps the template's SID and Name but gets a fresh CreateTime and the
            // given pool. Code, AttrVals and the effective range are not copied.
            DateTime createTime = MakeCreateTime();
            TRPaper paper = new TRPaper(paper_src.SID, paper_src.Name, createTime, itemPool);
            // Each part below is written to a string by ProfileFacade and read back into the new
            // paper. PaperStruct is read against paper.ItemPool, so its item references resolve in
            // the new pool, which matters when that pool holds only extracted items.
            paper.PaperStruct =
                ProfileFacade.LoadPaperStructFromString(ProfileFacade.SavePaperStructToString(paper_src.PaperStruct),
                                                        paper.ItemPool);

            paper.PaperPage =
                ProfileFacade.LoadPaperPageFromString(ProfileFacade.SavePaperPageToString(paper_src.PaperPage));

            paper.PaperTiming =
                ProfileFacade.LoadPaperTimingFromString(ProfileFacade.SavePaperTimingToString(paper_src.PaperTiming));

            paper.PaperTimeline =
                ProfileFacade.LoadPaperTimelineFromString(
                    ProfileFacade.SavePaperTimelineToString(paper_src.PaperTimeline));

            paper.PaperRelation =
                ProfileFacade.LoadPaperRelationFromString(
                    ProfileFacade.SavePaperRelationToString(paper_src.PaperRelation));

            paper.PaperSN =
                ProfileFacade.LoadPaperSNFromString(ProfileFacade.SavePaperSNToString(paper_src.PaperSN));

            // PaperMark is the one part assigned straight from the template instead of being
            // round-tripped through a string.
            paper.PaperMark = paper_src.PaperMark;

            // PaperItem has to be rebuilt before the display view, whose loader takes
            // paper.PaperItem.ItemFamilies. Swapping these steps would read PaperItem while it is
            // still null on the new paper.
            paper.PaperItem =
                ProfileFacade.LoadPaperItemFromString(ProfileFacade.SavePaperItemToString(paper_src.PaperItem));

            paper.PaperDisplayView =
                ProfileFacade.LoadPaperDisplayViewFromString(
                    ProfileFacade.SavePaperDisplayViewToString(paper_src.PaperDisplayView), paper.PaperItem.ItemFamilies,
                    PageFamily.Familys);

			// The UI section sheet is optional. When the template has none, the copy's sheet stays
			// null instead of being passed to the serializer.
			if (paper_src.PaperUISectionSheet != null)
			{
				paper.PaperUISectionSheet =
					ProfileFacade.LoadPaperUISectionSheetFromString(
						ProfileFacade.SavePaperUISectionSheetToString(paper_src.PaperUISectionSheet));
			}

            return paper;
        }

        #region 从目录加载试卷。

        /// <summary>
        /// 从文件系统目录载入实例。
        /// </summary>
        /// <param name="dirPath">文件系统目录路径。</param>
        /// <returns>试卷。</returns>
        public static TRPaper LoadFromFSDirectory(string dirPath)
        {
            // The directory must already exist. A missing path fails here with
            // DirectoryNotFoundException, before any package directory object is built.
            if (System.IO.Directory.Exists(dirPath) == false)
            {
                throw new DirectoryNotFoundException(dirPath);
            }
            ITestingPaperPackageDirectory paperPackageDirectory = new FSTestingPaperPackageDirectory(dirPath);
            return LoadFromDirectory(paperPackageDirectory);
        }

        /// <summary>
        /// 从科目目录中载入实例。
        /// </summary>
        /// <param name="trPaperSID">测试运行试卷标识符。</param>
        /// <param name="trPaperLookupPathCollection">测试运行试卷存储路径集合。</param>
        /// <returns>试卷。</returns>
        public static TRPaper LoadFromFSDirectory(string trPaperSID, ITRPaperLookupPathCollection trPaperLookupPathCollection)
        {
            // Searches the lookup directories from the collection for this paper SID. A null
            // result means no package was found, and it becomes CBTPaperDataNotFoundException.
            PaperDataPackageDirPath paperPackageDirPath =
                PaperDataPackageDirPath.Lookup(trPaperSID, trPaperLookupPathCollection.GetTestingRunPaperLookupDirPaths());
            if (paperPackageDirPath == null)
            {
                throw new CBTPaperDataNotFoundException(trPaperSID);
            }

            // The found path is recorded in the PaperDataPackageDirPathRegistry instance before
            // loading, so it stays registered even if reading the package then throws.
            PaperDataPackageDirPathRegistry.GetInstance().SavePaperPackageDirPath(paperPackageDirPath);

            ITestingPaperPackageDirectory paperPackageDirectory = new FSTestingPaperPackageDirectory(paperPackageDirPath.DirPath);
            // Unlike LoadFromDirectory, this builds the paper first and fills it in place. Name
            // stays empty and CreateTime stays DateTime.MinValue because InitDataFromDirectory
            // sets neither. SID comes from the argument, not from the package.
            TRPaper trPaper = new TRPaper(trPaperSID, string.Empty, DateTime.MinValue);
            InitDataFromDirectory(trPaper, paperPackageDirectory);
            return trPaper;
        }

        /// <summary>
        /// 从试卷包目录载入实例。
        /// </summary>
        /// <param name="paperPackageDirectory">测试运行试卷包目录。</param>
        /// <returns>试卷。</returns>
        public static TRPaper LoadFromDirectory(ITestingPaperPackageDirectory paperPackageDirectory)
        {
            // Load order matters: PaperItem is read first because its ItemFamilies drive both the
            // XSLT item factory used to read the paper's items and the display view loader.
            System.Diagnostics.Debug.Assert(paperPackageDirectory != null);

            PaperItem paperItem = paperPackageDirectory.LoadPaperItem();
            XsltPaperItemFactory xsltPaperItemFactory = new XsltPaperItemFactory(paperItem.ItemFamilies, paperPackageDirectory, null);
            // LoadPaper builds the TransferPaper with items made by the factory.
            // ConvertFromTransferPaper then gives the paper its SID, Name, a new CreateTime and a
            // copy of the pool.
            TransferPaper transferPaper = paperPackageDirectory.LoadPaper(xsltPaperItemFactory);

            TRPaper paper = ConvertFromTransferPaper(transferPaper);
            // PaperStruct is loaded after the conversion because it takes paper.ItemPool, the pool
            // copied in the step above.
            paper.PaperStruct = paperPackageDirectory.LoadPaperStruct(paper.ItemPool);
            paper.PaperPage = paperPackageDirectory.LoadPaperPage();
            paper.PaperTiming = paperPackageDirectory.LoadPaperTiming();
            paper.PaperTimeline = paperPackageDirectory.LoadPaperTimeline();
            paper.PaperRelation = paperPackageDirectory.LoadPaperRelation();
            paper.PaperSN = paperPackageDirectory.LoadPaperSN();
            paper.PaperMark = paperPackageDirectory.LoadPaperMark();
            paper.PaperDisplayView = paperPackageDirectory.LoadPaperDisplayView(paperItem.ItemFamilies, PageFamily.Familys);
            paper.PaperItem = paperItem;

			// The UI section sheet is loaded without a null check, so whatever LoadUISectionSheet
			// returns, including null, is stored.
			paper.PaperUISectionSheet=paperPackageDirectory.LoadUISectionSheet();

            return paper;
        }

        /// <summary>
        /// 初始化试卷的数据，以备其他数据的加入。
        /// </summary>
        /// <param name="paper">试卷。</param>
        /// <param name="paperPackageDirectory">测试运行试卷包目录。</param>
        public static void InitDataFromDirectory(TRPaper paper, ITestingPaperPackageDirectory paperPackageDirectory)
        {
            // Follows the same sequence as LoadFromDirectory, but fills an existing paper.
            // InitItemPool copies the transfer pool onto it, and the transfer paper's SID and Name
            // are not applied, so the caller's values stay.
            PaperItem paperItem = paperPackageDirectory.LoadPaperItem();
            XsltPaperItemFactory xsltPaperItemFactory = new XsltPaperItemFactory(paperItem.ItemFamilies, paperPackageDirectory, null);
            TransferPaper transferPaper = paperPackageDirectory.LoadPaper(xsltPaperItemFactory);

            InitItemPool(paper, transferPaper);
            // Read against the pool set by InitItemPool, so this step must follow that call.
            paper.PaperStruct = paperPackageDirectory.LoadPaperStruct(paper.ItemPool);
            paper.PaperPage = paperPackageDirectory.LoadPaperPage();
            paper.PaperTiming = paperPackageDirectory.LoadPaperTiming();
            paper.PaperTimeline = paperPackageDirectory.LoadPaperTimeline();
            paper.PaperRelation = paperPackageDirectory.LoadPaperRelation();
            paper.PaperSN = paperPackageDirectory.LoadPaperSN();
            paper.PaperMark = paperPackageDirectory.LoadPaperMark();
            paper.PaperDisplayView = paperPackageDirectory.LoadPaperDisplayView(paperItem.ItemFamilies, PageFamily.Familys);
            paper.PaperItem = paperItem;

			paper.PaperUISectionSheet = paperPackageDirectory.LoadUISectionSheet();
        }

        #endregion //从目录加载试卷。

        #region 保存试卷到目录。

        /// <summary>
        /// 保存试卷到文件系统目录。
        /// </summary>
        /// <param name="paper">试卷。</param>
        /// <param name="dirPath">目录路径。</param>
        public static void SaveToFSDirectory(TRPaper paper, string dirPath)
        {
            // The target directory is not created here. A missing one raises
            // DirectoryNotFoundException before anything is written.
            if (System.IO.Directory.Exists(dirPath) == false)
            {
                throw new DirectoryNotFoundException(dirPath);
            }
            ITestingPaperPackageDirectory paperPackageDirectory = new FSTestingPaperPackageDirectory(dirPath);
            SaveToDirectory(paper, paperPackageDirectory);
        }

        /// <summary>
        /// 将试卷对象转换为试卷包目录对象。
        /// </summary>
        /// <param name="paper">试卷。</param>
        /// <param name="paperPackageDirectory">测试运行试卷包目录。</param>
        public static void SaveToDirectory(TRPaper paper, ITestingPaperPackageDirectory paperPackageDirectory)
        {
            System.Diagnostics.Debug.Assert(paper != null);
            System.Diagnostics.Debug.Assert(paperPackageDirectory != null);

            // Writes the header and pool as a TransferPaper, then each part in turn. A null part
            // is handed to its saver as it is. PaperSNMapping and Assessment are not among the
            // parts passed to the package directory.
            paperPackageDirectory.SavePaper(ConvertToTransferPaper(paper));
            paperPackageDirectory.SavePaperMark(paper.PaperMark);
            paperPackageDirectory.SavePaperPage(paper.PaperPage);
            paperPackageDirectory.SavePaperRelation(paper.PaperRelation);
            paperPackageDirectory.SavePaperSN(paper.PaperSN);
            paperPackageDirectory.SavePaperStruct(paper.PaperStruct);
            paperPackageDirectory.SavePaperTimeline(paper.PaperTimeline);
            paperPackageDirectory.SavePaperTiming(paper.PaperTiming);
            paperPackageDirectory.SavePaperItem(paper.PaperItem);
            paperPackageDirectory.SavePaperDisplayView(paper.PaperDisplayView);
            paperPackageDirectory.SaveUISectionSheet(paper.PaperUISectionSheet);
        }

        #endregion //保存试卷到目录。

        /// <summary>
        /// 应用试卷抽取结果。
        /// </summary>
        /// <param name="trPaper_template">试卷模板。</param>
        /// <param name="trPaperExtractResult">抽取结果。</param>
        /// <returns>试卷。</returns>
        public static TRPaper ApplyPaperExtractResult(TRPaper trPaper_template, TRPaperExtractResult trPaperExtractResult)
        {
            // A null extraction result leads to an unfiltered copy of the template that shares the
            // template's pool.
            System.Diagnostics.Debug.Assert(trPaper_template != null);

            if (trPaperExtractResult == null)
            {
                return CopyFromTemplate(trPaper_template);
            }

            // Otherwise the copy is built on the extracted pool, and RetainPartitionItemGroups
            // trims the copy's PaperStruct to the picked partition item groups. That PaperStruct
            // was rebuilt from a string, so the call does not act on the template's own structure
            // object.
            TRPaper trPaper = CopyFromTemplate(trPaper_template, trPaperExtractResult.GetItemPool());
            trPaper.PaperStruct.RetainPartitionItemGroups(trPaperExtractResult.PIGPickResult);
            return trPaper;
        }

        #region 试卷抽取。

        /// <summary>
        /// 试卷抽取。
        /// </summary>
        /// <param name="trPaper_template">试卷模板。</param>
        /// <param name="trPaperExtractor">试卷抽取器。</param>
        /// <param name="trPaperExtractResult">试卷抽取结果。</param>
        /// <returns>试卷。</returns>
        public static TRPaper ExtractPaper(TRPaper trPaper_template, TRPaperExtractor trPaperExtractor,
                                           out TRPaperExtractResult trPaperExtractResult)
        {
            System.Diagnostics.Debug.Assert(trPaper_template != null);
            System.Diagnostics.Debug.Assert(trPaperExtractor != null);

            // Extracting is called with a null argument. Here the pool is built from the result's
            // ItemSets, whereas ApplyPaperExtractResult calls GetItemPool. The result is also
            // handed back through the out parameter.
            trPaperExtractResult = trPaperExtractor.Extracting(null);
            ItemPool itemPool = new ItemPool(trPaperExtractResult.ItemSets);
            TRPaper trPaper = CopyFromTemplate(trPaper_template, itemPool);
            trPaper.PaperStruct.RetainPartitionItemGroups(trPaperExtractResult.PIGPickResult);

            return trPaper;
        }

        #endregion //试卷抽取。

        #endregion //创建过程方法。

        #region 公开属性。

        /// <summary>
        /// 试卷标识符。
        /// </summary>
        public string SID { get; set; }
        /// <summary>
        /// 创建时间。
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 名称。
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 代码。
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 属性串。
        /// </summary>
        public string AttrVals { get; set; }
        /// <summary>
        /// 使用状态Flag。
        /// </summary>
        public UsingStateValue UsingState { get; set; }
        /// <summary>
        /// 生效时间范围。
        /// </summary>
        public DateTimeRange EffectiveTimeRange { get; set; }

        /// <summary>
        /// 数据名称。
        /// </summary> 
        public string DataName { get; set; }
        /// <summary>
        /// 数据内容 使用状态Flag。
        /// </summary>
        public UsingStateValue DataContentUsingState { get; set; }

        /// <summary>
        /// 测试运行评估。
        /// </summary>
        public TRAssessment Assessment { get; set; }

        #region 进试卷的数据。

        /// <summary>
        /// 题目池。
        /// </summary>
        public ItemPool ItemPool { get; protected set; }
        /// <summary>
        /// 试卷结构。
        /// </summary>
        public PaperStruct PaperStruct { get; set; }
        /// <summary>
        /// 试卷页面规范。
        /// </summary>
        public PaperPage PaperPage { get; set; }
        /// <summary>
        /// 计时。
        /// </summary>
        public PaperTiming PaperTiming { get; set; }
        /// <summary>
        /// 时间轴。
        /// </summary>
        public PaperTimeline PaperTimeline { get; set; }
        /// <summary>
        /// 关系。
        /// </summary>
        public PaperRelation PaperRelation { get; set; }
        /// <summary>
        /// 序号规范。
        /// </summary>
        public PaperSN PaperSN { get; set; }
        /// <summary>
        /// 序号规范映射。
        /// </summary>
        public PaperSNMapping PaperSNMapping { get; set; }
        /// <summary>
        /// 标记。
        /// </summary>
        public PaperMark PaperMark { get; set; }
        /// <summary>
        /// 题目引用。
        /// </summary>
        public PaperItem PaperItem { get; set; }
        /// <summary>
        /// 显示视图。
        /// </summary>
        public PaperDisplayView PaperDisplayView { get; set; }

        /// <summary>
        /// UI章节目录表。
        /// </summary>
        public PaperUISectionSheet PaperUISectionSheet { get; set; }

        #endregion //进试卷的数据。

        #endregion //公开属性。

        #region 实现接口IPaper。

        /// <summary>
        /// 获取试卷标识符。
        /// </summary>
        /// <returns>试卷标识符。</returns>
        public override string GetSID()
        {
            return SID;
        }

        /// <summary>
        /// 获取名称。
        /// </summary>
        /// <returns>名称。</returns>
        public override string GetName()
        {
            return Name;
        }

        /// <summary>
        /// 获取代码。
        /// </summary>
        /// <returns>代码。</returns>
        public override string GetCode()
        {
            return Code;
        }

        /// <summary>
        /// 获取生效时间范围。
        /// </summary>
        /// <returns>生效时间范围。</returns>
        public override DateTimeRange GetEffectiveTimeRange()
        {
            return EffectiveTimeRange;
        }

        /// <summary>
        /// 获取题目集合。
        /// </summary>
        /// <returns>题目集合。</returns>
        public override IItemCollection GetItems()
        {
            // Each call asks the ItemPool for all of its items. FindItemBySIDs and the family
            // methods below enumerate this collection.
            return ItemPool.GetAllItems();
        }

        #endregion //实现接口IPaper。

        #region 实现试卷结构。

        /// <summary>
        /// 获取试卷结构。
        /// </summary>
        /// <returns>试卷结构。</returns>
        public override PaperStruct GetPaperStruct()
        {
            return PaperStruct;
        }

        #endregion //实现试卷结构。

        #region 实现试卷页面规范。

        /// <summary>
        /// 获取试卷页面规范。
        /// </summary>
        /// <returns>试卷页面规范。</returns>
        public override PaperPage GetPaperPage()
        {
            return PaperPage;
        }

        #endregion //实现试卷页面规范。

        #region 实现试卷关系。

        /// <summary>
        /// 获取试卷关系。
        /// </summary>
        /// <returns>试卷关系。</returns>
        public override PaperRelation GetPaperRelation()
        {
            return PaperRelation;
        }

        #endregion //实现试卷关系。

        #region 实现查询构件字典对象。

        /// <summary>
        /// 获取查询构件字典对象。
        /// </summary>
        /// <returns>查询构件字典对象。</returns>
        public override ICBTPaperElementQuery GetPaperElementQuery()
        {
            // Each call invokes TRElementDictionary.Make with this paper rather than returning a
            // stored object.
            return TRElementDictionary.Make(this);
        }

        #endregion //实现查询构件字典对象。

        #region 实现测试运行评估。

        /// <summary>
        /// 获取评估。
        /// </summary>
        /// <returns>评估。</returns>
        public TRAssessment GetAssessment()
        {
            return Assessment;
        }

        #endregion //实现测试运行评估。

        #region 内部帮助方法。

        /// <summary>
        /// 重设标识符。
        /// </summary>
        /// <param name="paperSID">试卷标识符。</param>
        public void ResetSID(string paperSID)
        {
            SID = paperSID;
        }

        /// <summary>
        /// 是否存在生效时间范围。
        /// </summary>
        /// <returns>true or false。</returns>
        public bool ExistsEffectiveTimeRange()
        {
            // A null range means no effective period was set. This is the case for papers from the
            // two shorter constructors and from ConvertFromTransferPaper, until
            // SetEffectiveTimeRange is called.
            return EffectiveTimeRange != null;
        }

        /// <summary>
        /// 设置生效时间范围。
        /// </summary>
        /// <param name="effectiveBeginTime">生效开始时间。</param>
        /// <param name="effectiveEndTime">生效结束时间。</param>
        public void SetEffectiveTimeRange(DateTime effectiveBeginTime, DateTime effectiveEndTime)
        {
            // Replaces any existing range with the one made by DateTimeRange.Make.
            EffectiveTimeRange = DateTimeRange.Make(effectiveBeginTime, effectiveEndTime);
        }

        #endregion //内部帮助方法。

        #region 实现IItemRepository接口

        /// <summary>
        /// 按题目规范查找题目列表。
        /// </summary>
        /// <param name="itemSpec">题目规范。</param>
        /// <returns>题目列表。</returns>
        public List<Item> FindItems(IItemSpec itemSpec)
        {
            return new List<Item>();
        }

        /// <summary>
        /// 按题目标识符查找题目。
        /// </summary>
        /// <param name="itemSID">题目标识符。</param>
        /// <returns>题目，若不存在返回 null。</returns>
        public Item FindItemBySID(string itemSID)
        {
            // Delegates to the pool. The documented result is null when no item has this SID.
            return ItemPool.GetItemBySID(itemSID);
        }

        /// <summary>
        /// 按标识符获取题目。
        /// </summary> 
        /// <param name="paperSID">试卷标识符。</param>
        /// <param name="itemSID">题目标识符。</param>
        /// <returns>题目，若不存在返回 null。</returns>
        public Item FindItemBySID(string paperSID, string itemSID)
        {
            // The paper SID must match through Identifier.EqualSID before the pool is searched.
            // For a different paper SID the result is null, even if the pool holds an item with
            // itemSID.
            if (Identifier.EqualSID(SID, paperSID))
            {
                return FindItemBySID(itemSID);
            }
            return null;
        }

        /// <summary>
        /// 按题目标识符列表查找题目列表。
        /// </summary>
        /// <param name="itemSIDs">题目标识符列表。</param>
        /// <returns>题目列表。</returns>
        public List<Item> FindItemBySIDs(IdentifierList itemSIDs)
        {
            // Scans every item once and keeps those whose SID is in itemSIDs, so the result
            // follows pool order, not list order. SIDs with no matching item are skipped, and a
            // SID repeated in itemSIDs adds nothing extra. Example: pool A, B, C with list C, A
            // gives A, C.
            List<Item> items = new List<Item>();
            foreach (Item item in GetItems().EnumItems())
            {
                if (itemSIDs.ContainsSID(item.SID))
                {
                    items.Add(item);
                }
            }
            return items;
        }

        /// <summary>
        /// 获取题目。
        /// </summary> 
        /// <param name="itemSID">题目标识符。</param>
        /// <returns>题目，如果不存在则返回null。</returns>
        public Item GetItemBySID(string itemSID)
        {
            // Same lookup as FindItemBySID(itemSID), without any paper SID check.
            return FindItemBySID(itemSID);
        }

        /// <summary>
        /// Copies the item's Mark entries into a new list, so adding or removing entries in the
        /// result leaves item.Mark unchanged.
        /// </summary>
        public IList<ItemMark> FindItemMarkBySID(Item item)
        {
            return new List<ItemMark>(item.Mark);
        }

        /// <summary>
        /// Collects distinct families by Code in first-seen order, keeping the first Family object
        /// met for each code. With items whose family codes are A, B, A, the result holds the
        /// families for A and B. The Exists check scans the growing list once per item.
        /// </summary>
        public IList<ItemFamily> GetAllItemFamilies()
        {
            List<ItemFamily> families = new List<ItemFamily>();
            foreach (Item item in GetItems().EnumItems())
            {
                if (!families.Exists(f => f.Code == item.Family.Code)) families.Add(item.Family);
            }
            return families;
        }

        /// <summary>
        /// Applies the same dedupe by Code as GetAllItemFamilies, across every sub-item of every
        /// item. A code shared by sub-items of different items appears once, as the first Family
        /// object met.
        /// </summary>
        public IList<SubItemFamily> GetAllSubItemFamilies()
        {
            List<SubItemFamily> families = new List<SubItemFamily>();
            foreach (Item item in GetItems().EnumItems())
            {
                foreach (SubItem subItem in item.SubItems)
                {
                    if (!families.Exists(f => f.Code == subItem.Family.Code)) families.Add(subItem.Family);
                }
            }
            return families;
        }

        #endregion
    }
}
