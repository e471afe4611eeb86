/*
 * Converts a PaperUISectionSheet, which holds a collection of UI section sheets, to an XML list
 * and back. It also wraps ProfileSerializer so callers can move directly between this form and XML
 * text.
 */
using System.Collections.Generic;

using TelleRio.Biz.Model;
using TelleRio.Biz.Model.Paper.SectionSheet.UI;

namespace TelleRio.Biz.Profile.Entity.Paper.SectionSheet.UI
{
    /// <summary>
    /// The XML type name keeps the PF prefix, so documents use that name for this element type.
    /// </summary>
    [System.Xml.Serialization.XmlType(TypeName = "PFPaperUISectionSheet")]
    public class PFPaperUISectionSheet
    {
        [System.Xml.Serialization.XmlArray]
        public List<PFUISectionSheet> UISectionSheets = new List<PFUISectionSheet>();

        public static PFPaperUISectionSheet FromPaperUISectionSheet(PaperUISectionSheet paperUISectionSheet)
        {
            System.Diagnostics.Debug.Assert(paperUISectionSheet != null);

            PFPaperUISectionSheet p_paperUISectionSheet = new PFPaperUISectionSheet();
            foreach (UISectionSheet uisectionSheet in paperUISectionSheet.UISectionSheets)
            {
                p_paperUISectionSheet.UISectionSheets.Add(PFUISectionSheet.FromUISectionSheet(uisectionSheet));
            }

            return p_paperUISectionSheet;
        }

        public static PaperUISectionSheet ToPaperUISectionSheet(PFPaperUISectionSheet pfPaperUISectionSheet)
        {
            System.Diagnostics.Debug.Assert(pfPaperUISectionSheet != null);

            PaperUISectionSheet paperUISectionSheet = new PaperUISectionSheet();
            foreach (PFUISectionSheet pfUISectionSheet in pfPaperUISectionSheet.UISectionSheets)
            {
                // Each converted sheet is added through AddUISectionSheet on the model's
                // collection, in list order.
                paperUISectionSheet.UISectionSheets.AddUISectionSheet(PFUISectionSheet.ToUISectionSheet(pfUISectionSheet));
            }

            return paperUISectionSheet;
        }



        /// <summary>
        /// Parses XML text into this form only; call ToPaperUISectionSheet on the result to get the
        /// model.
        /// </summary>
        public static PFPaperUISectionSheet Deserialize(string text)
        {
            return ProfileSerializer.DeserializeXml<PFPaperUISectionSheet>(text);
        }
        public static string Serialize(PFPaperUISectionSheet obj)
        {
            return ProfileSerializer.SerializeXml(obj);
        }
    }
}
