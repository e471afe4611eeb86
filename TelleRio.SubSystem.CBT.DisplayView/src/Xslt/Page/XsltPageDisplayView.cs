/*
 * Renders one exam page to an HTML file and returns that file's path. GetControl first makes sure
 * two files exist: the page's XML data file, holding its section SID and each item's data XML, and
 * its template include file, holding the page's item SIDs. Each file is built only when it is
 * absent. It then writes an HTML head from the link resource provider's CSS and script lists. The
 * body is the output of the shared XSLT engine, run on the page template and data file with SN
 * mappings, reference resource paths and the serialized page reply as parameters. Paths, providers
 * and the engine all come from XsltDisplayViewContext.Current, so that context must be set up
 * before any call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Paper.DisplayView;
using TelleRio.Biz.Model.Paper.Struct.Section;
using TelleRio.Biz.Model.Paper.Page.Block;

using TelleRio.SubSystem.CBT.Model.DisplayView;
using TelleRio.SubSystem.CBT.Model.DisplayView.Page;
using TelleRio.SubSystem.CBT.Model.DisplayView.Item;

using TelleRio.SubSystem.CBT.DisplayView.Xslt.Item;
using TelleRio.SubSystem.CBT.DisplayView.Xslt.Transform;

using TelleRio.Support.Functions;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.Model.Paper.SN.Block.Xslt;
using TelleRio.SubSystem.CBT.DisplayView.Xslt.Resource;
using TelleRio.SubSystem.CBT.DisplayView.Html;
using TelleRio.SubSystem.CBT.Model.Paper.SN.Mapping;

namespace TelleRio.SubSystem.CBT.DisplayView.Xslt.Page
{
    /// <summary>
    /// Page and ViewDataContext must be assigned before GetControl, because every file directory,
    /// the output name and the paper are derived from them.
    /// </summary>
    public class XsltPageDisplayView : IPageDisplayView
    {

        /// <summary>
        /// Backing fields for the IPageDisplayView properties below; no setter validates its value.
        /// </summary>
        private PageDisplayViewFamily displayViewFamily;
        private PageBase page;
        private PageDisplayLeadBlockCollection leadBlocks;
        private PageDisplayItemBlockCollection itemBlocks;

        private IDisplayViewProvider viewProvider;
        private DisplayViewDataContext viewDataContext;

        #region DisplayView operations

        public XsltPageDisplayView()
            : base()
        {
        }

        /// <summary>
        /// The page argument is ignored, so every page shares one template file name. Pages are
        /// kept apart only by the directory the file provider returns for the page SID, as
        /// GetTemplateFilePath shows.
        /// </summary>
        public static string GetTemplateFileName(PageBase page)
        {
            return XsltPageTemplateContent.GetFileName();
        }

        /// <summary>
        /// As with the template, the page is ignored and the per-page difference lies in the
        /// directory.
        /// </summary>
        public static string GetTemplateIncludeFileName(PageBase page)
        {
            return XsltPageTemplateIncludeContent.GetFileName();
        }

        public static string GetDataFileName(PageBase page)
        {
            return XsltPageDataContent.GetFileName();
        }

        /// <summary>
        /// The GetValid helpers read the shared XsltDisplayViewContext.Current. Their null checks
        /// are Debug.Assert calls, which compile away without the DEBUG symbol, so the context must
        /// already carry each provider before rendering.
        /// </summary>
        protected IHtmlDisplayViewLinkResourceProvider GetValidDisplayViewLinkResourceProvider()
        {
            System.Diagnostics.Debug.Assert(XsltDisplayViewContext.Current.DisplayViewLinkResourceProvider != null);
            return XsltDisplayViewContext.Current.DisplayViewLinkResourceProvider;
        }

        protected IXsltDisplayViewReferenceResourceProvider GetValidDisplayViewReferenceResourceProvider()
        {
            System.Diagnostics.Debug.Assert(XsltDisplayViewContext.Current.DisplayViewReferenceResourceProvider != null);
            return XsltDisplayViewContext.Current.DisplayViewReferenceResourceProvider;
        }

        protected IXsltDisplayViewFileProvider GetValidDisplayViewFileProvider()
        {
            System.Diagnostics.Debug.Assert(XsltDisplayViewContext.Current.DisplayViewFileProvider != null);
            return XsltDisplayViewContext.Current.DisplayViewFileProvider;
        }

        protected XsltTransformEngineBase GetValidXsltTransformEngine()
        {
            System.Diagnostics.Debug.Assert(XsltDisplayViewContext.Current.XsltTransformEngine != null);
            return XsltDisplayViewContext.Current.XsltTransformEngine;
        }

        /// <summary>
        /// Returned as is, even if null, and passed on as the PageResourceBaseAddress stylesheet
        /// parameter.
        /// </summary>
        protected string GetDisplayViewBaseResourcePath()
        {
            return XsltDisplayViewContext.Current.DisplayBaseResourcePath;
        }

        protected XsltItemDisplayViewFactory GetItemDisplayViewFactory()
        {
            return XsltItemDisplayViewFactory.GetInstance();
        }

        /// <summary>
        /// The paper comes from ViewDataContext, so that context must be set before building either
        /// file or the page body.
        /// </summary>
        protected Model.Paper.CBTPaperBase GetCBTPaper()
        {
            System.Diagnostics.Debug.Assert(ViewDataContext.Paper != null);
            return ViewDataContext.Paper;
        }

        /// <summary>
        /// Joins the provider's per-page directory with the shared file name. For example, a
        /// directory of D for page P gives D combined with the page template name.
        /// </summary>
        protected string GetTemplateFilePath()
        {
            return Path.Combine(GetValidDisplayViewFileProvider().GetPageTemplateFileDirPath(Page.SID), GetTemplateFileName(Page));
        }

        protected string GetTemplateIncludeFilePath()
        {
            return Path.Combine(GetValidDisplayViewFileProvider().GetPageTemplateIncludeFileDirPath(Page.SID), GetTemplateIncludeFileName(Page));
        }

        protected string GetDataFilePath()
        {
            return Path.Combine(GetValidDisplayViewFileProvider().GetPageDataFileDirPath(Page.SID), GetDataFileName(Page));
        }

        /// <summary>
        /// Builds the page data once and caches it on disk. An existing file is kept untouched, so
        /// later changes to the paper are not reflected until the file is removed.
        /// </summary>
        protected void BuildPageDataFile(string filePath)
        {
            if (File.Exists(filePath) == true)
            {
                return;
            }

            XsltPageDataContent dataContent = new XsltPageDataContent();

            Model.Paper.CBTPaperBase paper = this.GetCBTPaper();
            // Finds the section holding this page through the paper's section-page relation, given
            // all section structures and the page set. The data file then carries that section's
            // SID and every item the section returns.
            SectionStruct sectionStruct = paper.GetPaperRelation().SectionPageRelation.GetSectionStruct(Page.GetSID(), paper.GetPaperStruct().GetSectionStructs(), paper.GetPaperPage().GetPageSet());
            dataContent.AddSection(sectionStruct.SID);

            IItemDisplayViewFactory itemViewFactory = this.GetItemDisplayViewFactory();
            foreach (TelleRio.Biz.Model.Item.Item item in sectionStruct.GetItems())
            {
                // Each item's data XML is read as text from its own data file, located by the item
                // SID and Item.xml, and added under the section SID.
                XsltItemDisplayView itemView = new XsltItemDisplayView(item);

                dataContent.AddItem(sectionStruct.SID, itemView.LoadDataFileContent());
            }

            // Written only after every item has been added, so a failure partway leaves no file
            // and the next call rebuilds from scratch.
            XsltPageDataContent.SaveToFile(filePath, dataContent);
        }

        /// <summary>
        /// Uses the same write-once caching as the data file. Item SIDs here are selected by page
        /// SID, whereas the data file is filled per section.
        /// </summary>
        protected void BuildPageTemplateIncludeFile(string filePath)
        {
            if (File.Exists(filePath) == true)
            {
                return;
            }

            XsltPageTemplateIncludeContent templateIncludeContent = new XsltPageTemplateIncludeContent();

            Model.Paper.CBTPaperBase paper = this.GetCBTPaper();
            IdentifierList itemSIDs = paper.GetPaperElementQuery().SelectItemSIDsByPageSID(Page.GetSID());
            templateIncludeContent.AddItems(itemSIDs);

            XsltPageTemplateIncludeContent.SaveToFile(filePath, templateIncludeContent);
        }


        /// <summary>
        /// Unlike the data and include files, the rendered HTML is always rewritten: an old file is
        /// deleted first, then the new text is written.
        /// </summary>
        protected void SaveTempDisplayViewContent(string displayViewFilePath, string displayViewContent)
        {
            if (File.Exists(displayViewFilePath) == true)
            {
                File.Delete(displayViewFilePath);
            }

            FileHelper.WriteText(displayViewFilePath, displayViewContent);
        }

        /// <summary>
        /// Reads back text written by SaveTempDisplayViewContent; the file's existence is only
        /// asserted in debug builds.
        /// </summary>
        protected string LoadTempDisplayViewContent(string displayViewFilePath)
        {
            System.Diagnostics.Debug.Assert(File.Exists(displayViewFilePath) == true);

            return FileHelper.ReadText(displayViewFilePath);
        }

        #endregion

        #region IPageDisplayView Members

        public PageDisplayViewFamily PageDisplayViewFamily
        {
            get
            {
                return displayViewFamily;
            }
            set
            {
                displayViewFamily = value;
            }
        }

        /// <summary>
        /// Its SID selects every file directory and names the HTML output file.
        /// </summary>
        public PageBase Page
        {
            get
            {
                return page;
            }
            set
            {
                page = value;
            }
        }

        public PageDisplayLeadBlockCollection LeadBlocks
        {
            get
            {
                return leadBlocks;
            }
            set
            {
                leadBlocks = value;
            }
        }

        public PageDisplayItemBlockCollection ItemBlocks
        {
            get
            {
                return itemBlocks;
            }
            set
            {
                itemBlocks = value;
            }
        }

        public IDisplayViewProvider ViewProvider
        {
            get
            {
                return viewProvider;
            }
            set
            {
                viewProvider = value;
            }
        }

        /// <summary>
        /// Supplies both the paper and the current reply that GetControl reads.
        /// </summary>
        public DisplayViewDataContext ViewDataContext
        {
            get
            {
                return viewDataContext;
            }
            set
            {
                viewDataContext = value;
            }
        }

        /// <summary>
        /// Returns the path of the written HTML file, not the HTML text. The data and include files
        /// are built before the transform because the engine loads the data file from disk by its
        /// URI.
        /// </summary>
        public object GetControl()
        {
            try
            {
                System.Diagnostics.Debug.Assert(this.Page != null);

                string templateFilePath = this.GetTemplateFilePath();
                string templateIncludeFilePath = this.GetTemplateIncludeFilePath();
                string dataFilePath = this.GetDataFilePath();

                IHtmlDisplayViewLinkResourceProvider linkResourceProvider = this.GetValidDisplayViewLinkResourceProvider();

                this.BuildPageDataFile(dataFilePath);
                this.BuildPageTemplateIncludeFile(templateIncludeFilePath);

                StringBuilder html = new StringBuilder();
                html.AppendLine("<!DOCTYPE html>");
                html.AppendLine("<html>");
                html.AppendLine("<head>");
                // The head is written in a fixed order: stylesheet links, then style entries, then
                // script links, then inline scripts.
                foreach (string cssSource in linkResourceProvider.GetCssSources())
                {
                    html.AppendLine(string.Format("<link rel='stylesheet' type='text/css' href='{0}' />", cssSource));
                }
                foreach (string cssContent in linkResourceProvider.GetCssContents())
                {
                    html.AppendLine(string.Format("<style type='text/css'>{0}</style>", cssContent));
                }
                foreach (string jsSource in linkResourceProvider.GetJsSources())
                {
                    html.AppendLine(string.Format("<script language='JavaScript' type='text/javascript' src='{0}'></script>", jsSource));
                }
                foreach (string jsContent in linkResourceProvider.GetJsContents())
                {
                    html.AppendLine(string.Format("<script language='JavaScript' type='text/javascript'>{0}</script>", jsContent));
                }
                html.AppendLine("</head>");

                html.AppendLine("<body>");

                Model.Paper.CBTPaperBase paper = this.GetCBTPaper();
                // SN mappings are selected for this page only and become stylesheet parameters;
                // the second argument to BuildXsltTemplateParams is null.
                ISNMappingCollection snMappings = paper.GetPaperElementQuery().SelectSNMappingsByPageSID(this.Page.SID);

                IXsltDisplayViewReferenceResourceProvider referenceResourceProvider = this.GetValidDisplayViewReferenceResourceProvider();
                List<XsltDisplayViewReferenceResource> referenceResources = referenceResourceProvider.GetPageReferenceResources(this.Page.GetSID());
                // Only the Path of this MxGraph index resource is used, passed on as the
                // MxGraph_Index_Path parameter.
                XsltDisplayViewReferenceResource mxGraphICSourcePaths = referenceResourceProvider.GetPageMxGraphIndex(this.Page.GetSID());

                // All parameter groups go into one argument list. The engine hands each value to
                // the stylesheet as a string, so structured data must already be text, like the
                // resource table built by XsltReferenceResourceBlock.
                XsltArgumentList xsltArgList = new XsltArgumentList();
                xsltArgList.AppendArguments(XsltSNPlaceBlock.BuildXsltTemplateParams(snMappings, null));
                // Adds three parameters: the base resource path, a SID-to-path table written as
                // text, and the MxGraph index path.
                xsltArgList.AppendArguments(XsltReferenceResourceBlock.BuildXsltTemplateParams(this.GetDisplayViewBaseResourcePath(), referenceResources, mxGraphICSourcePaths.Path));
                // The page's current reply from ViewDataContext is turned into stylesheet
                // parameters with the context's default reply serializer.
                xsltArgList.AppendArguments(XsltPageReplyBlock.BuildXsltTemplateParams(this.viewDataContext.ViewReply, XsltDisplayViewContext.Current.DefaultPageDisplayViewReplySerializer));


                // The page template, not the include file, is compiled; the data file is the
                // source document, and the result is pasted whole into the body.
                string body = this.GetValidXsltTransformEngine().Transform(new Uri(templateFilePath), new Uri(dataFilePath), xsltArgList);
                html.AppendLine(body);


                html.AppendLine("</body>");
                html.AppendLine("</html>");

                // save html file
                IXsltDisplayViewFileProvider viewFileProvider = this.GetValidDisplayViewFileProvider();
                // The file name is TestingPageView_ followed by the page SID, so there is one
                // temporary output name per page.
                string displayViewFilePath = viewFileProvider.GetTempDisplayViewFilePath("TestingPageView_" + this.Page.GetSID());
                this.SaveTempDisplayViewContent(displayViewFilePath, html.ToString());

                return displayViewFilePath;

            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        #endregion

    }
}
