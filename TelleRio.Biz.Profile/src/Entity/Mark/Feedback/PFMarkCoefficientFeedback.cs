/*
 * Wraps one PFMarkCoefficient as the serializable form of a MarkCoefficientFeedback; the two
 * static methods convert in each direction and hand the coefficient itself to PFMarkCoefficient.
 */
using System.Xml.Serialization;
using TelleRio.Biz.Model.Mark.Feedback.Extends;

namespace TelleRio.Biz.Profile.Entity.Mark.Feedback
{
    [XmlType(TypeName = "MarkCoefficientFeedback")]
    public class PFMarkCoefficientFeedback : PFMarkFeedbackBase
    {
        /// <summary>
        /// Written as a child XML element; the parameterless constructor, which XmlSerializer uses
        /// when reading, leaves it null until the element is read.
        /// </summary>
        [XmlElement]
        public PFMarkCoefficient MarkCoefficient;

        /// <summary>
        /// 构造
        /// </summary>
        public PFMarkCoefficientFeedback() { }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="markCoefficient">PFMarkCoefficient对象</param>
        public PFMarkCoefficientFeedback(PFMarkCoefficient markCoefficient) : this()
        {
            MarkCoefficient = markCoefficient;
        }

        /// <summary>
        /// 由MarkCoefficientFeedback建立PFMarkCoefficientFeedback对象
        /// </summary>
        /// <param name="markCoefficientFeedback">MarkCoefficientFeedback</param>
        /// <returns>PFMarkCoefficientFeedback对象</returns>
        public static PFMarkCoefficientFeedback FromMarkCoefficientFeedback(MarkCoefficientFeedback markCoefficientFeedback)
        {
            // The argument must be non-null, because its MarkCoefficient is read without a check;
            // the converted coefficient is stored unchanged in the new wrapper.
            return new PFMarkCoefficientFeedback(PFMarkCoefficient.FromMarkCoefficient(markCoefficientFeedback.MarkCoefficient));
        }

        /// <summary>
        /// 由PFMarkCoefficientFeedback建立MarkCoefficientFeedback对象
        /// </summary>
        /// <param name="pfMarkCoefficientFeedback">PFMarkCoefficientFeedback</param>
        /// <returns>MarkCoefficientFeedback对象</returns>
        public static MarkCoefficientFeedback ToMarkCoefficientFeedback(PFMarkCoefficientFeedback pfMarkCoefficientFeedback)
        {
            // Mirrors the method above: the coefficient is converted back first and then passed to
            // the model constructor.
            return new MarkCoefficientFeedback(PFMarkCoefficient.ToMarkCoefficient(pfMarkCoefficientFeedback.MarkCoefficient));
        }
    }
}
