/*
 * Shared base for the XML forms of paper, section and item partitions, holding their SID and name
 * as attributes; the XmlInclude list tells XmlSerializer which derived types may appear where this
 * base is declared.
 */
using System.Xml.Serialization;

using TelleRio.Biz.Model.Paper.Struct;

namespace TelleRio.Biz.Profile.Entity.Paper.Struct
{
    /// <summary>
    /// PF == ProFile
    /// </summary>
    [XmlType(TypeName = "PaperStructurePartitionBase")]
    [XmlInclude(typeof(PFPaperStruct))]
    [XmlInclude(typeof(PFSectionStruct))]
    [XmlInclude(typeof(PFItemStruct))]
    public abstract class PFPaperStructurePartitionBase
    {
        [XmlAttribute]
        public string SID;

        [XmlAttribute]
        public string Name;

        public PFPaperStructurePartitionBase()
        {
        }

        public PFPaperStructurePartitionBase(string sid, string name)
            : this()
        {
            SID = sid;
            Name = name;
        }
    }
}
