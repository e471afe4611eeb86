/*
 * Converts a paper structure tree to and from its XML form. The root keeps SID and Name from the
 * partition base, plus a SectionsShuffled flag and a list of child partitions. In both directions
 * only children that are section structures are converted. Loading needs an ItemPool, which is
 * given to the new PaperStruct, and each section is built against that paper and its pool.
 */
using System.Collections.Generic;

using TelleRio.Biz.Model.Paper.Item;
using TelleRio.Biz.Model.Paper.Struct;
using TelleRio.Biz.Profile.Entity.Paper.Struct.Section;
using TelleRio.Biz.Model.Paper.Struct.Section;

namespace TelleRio.Biz.Profile.Entity.Paper.Struct
{
    [System.Xml.Serialization.XmlType(TypeName = "PaperStruct")]
    [System.Xml.Serialization.XmlRoot]
    public class PFPaperStruct : PFPaperStructurePartitionBase
    {
        [System.Xml.Serialization.XmlAttribute]
        public bool SectionsShuffled;

        [System.Xml.Serialization.XmlArray]
        public List<PFPaperStructurePartitionBase> ChildStructs = new List<PFPaperStructurePartitionBase>();

        public static PFPaperStruct FromPaperStruct(PaperStruct paperStruct)
        {
            PFPaperStruct p_paperStruct = new PFPaperStruct(paperStruct.SID, paperStruct.Name, paperStruct.SectionsShuffled);
            foreach (PaperStructurePartitionBase paperStructurePartition in paperStruct.GetChildStructs())
            {
                // Children of any other partition type are not written.
                if (paperStructurePartition is SectionStruct)
                {
                    p_paperStruct.ChildStructs.Add(PFSectionStruct.FromSectionStruct(paperStructurePartition as SectionStruct));
                }
            }

            return p_paperStruct;
        }

        public static PaperStruct ToPaperStruct(PFPaperStruct pfPaperStruct, ItemPool itemPool)
        {
            // The paper is created first, so each section can receive it as parent and use its
            // ItemPool.
            PaperStruct paperStruct = new PaperStruct(pfPaperStruct.SID, pfPaperStruct.Name, itemPool);
            // Set after construction because the constructor used here takes no shuffle flag.
            paperStruct.SectionsShuffled = pfPaperStruct.SectionsShuffled;
            foreach (PFPaperStructurePartitionBase p_paperStructurePartition in pfPaperStruct.ChildStructs)
            {
                if (p_paperStructurePartition is PFSectionStruct)
                {
                    // Sections are attached in the order of the stored list.
                    paperStruct.AddChildStruct(PFSectionStruct.ToSectionStruct(p_paperStructurePartition as PFSectionStruct, paperStruct, paperStruct.ItemPool));
                }
            }

            return paperStruct;
        }



        public static string Serialize(PFPaperStruct obj)
        {
            return ProfileSerializer.SerializeXml(obj);
        }

        public static PFPaperStruct Deserialize(string text)
        {
            return ProfileSerializer.DeserializeXml<PFPaperStruct>(text);
        }


        /// <summary>
        /// XmlSerializer needs this constructor; ChildStructs is already an empty list before
        /// elements are read.
        /// </summary>
        public PFPaperStruct() { }
        public PFPaperStruct(string sid, string name, bool sectionsShuffled)
            : base(sid, name)
        {
            this.SectionsShuffled = sectionsShuffled;
        }
    }
}
