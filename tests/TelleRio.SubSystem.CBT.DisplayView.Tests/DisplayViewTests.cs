/*
 * Tests the XSLT display views against a temporary paper package that the class itself provides.
 * Its constructor makes page P1 and item I1 folders under a unique root, copies the shipped
 * templates from the test output's Templates folder, writes the item data, and registers itself
 * and the Saxon engine on the shared XsltDisplayViewContext.Current. Because that context is
 * shared, the class sits in an xUnit collection, which keeps it from running in parallel with the
 * collection's other classes. Dispose deletes the root with all it holds. The class also
 * serializes replies for the reply test and is reused by PageViewTests to build the same package.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using TelleRio.Biz.Model.Paper.DisplayView;
using TelleRio.Biz.Model.Paper.Flag;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.SubSystem.CBT.DisplayView.Reply;
using TelleRio.SubSystem.CBT.DisplayView.Xslt;
using TelleRio.SubSystem.CBT.DisplayView.Xslt.Item;
using TelleRio.SubSystem.CBT.DisplayView.Xslt.Page;
using TelleRio.SubSystem.CBT.DisplayView.Xslt.Resource;
using TelleRio.SubSystem.CBT.DisplayView.Xslt.Transform;
using Xunit;

namespace TelleRio.SubSystem.CBT.DisplayView.Tests
{
    /// <summary>
    /// A paper package folder the test writes: Pages/P1 and Items/I1, with the shipped templates.
    /// </summary>
    [Collection("XsltDisplayViewContext")]
    public class DisplayViewTests : IDisposable, IXsltDisplayViewFileProvider, XsltPageReplyBlock.IPageDisplayViewReplySerializer
    {
        /// <summary>
        /// The head holds escaped markup; the rendered output carries a real &lt;b&gt; element, so
        /// the template writes the head unescaped.
        /// </summary>
        private const string ItemXml = "<Item SID=\"I1\"><Body><Head>&lt;b&gt;2+2=?&lt;/b&gt;</Head></Body><SubItem SID=\"S1\"><Body><Head>A. 4</Head></Body></SubItem></Item>";
        private readonly string root = Path.Combine(Path.GetTempPath(), "dv-" + Guid.NewGuid().ToString("N"));

        public DisplayViewTests()
        {
            // Item template and data share one folder, and all page files share another, as the
            // provider methods at the end return.
            Directory.CreateDirectory(GetPageTemplateFileDirPath("P1"));
            Directory.CreateDirectory(GetItemTemplateFileDirPath("I1"));
            string templates = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates");
            // The page template is saved under XsltPageTemplateContent.GetFileName(), while the
            // transform test opens it as PageTemplate.xsl, so the two names must agree.
            File.Copy(Path.Combine(templates, "PageTemplate.xsl"), Path.Combine(GetPageTemplateFileDirPath("P1"), XsltPageTemplateContent.GetFileName()));
            File.Copy(Path.Combine(templates, XsltItemTemplateContent.FILE_NAME), Path.Combine(GetItemTemplateFileDirPath("I1"), XsltItemTemplateContent.FILE_NAME));
            File.WriteAllText(Path.Combine(GetItemDataFileDirPath("I1"), XsltItemDisplayView.FILE_NAME_DATA), ItemXml);
            // Views read the provider and engine from this shared context, so both must be set
            // before any view is made.
            XsltDisplayViewContext.Current.DisplayViewFileProvider = this;
            XsltDisplayViewContext.Current.XsltTransformEngine = SaxonTransformEngine.GetInstance();
        }

        public void Dispose()
        {
            Directory.Delete(root, true);
        }

        [Fact]
        public void ItemIsRenderedThroughItsTemplate()
        {
            var item = new TelleRio.Biz.Model.Item.Item { SID = "I1" };
            // The view finds I1's template and data through the provider and returns HTML text; a
            // view with no item returns an empty string.
            string html = (string)new XsltItemDisplayView(item).GetControl();
            Assert.Contains("<div class=\"item-head\"><b>2+2=?</b></div>", html);
            Assert.Contains("<div class=\"subitem\" id=\"subitem-S1\">A. 4</div>", html);
            Assert.Equal(string.Empty, new XsltItemDisplayView().GetControl());
        }

        [Fact]
        public void PageTemplateIncludesItsItemsAndTakesTheParameters()
        {
            string dir = WritePageFiles();
            // Parameters: the resource base path, one resource R1 at a/b.png, and the mx index
            // path.
            var args = new XsltArgumentList(XsltReferenceResourceBlock.BuildXsltTemplateParams("res/",
                new[] { new XsltDisplayViewReferenceResource("R1", "a/b.png") }, "mx/index.html"));

            // Page.xml is the name the page data is saved under, and the page template pulls in I1
            // through the include file that WritePageFiles writes.
            string html = SaxonTransformEngine.GetInstance().Transform(new Uri(Path.Combine(dir, "PageTemplate.xsl")), new Uri(Path.Combine(dir, "Page.xml")), args);

            Assert.Contains("data-section=\"SEC1\"", html);
            // The resource list reaches the page as a single-quoted table in a value attribute.
            Assert.Contains("value=\"{'R1':'a/b.png'}\"", html);
            Assert.Contains("<div class=\"page-item\" id=\"page-item-I1\"><div class=\"item\"><b>2+2=?</b></div></div>", html);
        }

        [Fact]
        public void TextOverloadsTransformWithStringParameters()
        {
            const string xsl = "<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'><xsl:output method='text'/><xsl:param name='P'/><xsl:template match='/'><xsl:value-of select='concat(/a, $P)'/></xsl:template></xsl:stylesheet>";
            // The int 7 is concatenated as text, giving x7. Without arguments $P is empty, giving
            // x, and a null input document throws ArgumentNullException.
            var args = new XsltArgumentList(new Dictionary<string, object> { { "P", 7 } });
            Assert.Equal("x7", SaxonTransformEngine.GetInstance().Transform(xsl, "<a>x</a>", args));
            Assert.Equal("x", SaxonTransformEngine.GetInstance().Transform(xsl, "<a>x</a>"));
            Assert.Throws<ArgumentNullException>(() => SaxonTransformEngine.GetInstance().Transform(xsl, null));
        }

        [Theory]
        [InlineData(new string[0], "{}")]
        [InlineData(new[] { "R1", "a.png", "R2", "b/c.css" }, "{'R1':'a.png','R2':'b/c.css'}")]
        public void ResourceTableIsWrittenAsText(string[] pairs, string expected)
        {
            // The array alternates SID and path: four entries make two resources, and an empty
            // array makes none, written as {}.
            var resources = Enumerable.Range(0, pairs.Length / 2).Select(i => new XsltDisplayViewReferenceResource(pairs[2 * i], pairs[2 * i + 1]));
            Assert.Equal(expected, XsltReferenceResourceBlock.BuildResSIDResPathTableText(resources));
        }

        [Fact]
        public void PageDataTakesOneSectionAndWellFormedItems()
        {
            var data = new XsltPageDataContent();
            data.AddSection("S");
            // A page data content takes one section only, and an item must be well-formed XML when
            // it is added.
            Assert.Throws<InvalidOperationException>(() => data.AddSection("T"));
            Assert.Throws<System.Xml.XmlException>(() => data.AddItem("S", "<Item>"));
        }

        [Fact]
        public void ReplyReachesTheTemplateAsUtf16HexAndSingleQuotedJson()
        {
            // This class is the serializer here. The response JSON becomes hex of its UTF-16 code
            // units, while the flag JSON passes with its double quotes made single. Null
            // collections give null for both parameters.
            var reply = XsltPageReplyBlock.BuildXsltTemplateParams(new PageDisplayViewReply(new PageResponseEntryList(), new PageFlagEntryList()), this);
            Assert.Equal("7B002200610022003A0031007D00", reply["PageResponse"]);
            Assert.Equal("{'a':1}", reply["PageFlag"]);
            var none = XsltPageReplyBlock.BuildXsltTemplateParams(new PageDisplayViewReply(null, (IPageFlagEntryCollection)null), this);
            Assert.Null(none["PageResponse"]);
            Assert.Null(none["PageFlag"]);
        }

        [Fact]
        public void ProviderMakesViewsByTypeNameAndReplyContextMustBeSet()
        {
            var provider = XsltDisplayViewProvider.GetInstance();
            // A view path is formed from a type's full name; an unknown name makes MakeDisplayView
            // throw NullReferenceException.
            var path = provider.GetDisplayViewPath(typeof(XsltItemDisplayView).FullName);
            Assert.IsType<XsltItemDisplayView>(provider.MakeDisplayView(path));
            Assert.Throws<NullReferenceException>(() => provider.MakeDisplayView(provider.GetDisplayViewPath("No.Such.View")));
            // With the current reply context cleared, asking for a valid one throws
            // ArgumentNullException, as does a new context with no reply provider.
            DisplayViewReplyContext._Current = null;
            Assert.Throws<ArgumentNullException>(() => DisplayViewReplyContext.GetValidCurrent());
            Assert.Throws<ArgumentNullException>(() => new DisplayViewReplyContext().GetValidPageDisplayViewReplyProvider());
        }

        /// <summary>
        /// Both serializers return the same fixed JSON whatever they are given.
        /// </summary>
        public string SerializePageResponseEntriesToJson(IPageResponseEntryCollection pageResponseEntries) { return "{\"a\":1}"; }
        public string SerializePageFlagEntriesToJson(IPageFlagEntryCollection pageFlagEntries) { return "{\"a\":1}"; }

        /// <summary>
        /// Page P1 holds section SEC1 with item I1: its include and data files.
        /// </summary>
        public string WritePageFiles()
        {
            // The include names I1 and the data puts ItemXml in section SEC1. Both files are saved
            // in P1's folder, whose path is returned.
            string dir = GetPageTemplateFileDirPath("P1");
            var include = new XsltPageTemplateIncludeContent();
            include.AddItems(new[] { "I1" });
            XsltPageTemplateIncludeContent.SaveToFile(Path.Combine(dir, XsltPageTemplateIncludeContent.GetFileName()), include);
            var data = new XsltPageDataContent();
            data.AddSection("SEC1");
            data.AddItem("SEC1", ItemXml);
            XsltPageDataContent.SaveToFile(Path.Combine(dir, XsltPageDataContent.GetFileName()), data);
            return dir;
        }

        public string GetItemTemplateFileDirPath(string itemSID) { return Path.Combine(root, "Items", itemSID); }
        public string GetItemDataFileDirPath(string itemSID) { return Path.Combine(root, "Items", itemSID); }
        public string GetPageTemplateFileDirPath(string pageSID) { return Path.Combine(root, "Pages", pageSID); }
        public string GetPageTemplateIncludeFileDirPath(string pageSID) { return Path.Combine(root, "Pages", pageSID); }
        public string GetPageDataFileDirPath(string pageSID) { return Path.Combine(root, "Pages", pageSID); }
        /// <summary>
        /// Temporary view files sit directly under the root, with names formatted by the context.
        /// </summary>
        public string GetTempDisplayViewFilePath(string displayViewName) { return Path.Combine(root, XsltDisplayViewContext.FormatDisplayViewFileName(displayViewName)); }
        public string GetTempAttrValDisplayViewFilePath(string displayViewName) { return Path.Combine(root, XsltDisplayViewContext.FormatAttrValDisplayViewFileName(displayViewName)); }
    }
}
