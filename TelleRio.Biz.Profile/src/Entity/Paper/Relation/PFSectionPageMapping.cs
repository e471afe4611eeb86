/*
 * Pairs a section structure reference with a page reference for XML storage. The static converters
 * on PFSectionStructReferBase and PFPageReferBase convert each side.
 */
using TelleRio.Biz.Model;
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Paper.Relation;
using TelleRio.Biz.Profile.Entity.Paper.Struct;
using TelleRio.Biz.Profile.Entity.Paper.Page;

namespace TelleRio.Biz.Profile.Entity.Paper.Relation
{
    [System.Xml.Serialization.XmlType(TypeName = "SectionPageMapping")]
    public class PFSectionPageMapping
    {
        [System.Xml.Serialization.XmlElement]
        public PFSectionStructReferBase SectionStructRefer;
        [System.Xml.Serialization.XmlElement]
        public PFPageReferBase PageRefer;


        /// <summary>
        /// Both references are converted before the constructor runs, so an exception in either
        /// converter produces no mapping object at all.
        /// </summary>
        public static PFSectionPageMapping FromSectionPageMapping(SectionPageMapping sectionPageMapping)
        {
            return new PFSectionPageMapping(PFSectionStructReferBase.FromSectionStructRefer(sectionPageMapping.SectionStructRefer),
                PFPageReferBase.FromPageRefer(sectionPageMapping.PageRefer));
        }

        /// <summary>
        /// Mirrors FromSectionPageMapping: each reference is converted back to its model form, then
        /// both are passed to the SectionPageMapping constructor.
        /// </summary>
        public static SectionPageMapping ToSectionPageMapping(PFSectionPageMapping pfSectionPageMapping)
        {
            return new SectionPageMapping(PFSectionStructReferBase.ToSectionStructRefer(pfSectionPageMapping.SectionStructRefer),
                PFPageReferBase.ToPageRefer(pfSectionPageMapping.PageRefer));
        }

        public PFSectionPageMapping() { }
        public PFSectionPageMapping(PFSectionStructReferBase sectionStructRefer, PFPageReferBase pageRefer)
        {
            this.SectionStructRefer = sectionStructRefer;
            this.PageRefer = pageRefer;
        }
    }
}
