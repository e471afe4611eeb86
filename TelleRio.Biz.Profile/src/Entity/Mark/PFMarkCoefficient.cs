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
        public static PFMarkCoefficient FromMarkCoefficient(MarkCoefficient markCoefficient)
        {
            PFMarkCoefficient pMarkCoefficient = new PFMarkCoefficient(markCoefficient.Value);
            return pMarkCoefficient;
        }

        public static MarkCoefficient ToMarkCoefficient(PFMarkCoefficient pfMarkCoefficient)
        {
            MarkCoefficient mc = new MarkCoefficient(pfMarkCoefficient.Value);
            return mc;
        }



        // ------------------------------------------------------
        [System.Xml.Serialization.XmlAttribute]
        public float Value;

        public PFMarkCoefficient() { }
        public PFMarkCoefficient(float value)
        {
            this.Value = value;
        }
    }

}
