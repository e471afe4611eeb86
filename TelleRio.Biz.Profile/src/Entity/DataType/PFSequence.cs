/*
 * Holds one integer for XML serialization under the type name Sequence, with the number written as
 * a Value attribute rather than as a child element.
 */
using System.Xml.Serialization;
using TelleRio.Biz.Profile.Entity;
using TelleRio.Biz.Profile.Entity.DataType;
using TelleRio.Biz.Profile.Entity.Paper.Chapter.Complex;
using TelleRio.Biz.Profile.Entity.Paper.Chapter.Complex.Group;
using TelleRio.Biz.Profile.Entity.Paper.Chapter.SeqGenerate;
using TelleRio.Biz.Profile.Entity.Paper.Node;
using TelleRio.Biz.Profile.Entity.Paper.Node.Complex;
using TelleRio.Biz.Profile.Entity.Paper.Node.Item;
using TelleRio.Biz.Profile.Entity.Paper.Page;
using TelleRio.Biz.Model.Parameter;
using TelleRio.Biz.Model.Parameter.Extends;
using TelleRio.Biz.Model.Parameter.Extends.Enums;

namespace TelleRio.Biz.Profile.Entity.DataType
{
    [XmlType(TypeName = "Sequence")]
    public class PFSequence
    {
        [XmlAttribute]
        public int Value;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances while
        /// reading, so Value stays 0 when the attribute is absent.
        /// </summary>
        public PFSequence() { }

        public PFSequence(int value)
            : this()
        {
            this.Value = value;
        }
    }
}
