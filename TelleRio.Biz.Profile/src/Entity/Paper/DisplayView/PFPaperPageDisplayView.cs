/*
 * Converts a paper's page-to-display-view mappings, and an HTML link resource, between model
 * objects and XML-serializable forms. The paper-level type only loops over its mappings and hands
 * each one to PFPageDisplayViewMapping. Loading needs the page family and display-view family
 * collections, which are passed unchanged to each mapping conversion.
 */
using System.Xml.Serialization;
using TelleRio.Biz.Model.Paper.DisplayView;
using TelleRio.Biz.Model.Paper.DisplayView.Html;
using static TelleRio.Biz.Model.Paper.DisplayView.PageDisplayViewFamily;
using System.Collections.Generic;
using static TelleRio.Biz.Model.Paper.Page.PageFamily;
using System.Diagnostics;

namespace TelleRio.Biz.Profile.Entity.Paper.DisplayView
{
    /// <summary>
    /// PF == ProFile
    /// </summary>
    [XmlType(TypeName = "PaperPageDisplayView")]
    public class PFPaperPageDisplayView
    {
        [XmlArray]
        public List<PFPageDisplayViewMapping> PageDisplayViewMappings;

        public static PFPaperPageDisplayView FromPaperPageDisplayView(PaperPageDisplayView paperPageDisplayView)
        {
            Debug.Assert(paperPageDisplayView != null);

            PFPaperPageDisplayView pfPPDV = new PFPaperPageDisplayView();

            // Adding straight to PageDisplayViewMappings relies on the constructor having created
            // the list, and mapping order is kept as enumerated.
            foreach (PageDisplayViewMapping oneMapping in paperPageDisplayView.PageDisplayViewMappings)
			{
			    pfPPDV.PageDisplayViewMappings.Add(
                    PFPageDisplayViewMapping.FromPageDisplayViewMapping(oneMapping));
			}

            return pfPPDV;
        }

        public static PaperPageDisplayView ToPaperPageDisplayView(
            PFPaperPageDisplayView pfPaperPageDisplayView,
            PageFamilyCollection pageFamilies,
            PageDisplayViewFamilyCollection pageDisplayViewFamilies
            )
        {
            Debug.Assert(pfPaperPageDisplayView != null);

            PaperPageDisplayView paperPageDisplayView = new PaperPageDisplayView();

            // Each mapping is registered in the model through Regist, in file order; for an empty
            // list nothing is registered.
            foreach (PFPageDisplayViewMapping pfOneMapping in pfPaperPageDisplayView.PageDisplayViewMappings)
            {
                paperPageDisplayView.PageDisplayViewMappings.Regist(
                    PFPageDisplayViewMapping.ToPageDisplayViewMapping(
                        pfOneMapping,
                        pageFamilies,
                        pageDisplayViewFamilies));
            }

            return paperPageDisplayView;
        }

        /// <summary>
        /// Creating the list here matters both for FromPaperPageDisplayView, which adds to it
        /// directly, and for XmlSerializer, which uses this parameterless constructor.
        /// </summary>
        public PFPaperPageDisplayView()
        {
            PageDisplayViewMappings = new List<PFPageDisplayViewMapping>();
        }
    }

    /// <summary>
    /// XML form of an HTML display-view link resource, which carries only a relative path; both
    /// converters copy that path across unchanged.
    /// </summary>
    [XmlType(TypeName = "HtmlDisplayViewLinkResource")]
    public class PFHtmlDisplayViewLinkResource
    {
        [XmlElement]
        public string RelativePath;

        public static PFHtmlDisplayViewLinkResource
            FromHtmlDisplayViewLinkResource(HtmlDisplayViewLinkResource htmlDisplayViewLinkResource)
        {
            Debug.Assert(htmlDisplayViewLinkResource != null);

            return new PFHtmlDisplayViewLinkResource(
                htmlDisplayViewLinkResource.RelativePath);
        }

        public static HtmlDisplayViewLinkResource
            ToHtmlDisplayViewLinkResource(PFHtmlDisplayViewLinkResource pfHtmlDisplayViewLinkResource)
        {
            Debug.Assert(pfHtmlDisplayViewLinkResource != null);

            return new HtmlDisplayViewLinkResource(
                pfHtmlDisplayViewLinkResource.RelativePath);
        }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create the object before it sets
        /// RelativePath.
        /// </summary>
        public PFHtmlDisplayViewLinkResource()
        {
        }

        public PFHtmlDisplayViewLinkResource(
            string relativePath)
        {
            RelativePath = relativePath;
        }
    }
}
