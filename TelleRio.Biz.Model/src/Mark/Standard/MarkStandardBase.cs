/*
 * Abstract base for a marking standard. Subclasses supply its SID, the capture points it covers,
 * its markability, its maximum coefficient and the Mark step that turns answers into feedback. The
 * description and rule list have empty defaults.
 */
using System;
using TelleRio.Biz.Model.Mark.Answer;
using TelleRio.Biz.Model.Mark.Feedback;
using TelleRio.Biz.Model.Mark.Rule;
using TelleRio.Biz.Model.Mark.Rule.Set;
using TelleRio.Biz.Model.Mark.Coefficient;
using TelleRio.Biz.Model.Mark.Answer.Set;
using TelleRio.Infrastructure.DataType;

using TelleRio.Support.Functions;

using System.Xml.Serialization;

namespace TelleRio.Biz.Model.Mark.Standard
{
    public abstract class MarkStandardBase
    {
        public static string MakeSID()
        {
            // New identifiers come from SIDObject.NewSID.
            return SIDObject.NewSID();
        }

        public virtual string GetDescription() { return string.Empty; }

        /// <summary>
        /// Each call returns a fresh empty MarkRuleList unless overridden, so adding to the result
        /// changes nothing kept by the standard.
        /// </summary>
        public virtual IMarkRuleCollection GetMarkRules() { return new MarkRuleList(); }

        public abstract string GetSID();

        public abstract IdentifierList GetCapturePointSIDs();

        public abstract MarkFeedbackBase Mark(IMarkAnswerCollection markAnswers);

        public abstract Boolean IsMarkable();

        public abstract MarkCoefficient GetMaxMarkCoefficient();
    }
}
