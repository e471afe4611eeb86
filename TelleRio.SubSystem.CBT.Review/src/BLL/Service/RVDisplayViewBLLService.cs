/*
 * Supplies the review display-view pipeline with page data, file paths, referenced resources and
 * script and style links, working out every answer from the static candidate, testing, assessment,
 * paper, package and directory contexts rather than from instance fields. GetDisplayView is the
 * entry point. It finds the requested page in the running assessment's paper, gathers that page's
 * final responses and flags through GetPageDisplayViewReply, and hands the page, that data and the
 * service itself to the XSLT page factory. The factory can then call back into the other interface
 * methods here for directories, resources, links and display families. Apart from GetJsSources and
 * GetCssSources, which first check for a running paper, these callbacks read the contexts
 * directly, so the contexts must already name the running paper, apply-assessment and data
 * package.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

using TelleRio.Infrastructure.DataType;
using TelleRio.Support.Packaging;
using TelleRio.Support.Functions;
using TelleRio.Support.OS;
using TelleRio.Biz.Model.Item;
using TelleRio.Biz.Model.Item.Set;
using TelleRio.Biz.Model.Paper;
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Paper.Flag;
using TelleRio.Biz.Model.Paper.DisplayView;
using TelleRio.Biz.Model.Paper.Page.Block;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.Biz.Model.Assessment;
using TelleRio.Biz.Contract.Directory.Testing.Package;
using TelleRio.Biz.Contract.Directory.Testing.Package.MxGraph.Extends.FileSystem;
using TelleRio.SubSystem.CBT.DisplayView.Html;
using TelleRio.SubSystem.CBT.DisplayView.Xslt;
using TelleRio.SubSystem.CBT.TestingRun.Candidate;
using TelleRio.SubSystem.CBT.TestingRun.Testing;
using TelleRio.SubSystem.CBT.TestingRun.Directory;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Package;
using TelleRio.SubSystem.CBT.Model.DisplayView;
using TelleRio.SubSystem.CBT.Model.DisplayView.Source;
using TelleRio.SubSystem.CBT.Model.DisplayView.Composite;
using TelleRio.SubSystem.CBT.Model.DisplayView.Page;
using TelleRio.SubSystem.CBT.DisplayView.Reply;
using TelleRio.SubSystem.CBT.DisplayView.Xslt.Page;
using TelleRio.SubSystem.CBT.DisplayView.Xslt.Resource;
using TelleRio.SubSystem.CBT.DisplayView.Xslt.Composite;
using TelleRio.SubSystem.CBT.Review.BLL;

namespace TelleRio.SubSystem.CBT.Review.BLL.Service
{
    /// <summary>
    /// Holds no state of its own: the empty constructor is enough, and each call reads the current
    /// contexts afresh.
    /// </summary>
    public class RVDisplayViewBLLService : IDisplayViewDataAccess, IXsltDisplayViewReferenceResourceProvider, IXsltDisplayViewFileProvider, IHtmlDisplayViewLinkResourceProvider, IItemDisplayViewMapper, IPageDisplayViewMapper, IPageDisplayViewDataSource, IPageDisplayViewReplyProvider
    {
        public RVDisplayViewBLLService() { }

        #region protected DAO of APP || ofApplyAssessPaper

        /// <summary>
        /// Response and flag services come from the RVBLL accessors, and GetPageDisplayViewReply
        /// uses them to read the current apply-assessment paper's saved replies.
        /// </summary>
        protected RVAAPPageResponseBLLService GetAAPPageResponseBLLService()
        {
            return RVBLL.GetRVAAPPageResponseBLLService();
        }
        protected RVAAPPageFlagBLLService GetAAPPageFlagBLLService()
        {
            return RVBLL.GetRVAAPPageFlagBLLService();
        }
        #endregion

        #region protected Service

        /// <summary>
        /// Returns the digest identifier formatter obtained from
        /// IdentifierFormatterDigest.GetInstance.
        /// </summary>
        protected IIdentifierFormatter GetIdentifierFormatter()
        {
            return IdentifierFormatterDigest.GetInstance();
        }

        #endregion

        #region protected Method of PackageDirectory

        /// <summary>
        /// The context getters below read the selecting candidate and testing plus the running
        /// assessment, apply-assessment and paper, so their answers change as those contexts change
        /// between calls.
        /// </summary>
        protected string GetContextAccountSID()
        {
            return TRCandidateContext.GetValidSelectingCandidateSID();
        }
        protected string GetContextTestingSID()
        {
            return TRTestingContext.GetValidSelectingTesting().SID;
        }
        protected string GetContextAssessmentSID()
        {
            return TRAssessmentContext.GetValidRunningAssessment().GetSID();
        }
        protected string GetContextApplyAssessmentSID()
        {
            return TRAssessmentContext.GetValidRunningApplyAssessmentSID();
        }
        protected string GetContextPaperSID()
        {
            return TRPaperContext.GetValidRunningPaper().GetSID();
        }
        protected TRPaper GetContextPaper()
        {
            return TRPaperContext.GetValidRunningPaper();
        }
        protected string GetContextAAPSID()
        {
            return TRPaperContext.GetValidRunningApplyAssessmentPaperSID();
        }
        /// <summary>
        /// Reads TRPackageContext.Current directly, unlike the GetValid* getters above.
        /// </summary>
        protected string GetContextDataPackageName()
        {
            return TRPackageContext.Current.DataPackageName;
        }
        /// <summary>
        /// Walks CBT directory, then testing client directory, then this candidate's directory by
        /// account SID, then the package directory keyed by apply-assessment SID and data package
        /// name.
        /// </summary>
        protected ITestingPackageDirectory GetCurrentTestingPackageDirectory()
        {
            string accountSID = GetContextAccountSID();
            string applyAssessmentSID = GetContextApplyAssessmentSID();
            string dataPackageName = GetContextDataPackageName();
            return TRDirectoryContext.GetValidCurrentCBTDirectory().GetTestingClientDirectory().GetTestingClientCandidateDirectory(accountSID).GetTestingPackageDirectory(applyAssessmentSID, dataPackageName);
        }

        #endregion

        #region delegate

        /// <summary>
        /// GetDisplayView combines these two singletons: the factory builds the page view and the
        /// provider is passed to it.
        /// </summary>
        protected IPageDisplayViewFactory GetPageDisplayViewFactory()
        {
            return XsltPageDisplayViewFactory.GetInstance();
        }
        protected IDisplayViewProvider GetDisplayViewProvider()
        {
            return XsltDisplayViewProvider.GetInstance();
        }
        #endregion

        #region protected DataAccess

        /// <summary>
        /// Looks up paperSID among the papers of the currently running assessment.
        /// </summary>
        protected TRPaper FindTestingPaper(string assessmentSID, string paperSID)
        {
            return TRAssessmentContext.GetValidRunningAssessment().Papers.GetBySID(paperSID);
        }
        #endregion


        #region Method of IDisplayViewDataAccess

        /// <summary>
        /// Returns a new empty list whatever the paper or blocks, so no lead content comes from
        /// this service.
        /// </summary>
        public List<Content> FindLeadsByBlocks(PaperBase paper, PageLeadBlockCollection pageLeadBlocks)
        {
            return new List<Content>();
        }

        /// <summary>
        /// Like FindItemsByPaper below, answers every request with a fresh empty ItemList.
        /// </summary>
        public ItemList FindItemsByBlocks(PaperBase paper, PageItemBlockCollection pageItemBlocks)
        {
            return new ItemList();
        }

        public ItemList FindItemsByPaper(PaperBase paper)
        {
            return new ItemList();
        }

        public IDisplayView GetDisplayView(DisplayViewDataRequest displayRequest)
        {
            TRPaper paper = FindTestingPaper(displayRequest.Assessment.GetSID(), displayRequest.Paper.GetSID());
            // The page is resolved inside the paper's own page set by the request's page SID; the
            // assert only checks this in debug builds.
            PageBase contextPage = paper.PaperPage.GetPageSet().GetPageBySID(displayRequest.Page.SID);
            Debug.Assert(contextPage != null);

            // Testing SID comes from context, while assessment, paper and page SIDs come from the
            // request.
            PageDisplayViewReply pageDisplayViewReply = GetPageDisplayViewReply(GetContextTestingSID(), displayRequest.Assessment.GetSID(), displayRequest.Paper.GetSID(), displayRequest.Page.GetSID());
            DisplayViewDataContext displayViewDataContext = new DisplayViewDataContext(pageDisplayViewReply, paper);
            // Passing this lets the factory use the service's file, resource, link and mapper
            // callbacks while rendering.
            return GetPageDisplayViewFactory().MakeFromPage(contextPage, displayViewDataContext, this, GetDisplayViewProvider());
        }

        #endregion

        #region Method of IXsltDisplayViewReferenceResourceProvider

        /// <summary>
        /// The page argument is not used: resources are the same for every page of the context
        /// paper.
        /// </summary>
        public List<XsltDisplayViewReferenceResource> GetPageReferenceResources(string page)
        {
            string assessmentSID = GetContextAssessmentSID();
            string paperSID = GetContextPaperSID();
            TestingPackageDirectoryInfoBase packageDirectoryInfo = GetCurrentTestingPackageDirectory().GetDirectoryInfo();

            Debug.Assert(assessmentSID != null);
            Debug.Assert(paperSID != null);
            Debug.Assert(packageDirectoryInfo != null);

            TestingPaperPackageDirectoryInfoBase paperPackageDirectoryInfo = packageDirectoryInfo.GetAssessmentPaperDirInfo(assessmentSID, paperSID);
            //1.0.A.X.编译的临时目录
            string tmsDirPath = packageDirectoryInfo.GetAssessmentPaperDirInfo(assessmentSID, paperSID).GetDisplayViewsDirPath();
            List<XsltDisplayViewReferenceResource> resources = new List<XsltDisplayViewReferenceResource>();
            // Each mapping pairs a resource name with a file path inside the paper package.
            foreach (KeyValuePair<string, string> pair in paperPackageDirectoryInfo.GetResourceNamePathMappings())
            {
                // Paths are made relative to the paper's display-views directory, where the
                // generated views are written, so references resolve from there.
                string relativePath = PathHelper.GetRelativePath(tmsDirPath, pair.Value);
                // Backslashes become forward slashes for use in web-style references; for example
                // a relative path of ..\res\a.png is stored as ../res/a.png.
                relativePath = relativePath.Replace("\\", "/");
                resources.Add(new XsltDisplayViewReferenceResource(pair.Key, relativePath));
            }

            return resources;
        }

        /// <summary>
        /// Unlike GetPageReferenceResources, this uses the package-level temporary display-views
        /// directory, not the paper's own.
        /// </summary>
        public XsltDisplayViewReferenceResource GetPageMxGraphIndex(string page)
        {
            string assessmentSID = GetContextAssessmentSID();
            string paperSID = GetContextPaperSID();
            TestingPackageDirectoryInfoBase directoryInfo = GetCurrentTestingPackageDirectory().GetDirectoryInfo();

            Debug.Assert(assessmentSID != null);
            Debug.Assert(paperSID != null);
            Debug.Assert(directoryInfo != null);

            TestingPaperPackageDirectoryInfoBase paperDirectoryInfo = directoryInfo.GetAssessmentPaperDirInfo(assessmentSID, paperSID);
            //1.0.A.X.编译的临时目录
            string tmsDirPath = directoryInfo.GetTempDisplayViewsDirPath();
            // The MxGraph directory is located under the temporary views directory, and its index
            // path is made relative to that same directory and published as index.html.
            MxGraphDirectoryInfoBase mxGraphDirinfo = FSMxGraphDirectoryInfo.FromParentDirPath(tmsDirPath);
            string relativePath = PathHelper.GetRelativePath(tmsDirPath, mxGraphDirinfo.GetIndexPath());
            return new XsltDisplayViewReferenceResource("index.html", relativePath);
        }
        #endregion

        #region Method of IXsltDisplayViewFileProvider

        /// <summary>
        /// 得到项目模板文件所在目录路径
        /// </summary>
        /// <param name="itemSID">项目编号</param>
        /// <returns></returns>
        public string GetItemTemplateFileDirPath(string itemSID)
        {
            // Template and data directories for an item are the same directory: both methods call
            // FindItemDirPathByItemSID.
            string assessmentSID = GetContextAssessmentSID();
            string paperSID = GetContextPaperSID();
            TestingPackageDirectoryQuery query = new TestingPackageDirectoryQuery(GetCurrentTestingPackageDirectory());
            return query.FindItemDirPathByItemSID(assessmentSID, paperSID, itemSID);
        }

        public string GetItemDataFileDirPath(string itemSID)
        {
            string assessmentSID = GetContextAssessmentSID();
            string paperSID = GetContextPaperSID();
            TestingPackageDirectoryQuery query = new TestingPackageDirectoryQuery(GetCurrentTestingPackageDirectory());
            return query.FindItemDirPathByItemSID(assessmentSID, paperSID, itemSID);
        }

        /// <summary>
        /// All three page-directory methods return the page's directory found by
        /// FindPageDirPathByPageSID.
        /// </summary>
        public string GetPageTemplateFileDirPath(string pageSID)
        {
            string assessmentSID = GetContextAssessmentSID();
            string paperSID = GetContextPaperSID();
            TestingPackageDirectoryQuery query = new TestingPackageDirectoryQuery(GetCurrentTestingPackageDirectory());
            return query.FindPageDirPathByPageSID(assessmentSID, paperSID, pageSID);
        }

        public string GetPageTemplateIncludeFileDirPath(string pageSID)
        {
            string assessmentSID = GetContextAssessmentSID();
            string paperSID = GetContextPaperSID();
            TestingPackageDirectoryQuery query = new TestingPackageDirectoryQuery(GetCurrentTestingPackageDirectory());
            return query.FindPageDirPathByPageSID(assessmentSID, paperSID, pageSID);
        }

        public string GetPageDataFileDirPath(string pageSID)
        {
            string assessmentSID = GetContextAssessmentSID();
            string paperSID = GetContextPaperSID();
            TestingPackageDirectoryQuery query = new TestingPackageDirectoryQuery(GetCurrentTestingPackageDirectory());
            return query.FindPageDirPathByPageSID(assessmentSID, paperSID, pageSID);
        }

        /// <summary>
        /// Joins the paper's display-views directory with the name produced by
        /// FormatDisplayViewFileName.
        /// </summary>
        public string GetTempDisplayViewFilePath(string displayViewName)
        {
            string assessmentSID = GetContextAssessmentSID();
            string paperSID = GetContextPaperSID();
            TestingPackageDirectoryQuery query = new TestingPackageDirectoryQuery(GetCurrentTestingPackageDirectory());
            string displayViewsDirPath = query.FindDisplayViewsDirPath(assessmentSID, paperSID);
            return Path.Combine(displayViewsDirPath, XsltDisplayViewContext.FormatDisplayViewFileName(displayViewName));
        }

        /// <summary>
        /// Same directory as GetTempDisplayViewFilePath, but the file name comes from
        /// FormatAttrValDisplayViewFileName, so the two views get separate files.
        /// </summary>
        public string GetTempAttrValDisplayViewFilePath(string displayViewName)
        {
            string assessmentSID = GetContextAssessmentSID();
            string paperSID = GetContextPaperSID();
            TestingPackageDirectoryQuery query = new TestingPackageDirectoryQuery(GetCurrentTestingPackageDirectory());
            string displayViewsDirPath = query.FindDisplayViewsDirPath(assessmentSID, paperSID);
            return Path.Combine(displayViewsDirPath, XsltDisplayViewContext.FormatAttrValDisplayViewFileName(displayViewName));
        }
        #endregion

        #region Method of IHtmlDisplayViewLinkResourceProvider

        /// <summary>
        /// Returns the names of the paper's link resources in the .js family; with no running paper
        /// an empty list is returned instead of failing.
        /// </summary>
        public List<string> GetJsSources()
        {
            if (!TRPaperContext.Running.ExistsPaper()) //非运行试卷有可能只是Review内容检查
            {
                return new List<string>();
            }

            return GetContextPaper().PaperDisplayView.DisplayViewSetting.GetLinkResourcesByFamily(".js").GetNames();
        }
        /// <summary>
        /// Inline script and style contents are never supplied; both content methods return empty
        /// lists.
        /// </summary>
        public List<string> GetJsContents()
        {
            return new List<string>();
        }
        /// <summary>
        /// Mirrors GetJsSources for the .css family, including the empty result when no paper is
        /// running.
        /// </summary>
        public List<string> GetCssSources()
        {
            if (!TRPaperContext.Running.ExistsPaper()) //非运行试卷有可能只是Review内容检查
            {
                return new List<string>();
            }

            return GetContextPaper().PaperDisplayView.DisplayViewSetting.GetLinkResourcesByFamily(".css").GetNames();
        }
        public List<string> GetCssContents()
        {
            return new List<string>();
        }
        #endregion

        #region Method of IItemDisplayViewMapper

        /// <summary>
        /// 返回项目类别的显示类别
        /// </summary>
        public IEnumerable<ItemDisplayViewFamily> LookupItemDisplayViewFamiliesByItemFamily(ItemFamily itemFamily)
        {
            // Both item lookups delegate to the running paper's item display-view settings;
            // viewSeq selects one display family for the item family.
            TRPaper paper = GetContextPaper();
            Debug.Assert(paper != null);

            return paper.PaperDisplayView.ItemDisplayView.LookupItemDisplayViewFamiliesByItemFamily(itemFamily);
        }

        /// <summary>
        /// 返回目标编号的项目类别的显示类别
        /// </summary>
        public ItemDisplayViewFamily LookupItemDisplayViewFamilyByItemFamily(ItemFamily itemFamily, int viewSeq)
        {
            TRPaper paper = GetContextPaper();
            Debug.Assert(paper != null);

            return paper.PaperDisplayView.ItemDisplayView.LookupItemDisplayViewFamilyByItemFamily(itemFamily, viewSeq);
        }
        #endregion

        #region Method of IPageDisplayViewMapper

        /// <summary>
        /// 返回试卷页面类别的显示类别
        /// </summary>
        public PageDisplayViewFamily LookupPageDisplayViewFamilyByPageFamily(PageFamily pageFamily)
        {
            // Delegates to the running paper's page display-view settings.
            TRPaper paper = GetContextPaper();
            Debug.Assert(paper != null);

            return paper.PaperDisplayView.PageDisplayView.LookupPageDisplayViewFamilyByPageFamily(pageFamily);
        }

        #endregion

        #region Method of IPageDisplayViewDataSource


        /// <summary>
        /// Only pageSID is used; the testing, assessment and paper arguments are ignored, and the
        /// apply-assessment paper SID comes from context.
        /// </summary>
        public PageDisplayViewReply GetPageDisplayViewReply(string testingSID, string assessmentSID, string paperSID, string pageSID)
        {
            //1.页面应答&标记
            string AAPSID = GetContextAAPSID();
            // Reads only the final saved response for this page.
            PageResponse pageResponse = GetAAPPageResponseBLLService().GetFinalPageResponse(AAPSID, pageSID);
            // A page never answered yields an empty entry list, so the reply never carries null
            // responses.
            IPageResponseEntryCollection responses = pageResponse != null ? pageResponse.Entries : new PageResponseEntryList();
            // Flags are requested for a one-element identifier list holding just this page.
            PageFlagEntryList flags = GetAAPPageFlagBLLService().GetPageFlagEntriesByPages(AAPSID, new IdentifierList(new string[] { pageSID }));
            return new PageDisplayViewReply(responses, flags);
        }
        #endregion
    }
}
