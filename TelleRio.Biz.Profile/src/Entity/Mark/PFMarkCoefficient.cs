/*
 * Converts a mark coefficient to and from an XML-serializable form that holds only its float
 * Value, written as an attribute of the MarkCoefficient element.
 */
using TelleRio.Biz.Model;
using TelleRio.Biz.Model.Mark.Coefficient;

namespace TelleRio.Biz.Profile.Entity.Mark
{
    /// <summary>
    /// Carries a single float value as an XML attribute.
    /// </summary>
    [System.Xml.Serialization.XmlType(TypeName = "MarkCoefficient")]
    public class PFMarkCoefficient
    {
        /// <summary>
        /// Neither converter checks its argument, so passing null throws.
        /// </summary>
        public static PFMarkCoefficient FromMarkCoefficient(MarkCoefficient markCoefficient)
        {
            return new PFMarkCoefficient(markCoefficient.Value);
        }

        public static MarkCoefficient ToMarkCoefficient(PFMarkCoefficient pfMarkCoefficient)
        {
            return new MarkCoefficient(pfMarkCoefficient.Value);
        }



        // ------------------------------------------------------
        [System.Xml.Serialization.XmlAttribute]
        public float Value;

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create the object when
        /// reading.
        /// </summary>
        public PFMarkCoefficient() { }
        public PFMarkCoefficient(float value)
        {
            this.Value = value;
        }
    }

}
