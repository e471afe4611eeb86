/*
 * Holds one string identifier that the XML serializer writes as an attribute of an element named
 * Identifier.
 */
using TelleRio.Biz.Model;
using TelleRio.Biz.Model.DataType;

namespace TelleRio.Biz.Profile.Entity.DataType
{
    [System.Xml.Serialization.XmlType(TypeName = "Identifier")]
    public class PFIdentifier
    {
        /// <summary>
        /// XmlSerializer builds instances through this constructor, and SID stays null until the
        /// attribute is read.
        /// </summary>
        public PFIdentifier() { }

        public PFIdentifier(string sid)
        {
            this.SID = sid;
        }

        // ------------------------------------------------------
        [System.Xml.Serialization.XmlAttribute]
        public string SID;
    }


}
