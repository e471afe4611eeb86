/*
 * Tests two HTML outputs: page P1 rendered through its XSLT view to a file, and an attribute value
 * written as an HTML page. The package folder, file provider and Saxon engine come from an
 * embedded DisplayViewTests instance. This class then registers itself on the same shared context
 * as link-resource provider, reference-resource provider and default reply serializer. In those
 * roles it returns one script source and an mx index, and nothing else. The private Paper answers
 * only the page's SN mapping query, which fills the page's SN place table.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TelleRio.Biz.Model.Item.Element;
using TelleRio.Biz.Model.Item.Set;
using TelleRio.Biz.Model.Paper.DisplayView;
using TelleRio.Biz.Model.Paper.Flag;
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Paper.Page.Extends.Xslt;
using TelleRio.Biz.Model.Paper.Relation;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.Biz.Model.Paper.Struct;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.DisplayView.Attribute;
using TelleRio.SubSystem.CBT.DisplayView.Html;
using TelleRio.SubSystem.CBT.DisplayView.Xslt;
using TelleRio.SubSystem.CBT.DisplayView.Xslt.Page;
using TelleRio.SubSystem.CBT.DisplayView.Xslt.Resource;
using TelleRio.SubSystem.CBT.DisplayView.Xslt.Transform;
using TelleRio.SubSystem.CBT.Model.Attribute;
using TelleRio.SubSystem.CBT.Model.Attribute.Value;
using TelleRio.SubSystem.CBT.Model.DisplayView;
using TelleRio.SubSystem.CBT.Model.Paper;
using TelleRio.SubSystem.CBT.Model.Paper.Page;
using TelleRio.SubSystem.CBT.Model.Paper.SN.Mapping;
using Xunit;

namespace TelleRio.SubSystem.CBT.DisplayView.Tests
{
    /// <summary>
    /// Renders page P1 of a paper package the test writes (template, include and data beside it),
    /// with the page's SN places, through the context the host fills.
    /// </summary>
    [Collection("XsltDisplayViewContext")]
    public class PageViewTests : IDisposable, IHtmlDisplayViewLinkResourceProvider, IXsltDisplayViewReferenceResourceProvider, XsltPageReplyBlock.IPageDisplayViewReplySerializer
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the package, file provider and
        /// engine are in place before the providers below are added.
        /// </summary>
        private readonly DisplayViewTests package = new DisplayViewTests();

        public PageViewTests()
        {
            XsltDisplayViewContext.Current.DisplayViewLinkResourceProvider = this;
            XsltDisplayViewContext.Current.DisplayViewReferenceResourceProvider = this;
            XsltDisplayViewContext.Current.DefaultPageDisplayViewReplySerializer = this;
        }

        public void Dispose()
        {
            package.Dispose();
        }

        [Fact]
        public void PageIsRenderedToAnHtmlFile()
        {
            package.WritePageFiles();
            // The page gets empty response and flag lists and the private Paper as its data
            // context.
            var view = new XsltPageDisplayView
            {
                Page = new XsltPage("P1", "Page 1", null),
                ViewDataContext = new DisplayViewDataContext(new PageDisplayViewReply(new PageResponseEntryList(), new PageFlagEntryList()), new Paper())
            };

            // Unlike the item view, the page view returns the path of the HTML file it wrote.
            string path = (string)view.GetControl();

            // The file name is formed from the page SID, P1.
            Assert.Equal("TestingPageView_P1.htm", Path.GetFileName(path));
            string html = File.ReadAllText(path);
            // The script tag comes from GetJsSources, the only non-empty link resource.
            Assert.Contains("<script language='JavaScript' type='text/javascript' src='TestQuestion.js'></script>", html);
            // The single SN mapping for I1 appears in the place table as 'I1//' mapped to '1'.
            Assert.Contains("id=\"SN_Place_Table\" value=\"{'I1//':'1'}\"", html);
            Assert.Contains("<b>2+2=?</b>", html);
        }

        [Fact]
        public void AttributeValueIsWrittenAsAnHtmlPage()
        {
            // The view writes the value's SaveValueObjectToString text into the page body and
            // returns the file's path.
            string path = new HtmlAttrValDisplayView(new TextValue()).GetTempAttrValDisplayViewFilePath();
            Assert.Equal("AttrValView.htm", Path.GetFileName(path));
            // Line endings are normalized to \r\n so the check holds whatever the platform's
            // newline.
            Assert.Contains("<body>\r\n<p>value</p>", File.ReadAllText(path).Replace(Environment.NewLine, "\r\n"));
        }

        public List<string> GetJsSources() { return new List<string> { "TestQuestion.js" }; }
        public List<string> GetJsContents() { return new List<string>(); }
        public List<string> GetCssSources() { return new List<string>(); }
        public List<string> GetCssContents() { return new List<string>(); }
        public List<XsltDisplayViewReferenceResource> GetPageReferenceResources(string page) { return new List<XsltDisplayViewReferenceResource>(); }
        /// <summary>
        /// The mx index is the only reference resource returned; page resources are empty.
        /// </summary>
        public XsltDisplayViewReferenceResource GetPageMxGraphIndex(string page) { return new XsltDisplayViewReferenceResource("index.html", "mx/index.html"); }
        public string SerializePageResponseEntriesToJson(IPageResponseEntryCollection pageResponseEntries) { return "[]"; }
        public string SerializePageFlagEntriesToJson(IPageFlagEntryCollection pageFlagEntries) { return "[]"; }

        /// <summary>
        /// Only SaveValueObjectToString and GetValueObject return text; the other members return
        /// null or do nothing.
        /// </summary>
        private class TextValue : IAttributeValue
        {
            public AttributeBase GetAttribute() { return null; }
            public object GetValueObject() { return "value"; }
            public void SetValueObject(object valueObject) { }
            public string SaveValueObjectToString() { return "<p>value</p>"; }
            public void LoadValueObjectFromString(string s) { }
            public byte[] SaveValueObjectToBytes() { return null; }
            public void LoadValueObjectFromBytes(byte[] bytes) { }
        }

        /// <summary>
        /// The paper of the package: only its SN places are read, as the page files are written.
        /// </summary>
        private class Paper : CBTPaperBase, ICBTPaperElementQuery
        {
            public override string GetSID() { return "PA1"; }
            public override string GetName() { return "Paper"; }
            public override string GetCode() { return "PA1"; }
            public override DateTimeRange GetEffectiveTimeRange() { return new DateTimeRange(); }
            public override IItemCollection GetItems() { return null; }
            public override PaperStruct GetPaperStruct() { return null; }
            public override PaperPage GetPaperPage() { return null; }
            public override PaperRelation GetPaperRelation() { return null; }
            /// <summary>
            /// Returns itself, so element queries made through the paper reach the methods below.
            /// </summary>
            public override ICBTPaperElementQuery GetPaperElementQuery() { return this; }
            /// <summary>
            /// Every page SID gets the same single mapping, for item path I1.
            /// </summary>
            public SNMappingList SelectSNMappingsByPageSID(string pageSID) { return new SNMappingList { new SNMapping(new ItemElementPath("I1"), "1", "1", 1) }; }
            public string SelectSectionSIDByPageSID(string pageSID) { return null; }
            public IdentifierList SelectPageSIDsBySectionSID(string sectionSID) { return null; }
            public IEnumerable<SEMapping> SelectSEMappings() { return null; }
            public SEMapping SelectSEMappingByInteractionSID(string interactionSID) { return null; }
            public PageItemElementPathsDictionary SelectItemElementPathsByPageSIDs(IEnumerable<string> pageSIDs) { return null; }
            public ItemElementPathList SelectItemElementPathsByPageSID(string pageSID) { return null; }
            public IdentifierList SelectItemSIDsByPageSID(string pageSID) { return null; }
            public string SelectPageSIDByItemElementPath(ItemElementPath itemElementPath) { return null; }
            public SNMapping SelectSNMappingByItemAndInteraction(string itemSID, string interactionSID) { return null; }
            public IdentifierList SelectPageSIDsWithDistinctByItemSID(string itemSID) { return null; }
        }
    }
}
