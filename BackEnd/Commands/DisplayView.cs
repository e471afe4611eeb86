/*
 * Commands of 015 WELSAVIO CBT Resource with 033's business metadata, and of 020 DisplayView:
 * biz-resource prints an assessment code's metadata entry and its resources (instruction,
 * requirement, instruction image); package-item-view renders one item of a paper package folder
 * (Items/<item SID>/ItemTemplate.xsl over its Item.xml) through 020's XSLT item view; page-view loads
 * the paper of a paper package folder (008's TRPaper through 026's package directory), numbers it
 * and renders one page (Pages/<page SID>/PageTemplate.xsl) through 020's XSLT page view. Both take
 * the folder's full path (the views make URIs of it) and first decrypt the items' *_cryp files
 * beside them, as a package that generate-paper writes holds them only encrypted.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using TelleRio.Biz.Contract.Directory.Testing.Package.Extends.FileSystem;
using TelleRio.Biz.Contract.Directory.Testing.Package.Extends.FileSystem.Xslt;
using TelleRio.Biz.Contract.Directory.Testing.Package.MxGraph.Extends.FileSystem;
using TelleRio.Biz.Model.Paper.DisplayView;
using TelleRio.Biz.Model.Paper.Flag;
using TelleRio.Biz.Model.Paper.Page.Extends.Xslt;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.Biz.Profile;
using TelleRio.SubSystem.CBT.DisplayView.Html;
using TelleRio.SubSystem.CBT.DisplayView.Xslt.Page;
using TelleRio.SubSystem.CBT.DisplayView.Xslt.Resource;
using TelleRio.SubSystem.CBT.Model.DisplayView;
using TelleRio.SubSystem.CBT.Model.Paper.SN.Mapping;
using TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display.Notify;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Paper.SN;
using TelleRio.Support.Functions;
using TALVEVEX.WELSAVIO.CBT.Model.TestingRun;
using TALVEVEX.WELSAVIO.CBT.Resource;
using TelleRio.Biz.Model.Item;
using TelleRio.SubSystem.CBT.DisplayView.Xslt;
using TelleRio.SubSystem.CBT.DisplayView.Xslt.Item;
using TelleRio.SubSystem.CBT.DisplayView.Xslt.Transform;

namespace BackEnd
{
    internal static partial class Program
    {
        private static int BizResource(string[] args)
        {
            NCRETRAssessmentBizMetadata metadata = NCRETRBizMetadata.LoadFromXml(WELSAVIOEmbeddedResource.GetBizMetadataContent()).GetAssessmentBizMetadata(args[0]);
            Console.WriteLine(metadata == null ? "no metadata" : string.Format("metadata {0}: OptionNavTo={1} MarkOccasion={2}", metadata.Code, metadata.AssNavMetadata.OptionNavTo, metadata.AssSettingMetadata.MarkOccasion));
            Console.WriteLine(WELSAVIOEmbeddedResource.GetBizAssessmentInstruction(args[0]).Trim());
            Console.WriteLine(WELSAVIOEmbeddedResource.GetBizAssessmentRequirement(args[0]).Trim());
            using (Image image = WELSAVIOEmbeddedResource.GetBizAssessmentIR(args[0]))
                Console.WriteLine("IR_WELSAVIO_{0}.png {1}x{2}", args[0], image.Width, image.Height);
            return 0;
        }

        private static int PackageItemView(string[] args)
        {
            string dir = DecryptPackageItems(args[0]);
            XsltDisplayViewContext.Current.DisplayViewFileProvider = new PaperPackageDisplayViewFiles(dir);
            XsltDisplayViewContext.Current.XsltTransformEngine = SaxonTransformEngine.GetInstance();
            Console.WriteLine(new XsltItemDisplayView(new Item { SID = args[1] }).GetControl());
            return 0;
        }

        private static int PaperPageView(string[] args)
        {
            string dir = DecryptPackageItems(args[0]);
            TRPaper paper = TRPaper.LoadFromFSDirectory(dir);
            paper.PaperSNMapping = new PaperSNMapping(new STDSNMappingFactory().MakeSNMappings(paper));
            var info = new FSTestingPaperPackageDirectoryInfo(dir);
            var page = (XsltPage)paper.PaperPage.GetPageSet().GetPageBySID(args[1]);
            page.Template = new FSXsltTestingPagePackageDirectory(info.GetPageDirPath(args[1])).ReadTemplateFile();
            var resources = new PaperPackagePageResources(paper, info);
            XsltDisplayViewContext.Current.DisplayViewFileProvider = new PaperPackageDisplayViewFiles(dir);
            XsltDisplayViewContext.Current.DisplayViewLinkResourceProvider = resources;
            XsltDisplayViewContext.Current.DisplayViewReferenceResourceProvider = resources;
            XsltDisplayViewContext.Current.DefaultPageDisplayViewReplySerializer = new InvokeNotifyPageDisplayViewReplySerializer();
            XsltDisplayViewContext.Current.XsltTransformEngine = SaxonTransformEngine.GetInstance();
            var view = new XsltPageDisplayView { Page = page, ViewDataContext = new DisplayViewDataContext(new PageDisplayViewReply(new PageResponseEntryList(), new PageFlagEntryList()), paper) };
            string html = File.ReadAllText((string)view.GetControl());
            if (args.Length > 2) File.WriteAllText(args[2], html); else Console.WriteLine(html);
            return 0;
        }

        /// <summary>
        /// The full path of a paper package folder, after its items' encrypted files (written with the
        /// DES key and vector of App.config) are decrypted beside them by 002's ProfileFileHelper.
        /// </summary>
        private static string DecryptPackageItems(string folder)
        {
            string dir = Path.GetFullPath(folder);
            foreach (string itemDir in Directory.GetDirectories(Path.Combine(dir, "Items")))
                ProfileFileHelper.DecryptFilesByDirPathWithDES(itemDir);
            return dir;
        }

        /// <summary>
        /// A paper package's page resources: the paper's .js/.css link resources, and its Resources
        /// and MxGraph index with paths relative to DisplayViews, where the page is written.
        /// </summary>
        private class PaperPackagePageResources : IHtmlDisplayViewLinkResourceProvider, IXsltDisplayViewReferenceResourceProvider
        {
            private readonly TRPaper paper;
            private readonly FSTestingPaperPackageDirectoryInfo info;
            public PaperPackagePageResources(TRPaper paper, FSTestingPaperPackageDirectoryInfo info) { this.paper = paper; this.info = info; }
            public List<string> GetJsSources() { return paper.PaperDisplayView.DisplayViewSetting.GetLinkResourcesByFamily(".js").GetNames(); }
            public List<string> GetJsContents() { return new List<string>(); }
            public List<string> GetCssSources() { return paper.PaperDisplayView.DisplayViewSetting.GetLinkResourcesByFamily(".css").GetNames(); }
            public List<string> GetCssContents() { return new List<string>(); }
            public List<XsltDisplayViewReferenceResource> GetPageReferenceResources(string page) { return info.GetResourceNamePathMappings().Select(pair => new XsltDisplayViewReferenceResource(pair.Key, Relative(pair.Value))).ToList(); }
            public XsltDisplayViewReferenceResource GetPageMxGraphIndex(string page) { return new XsltDisplayViewReferenceResource("index.html", Relative(FSMxGraphDirectoryInfo.FromParentDirPath(info.GetDisplayViewsDirPath()).GetIndexPath())); }
            private string Relative(string path) { return PathHelper.GetRelativePath(info.GetDisplayViewsDirPath(), path).Replace("\\", "/"); }
        }

        /// <summary>
        /// The files of a paper package folder where the XSLT views look for them: Items/&lt;SID&gt;
        /// and Pages/&lt;SID&gt; (a page's include file reaches the items as ../../Items), output in
        /// DisplayViews.
        /// </summary>
        private class PaperPackageDisplayViewFiles : IXsltDisplayViewFileProvider
        {
            private readonly string dir;
            public PaperPackageDisplayViewFiles(string dir) { this.dir = dir; }
            public string GetItemTemplateFileDirPath(string itemSID) { return Path.Combine(dir, "Items", itemSID); }
            public string GetItemDataFileDirPath(string itemSID) { return Path.Combine(dir, "Items", itemSID); }
            public string GetPageTemplateFileDirPath(string pageSID) { return Path.Combine(dir, "Pages", pageSID); }
            public string GetPageTemplateIncludeFileDirPath(string pageSID) { return Path.Combine(dir, "Pages", pageSID); }
            public string GetPageDataFileDirPath(string pageSID) { return Path.Combine(dir, "Pages", pageSID); }
            public string GetTempDisplayViewFilePath(string name) { return Path.Combine(Directory.CreateDirectory(Path.Combine(dir, "DisplayViews")).FullName, XsltDisplayViewContext.FormatDisplayViewFileName(name)); }
            public string GetTempAttrValDisplayViewFilePath(string name) { return Path.Combine(Directory.CreateDirectory(Path.Combine(dir, "DisplayViews")).FullName, XsltDisplayViewContext.FormatAttrValDisplayViewFileName(name)); }
        }
    }
}
