/*
 * Serializable form of a union coefficient rule: one shared feedback plus a list of simple rules.
 * Conversion in each direction handles the feedback first and then each simple rule in enumeration
 * order, so the order of the list survives a round trip.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TelleRio.Biz.Model.Item.Source;
using TelleRio.Biz.Model.Mark.Rule.Extends;
using TelleRio.Biz.Profile.Entity.Mark.Feedback;

namespace TelleRio.Biz.Profile.Entity.Mark.Rule
{
    [XmlType(TypeName = "PFUnionMarkCoefficientRule")]
    public class PFUnionMarkCoefficientRule : PFMarkCoefficientRuleBase
    {
        /// <summary>
        /// Each simple rule is written as a repeated SimpleList element directly under this rule,
        /// with no wrapping array element.
        /// </summary>
        [XmlElement]
        public List<PFSimpleMarkCoefficientRule> SimpleList;

        [XmlElement]
        public PFMarkCoefficientFeedback Feedback;

        /// <summary>
        /// 由UnionMarkCoefficientRule建立PFUnionMarkCoefficientRule对象
        /// </summary>
        /// <param name="simpleMarkCoefficientRule">UnionMarkCoefficientRule</param>
        /// <returns>PFUnionMarkCoefficientRule对象</returns>
        public static PFUnionMarkCoefficientRule FromUnionMarkCoefficientRule(UnionMarkCoefficientRule simpleMarkCoefficientRule)
        {
            // Debug.Assert runs only in debug builds; in release a null Feedback reaches
            // FromMarkCoefficientFeedback, which reads a member of it.
            System.Diagnostics.Debug.Assert(simpleMarkCoefficientRule.Feedback != null);
            var pfSimpleMarkCoefficientRule = new PFUnionMarkCoefficientRule();

            pfSimpleMarkCoefficientRule.Feedback = PFMarkCoefficientFeedback.FromMarkCoefficientFeedback(simpleMarkCoefficientRule.Feedback);

            // A new list is created on every call, so the profile object never shares a list with
            // the model rule.
            pfSimpleMarkCoefficientRule.SimpleList = new List<PFSimpleMarkCoefficientRule>();
            foreach (var w in simpleMarkCoefficientRule.simpleRules)
            {
                pfSimpleMarkCoefficientRule.SimpleList.Add(PFSimpleMarkCoefficientRule.FromSimpleMarkCoefficientRule(w));
            }

            return pfSimpleMarkCoefficientRule;
        }

        /// <summary>
        /// 由PFUnionMarkCoefficientRule建立UnionMarkCoefficientRule对象
        /// </summary>
        /// <param name="pfSimpleMarkCoefficientRule">PFUnionMarkCoefficientRule</param>
        /// <returns>UnionMarkCoefficientRule对象</returns>
        public static UnionMarkCoefficientRule ToUnionMarkCoefficientRule(PFUnionMarkCoefficientRule pfSimpleMarkCoefficientRule)
        {
            System.Diagnostics.Debug.Assert(pfSimpleMarkCoefficientRule.Feedback != null);

            // The model rule receives its feedback through the constructor, and the simple rules
            // are appended to its simpleRules collection afterwards.
            var simpleMarkCoefficientRule = new UnionMarkCoefficientRule(PFMarkCoefficientFeedback.ToMarkCoefficientFeedback(pfSimpleMarkCoefficientRule.Feedback));

            foreach (var pfw in pfSimpleMarkCoefficientRule.SimpleList)
            {
                simpleMarkCoefficientRule.simpleRules.Add(PFSimpleMarkCoefficientRule.ToSimpleMarkCoefficientRule(pfw));
            }

            return simpleMarkCoefficientRule;
        }
    }
}
