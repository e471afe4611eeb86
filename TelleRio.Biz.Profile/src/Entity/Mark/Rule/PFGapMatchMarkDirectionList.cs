/*
 * Pairs a string Key, written as an XML attribute, with a list of PFSimpleMarkCoefficientRule
 * entries written as repeated Value elements; being a struct, a default instance has a null list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TelleRio.Biz.Profile.Entity.Mark.Rule
{
    [XmlType(TypeName = "PFGapMatchMarkDirectionList")]
    public struct PFGapMatchMarkDirectionList
    {
        [XmlAttribute("Key")]
        public string Key;

        [XmlElement("Value")]
        public List<PFSimpleMarkCoefficientRule> Value;
    }
}
