/*
 * An XML entity that holds a paper's list of item display view mappings. Saving converts each
 * model mapping through PFItemDisplayViewMapping, in order. Loading converts each entity back and
 * registers it in the model's mapping collection. For that it needs the item families and the
 * display-view families, which it passes on to every mapping.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Serialization;
using TelleRio.Biz.Model.Paper.DisplayView;
using static TelleRio.Biz.Model.Item.ItemFamily;
using static TelleRio.Biz.Model.Paper.DisplayView.ItemDisplayViewFamily;

namespace TelleRio.Biz.Profile.Entity.Paper.DisplayView
{
    [XmlType(TypeName = "PaperItemDisplayView")]
    public class PFPaperItemDisplayView
    {
        [XmlArray]
        public List<PFItemDisplayViewMapping> ItemDisplayViewMappings = new List<PFItemDisplayViewMapping>();

        public static PFPaperItemDisplayView FromPaperItemDisplayView(PaperItemDisplayView paperItemDisplayView)
        {
            // Debug.Assert is active only in debug builds. In a release build a null argument
            // fails later, at the foreach.
            Debug.Assert(paperItemDisplayView != null);

            PFPaperItemDisplayView pfPIDV = new PFPaperItemDisplayView();
            foreach (ItemDisplayViewMapping oneMapping in paperItemDisplayView.ItemDisplayViewMappings)
            {
                pfPIDV.ItemDisplayViewMappings.Add(PFItemDisplayViewMapping.FromItemDisplayViewMapping(oneMapping));
            }
            return pfPIDV;
        }

        public static PaperItemDisplayView ToPaperItemDisplayView(
            PFPaperItemDisplayView pfPaperItemDisplayView,
            ItemFamilyCollection itemFamilies,
            ItemDisplayViewFamilyCollection itemDisplayViewFamilies)
        {
            Debug.Assert(pfPaperItemDisplayView != null);

            PaperItemDisplayView paperItemDisplayView = new PaperItemDisplayView();
            foreach (PFItemDisplayViewMapping pfOneMapping in pfPaperItemDisplayView.ItemDisplayViewMappings)
            {
                // The two family collections are passed to each mapping unchanged, and this method
                // does no lookup itself. Mappings are registered in the same order they were
                // stored.
                paperItemDisplayView.ItemDisplayViewMappings.Regist(
                    PFItemDisplayViewMapping.ToItemDisplayViewMapping(pfOneMapping, itemFamilies, itemDisplayViewFamilies));
            }
            return paperItemDisplayView;
        }
    }
}
