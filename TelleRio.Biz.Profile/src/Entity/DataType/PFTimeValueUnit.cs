/*
 * Declares four units, from millisecond to hour, which XML serialization writes under the type
 * name TimeValueUnit.
 */
using System.Xml.Serialization;

namespace TelleRio.Biz.Profile.Entity.DataType
{
    /// <summary>
    ///内容：PFTimeValue
    /// </summary>
    [XmlType(TypeName = "TimeValueUnit")]
    public enum PFTimeValueUnit
    {
        Millisecond,
        Second,
        Minute,
        Hour
    }
}
