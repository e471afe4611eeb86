/*
 * Builds a one-section, one-item, one-page paper in memory, saves it to a fresh temp directory,
 * adds the item and page files by hand, reloads it and renders page P1 through the XSLT display
 * view, as the start program does. The class also serves as the file, link-resource and
 * reference-resource provider for XsltDisplayViewContext.Current, so every path the view asks for
 * resolves under the temp root, and script and style lists come back empty. The order matters:
 * save, then write the item and page files, then load, then build the SN mapping and the page
 * template, then register the context, then render. The named collection keeps tests that share
 * that context from running in parallel with each other, and Dispose removes the directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TelleRio.Biz.Contract.Directory.Testing.Package.Extends.FileSystem;
using TelleRio.Biz.Contract.Directory.Testing.Package.Extends.FileSystem.Xslt;
using TelleRio.Biz.Model.Item.Set;
using TelleRio.Biz.Model.Item.Utils;
using TelleRio.Biz.Model.Paper.DisplayView;
using TelleRio.Biz.Model.Paper.DisplayView.Html;
using TelleRio.Biz.Model.Paper.Flag;
using TelleRio.Biz.Model.Paper.Item;
using TelleRio.Biz.Model.Paper.Mark;
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Paper.Page.Extends.Xslt;
using TelleRio.Biz.Model.Paper.Page.Refer;
using TelleRio.Biz.Model.Paper.Partition.Extends;
using TelleRio.Biz.Model.Paper.Relation;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.Biz.Model.Paper.SectionSheet.UI;
using TelleRio.Biz.Model.Paper.SN;
using TelleRio.Biz.Model.Paper.Struct;
using TelleRio.Biz.Model.Paper.Struct.Item;
using TelleRio.Biz.Model.Paper.Struct.Section;
using TelleRio.Biz.Model.Paper.Struct.Section.Refer;
using TelleRio.Biz.Model.Paper.Timeline;
using TelleRio.Biz.Model.Paper.Timing;
using TelleRio.SubSystem.CBT.DisplayView.Html;
using TelleRio.SubSystem.CBT.DisplayView.Xslt;
using TelleRio.SubSystem.CBT.DisplayView.Xslt.Page;
using TelleRio.SubSystem.CBT.DisplayView.Xslt.Resource;
using TelleRio.SubSystem.CBT.DisplayView.Xslt.Transform;
using TelleRio.SubSystem.CBT.Model.DisplayView;
using TelleRio.SubSystem.CBT.Model.Paper.SN.Mapping;
using TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display.Notify;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Paper.SN;
using Xunit;
using Item = TelleRio.Biz.Model.Item.Item;

namespace TelleRio.SubSystem.CBT.DisplayView.Tests
{
    /// <summary>
    /// page-view: a paper package the test saves (section sec1 with item I1 on XSLT page P1) is
    /// loaded and its page rendered as the start program does it.
    /// </summary>
    [Collection("XsltDisplayViewContext")]
    public class PaperPageViewTests : IDisposable, IXsltDisplayViewFileProvider, IHtmlDisplayViewLinkResourceProvider, IXsltDisplayViewReferenceResourceProvider
    {
        /// <summary>
        /// Page template written to P1's folder: it includes Page.Include.xsl, takes the
        /// SN_Place_Table parameter into a data-sn attribute and emits one empty paragraph with id
        /// page-{SID} for the first Section/Item, which are exactly the two fragments the
        /// assertions look for.
        /// </summary>
        private const string PageTemplate = "<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'><xsl:include href='Page.Include.xsl'/><xsl:param name='SN_Place_Table'/>"
            + "<xsl:template match='/'><div data-sn='{$SN_Place_Table}'><xsl:apply-templates select='Section/Item[1]'/></div></xsl:template>"
            + "<xsl:template match='Section/Item'><p id='page-{@SID}'/></xsl:template></xsl:stylesheet>";
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own directory; the "N"
        /// format gives 32 hex digits with no hyphens.
        /// </summary>
        private readonly string root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ppv-" + Guid.NewGuid().ToString("N"))).FullName;

        /// <summary>
        /// Recursive delete takes the saved package and any rendered view files written under root
        /// with it.
        /// </summary>
        public void Dispose() { Directory.Delete(root, true); }

        [Fact]
        public void PageOfASavedPaperPackageIsRenderedWithItsItemsAndSNPlaces()
        {
            // Path helper for the package layout under root, used both to prepare the folders and
            // to place the item and page files.
            var info = new FSTestingPaperPackageDirectoryInfo(root);
            // Folders are created before saving so the save and the later file writes find them in
            // place; "Profiles" is built by hand, the rest come from the helper.
            foreach (string dir in new[] { Path.Combine(root, "Profiles"), info.GetResourcesDirPath(), info.GetDisplayViewsDirPath(), info.GetLibrariesDirPath(), info.GetPageDirPath("P1") })
                Directory.CreateDirectory(dir);
            TRPaper made = MakePaper();
            TRPaper.SaveToFSDirectory(made, root);
            // The item folder is filled by hand: Item.xml from serializing the pool's only item
            // (Single throws if the pool holds any other count) and ItemTemplate.xsl copied from
            // Templates in the test output folder.
            string itemDir = Directory.CreateDirectory(info.GetItemDirPath("I1")).FullName;
            File.WriteAllText(Path.Combine(itemDir, "Item.xml"), new ItemSerializer().Serialize(made.ItemPool.GetAllItems().Single()), System.Text.Encoding.UTF8);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates", "ItemTemplate.xsl"), Path.Combine(itemDir, "ItemTemplate.xsl"));
            File.WriteAllText(Path.Combine(info.GetPageDirPath("P1"), "PageTemplate.xsl"), PageTemplate, System.Text.Encoding.UTF8);

            // page-view: as the start program does it
            TRPaper paper = TRPaper.LoadFromFSDirectory(root);
            // The SN mapping is built from the loaded paper, not the one in memory; it supplies
            // the table the page template receives, and the expected "一." at the last assertion
            // follows from the item SN pattern set in MakePaper.
            paper.PaperSNMapping = new PaperSNMapping(new STDSNMappingFactory().MakeSNMappings(paper));
            // The cast throws InvalidCastException if P1 does not load back as an XsltPage.
            var page = (XsltPage)paper.PaperPage.GetPageSet().GetPageBySID("P1");
            // MakePaper creates P1 with a null template, so the template file written above is
            // read back and set on the page here, before rendering.
            page.Template = new FSXsltTestingPagePackageDirectory(info.GetPageDirPath("P1")).ReadTemplateFile();
            // The test registers itself for all three providers, so the renderer's path lookups go
            // to the methods at the end of the class.
            XsltDisplayViewContext.Current.DisplayViewFileProvider = this;
            XsltDisplayViewContext.Current.DisplayViewLinkResourceProvider = this;
            XsltDisplayViewContext.Current.DisplayViewReferenceResourceProvider = this;
            XsltDisplayViewContext.Current.DefaultPageDisplayViewReplySerializer = new InvokeNotifyPageDisplayViewReplySerializer();
            XsltDisplayViewContext.Current.XsltTransformEngine = SaxonTransformEngine.GetInstance();
            // The reply holds no responses and no flags, so the page renders with nothing answered
            // or flagged.
            var view = new XsltPageDisplayView { Page = page, ViewDataContext = new DisplayViewDataContext(new PageDisplayViewReply(new PageResponseEntryList(), new PageFlagEntryList()), paper) };
            // GetControl's result is cast to string and used as a file path; the rendered HTML is
            // read from that file.
            string html = File.ReadAllText((string)view.GetControl());

            Assert.Contains("<p id=\"page-I1\"></p>", html);
            // The expected text ends at a comma, so only the first entry of the SN table, keyed
            // "I1//", is pinned.
            Assert.Contains("data-sn=\"{'I1//':'一.',", html);
        }

        /// <summary>
        /// Builds the paper: pool with one static set holding item I1, a structure with section
        /// sec1 whose item struct "is1" shares its key with the partition group entry for that set,
        /// page P1 mapped to sec1, and SN patterns; the remaining parts are empty defaults.
        /// </summary>
        private static TRPaper MakePaper()
        {
            var pool = new ItemPool();
            var paperStruct = new PaperStruct("ps", "结构", pool);
            var set = new StaticItemSet("set1", "集", 0, 1);
            var item = new Item("01") { SID = "I1", Code = "I1" };
            // Each sub-item gets its parent's SID; if the new item has no sub-items the loop does
            // nothing.
            foreach (var subItem in item.SubItems) subItem.ItemSID = "I1";
            set.AddItem(item);
            pool.AddItemSet(set);
            // The group entry key "is1" is the same string used for the item struct added to the
            // section below.
            var group = new PartitionItemGroup("g1", "组", new List<KeyValuePair<string, IItemSet>> { new KeyValuePair<string, IItemSet>("is1", set) });
            var section = new SectionStruct("sec1", "节1", paperStruct, new PartitionItemGroupSet(new List<PartitionItemGroup> { group }));
            section.AddChildStruct(new ItemStruct("is1", "题", section));
            paperStruct.AddChildStruct(section);
            var pages = new PaperPage();
            pages.AddPage(new XsltPage("P1", "第1页", null));
            var relation = new SectionPageRelation();
            // Maps section sec1 to page P1 through identifier references.
            relation.AddMapping(new SectionPageMapping(new SectionStructIdentifierRefer("sec1"), new PageIdentifierRefer("P1")));
            return new TRPaper("p1", "卷一", DateTime.Now, pool)
            {
                PaperStruct = paperStruct,
                PaperPage = pages,
                PaperTiming = new PaperTiming(),
                PaperTimeline = new PaperTimeline(),
                PaperRelation = new PaperRelation(relation),
                PaperSN = new PaperSN(new PaperSNPattern(new ItemSNPattern("01", "."), new SubItemSNPattern("01", ")", true), new InteractionSNPattern("01", "", true))),
                PaperMark = new PaperMark(),
                PaperItem = new PaperItem(),
                PaperDisplayView = new PaperDisplayView(new HtmlDisplayViewSetting(), new PaperItemDisplayView(), new PaperPageDisplayView()),
                PaperUISectionSheet = new PaperUISectionSheet(),
            };
        }

        /// <summary>
        /// Item template and data files both resolve to Items/&lt;SID&gt; under root; page files
        /// below resolve to Pages/&lt;SID&gt;.
        /// </summary>
        public string GetItemTemplateFileDirPath(string itemSID) { return Path.Combine(root, "Items", itemSID); }
        public string GetItemDataFileDirPath(string itemSID) { return Path.Combine(root, "Items", itemSID); }
        public string GetPageTemplateFileDirPath(string pageSID) { return Path.Combine(root, "Pages", pageSID); }
        public string GetPageTemplateIncludeFileDirPath(string pageSID) { return Path.Combine(root, "Pages", pageSID); }
        public string GetPageDataFileDirPath(string pageSID) { return Path.Combine(root, "Pages", pageSID); }
        /// <summary>
        /// Temporary view files go under root/DisplayViews with names formatted by the context, so
        /// Dispose removes them.
        /// </summary>
        public string GetTempDisplayViewFilePath(string name) { return Path.Combine(root, "DisplayViews", XsltDisplayViewContext.FormatDisplayViewFileName(name)); }
        public string GetTempAttrValDisplayViewFilePath(string name) { return Path.Combine(root, "DisplayViews", XsltDisplayViewContext.FormatAttrValDisplayViewFileName(name)); }
        /// <summary>
        /// Empty script and style lists keep the rendered page free of extra resources.
        /// </summary>
        public List<string> GetJsSources() { return new List<string>(); }
        public List<string> GetJsContents() { return new List<string>(); }
        public List<string> GetCssSources() { return new List<string>(); }
        public List<string> GetCssContents() { return new List<string>(); }
        public List<XsltDisplayViewReferenceResource> GetPageReferenceResources(string page) { return new List<XsltDisplayViewReferenceResource>(); }
        public XsltDisplayViewReferenceResource GetPageMxGraphIndex(string page) { return new XsltDisplayViewReferenceResource("index.html", "mx/index.html"); }
    }
}
