/*
 * Converts mark feedback between model and profile forms by runtime type, with
 * PFMarkCoefficientFeedback as the only supported subtype in each direction.
 */
using System;
using System.Xml.Serialization;
using TelleRio.Biz.Model.Mark.Feedback;
using TelleRio.Biz.Model.Mark.Feedback.Extends;

namespace TelleRio.Biz.Profile.Entity.Mark.Feedback
{
    [XmlType(TypeName = "MarkFeedback")]
    [XmlInclude(typeof(PFMarkCoefficientFeedback))]
    public class PFMarkFeedbackBase
    {
        public static PFMarkFeedbackBase FromMarkFeedback(MarkFeedbackBase markFeedback)
        {
            // Null maps to null here, so an absent feedback passes through, whereas the item-spec
            // and display-view converters throw on null.
            if (markFeedback == null)
            {
                return null;
            }

            // Any non-null subtype other than MarkCoefficientFeedback throws ArgumentException; a
            // new subtype needs a branch here, one in ToMarkFeedback and an XmlInclude on the
            // class.
            if (markFeedback is MarkCoefficientFeedback)
            {
                return PFMarkCoefficientFeedback.FromMarkCoefficientFeedback(markFeedback as MarkCoefficientFeedback);
            }
            else
            {
                // 不支持的类型
                throw new ArgumentException();
            }
        }

        public static MarkFeedbackBase ToMarkFeedback(PFMarkFeedbackBase pfMarkFeedback)
        {
            if (pfMarkFeedback == null)
            {
                return null;
            }

            if (pfMarkFeedback is PFMarkCoefficientFeedback)
            {
                return PFMarkCoefficientFeedback.ToMarkCoefficientFeedback(pfMarkFeedback as PFMarkCoefficientFeedback);
            }
            else
            {
                // 不支持的类型
                throw new ArgumentException();
            }
        }
    }
}
