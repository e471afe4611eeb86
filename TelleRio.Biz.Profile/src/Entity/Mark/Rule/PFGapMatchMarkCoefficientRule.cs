/*
 * Converts a gap-match coefficient rule to and from its XML form. Feedback and the comparison
 * answer go through their own PF types. The rule's keyed groups of simple rules are flattened into
 * a list of key/value entries, one per key, each holding its converted simple rules in the same
 * order. The reverse method rebuilds each group and adds it back under its key.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using TelleRio.Biz.Model.Mark.ExpressionRule;
using TelleRio.Biz.Model.Mark.Rule.Extends;
using TelleRio.Biz.Profile;
using TelleRio.Biz.Profile.Entity.Mark.Answer;
using TelleRio.Biz.Profile.Entity.Mark.Feedback;

namespace TelleRio.Biz.Profile.Entity.Mark.Rule
{
    /// <summary>
    /// PF == ProFile
    /// </summary>
    [XmlType(TypeName = "PFGapMatchMarkCoefficientRule")]
    public class PFGapMatchMarkCoefficientRule : PFMarkCoefficientRuleBase
    {
        [XmlElement]
        public PFMarkAnswer Comparison;

        [XmlElement]
        public List<PFGapMatchMarkDirectionList> SimpleDiction;

        [XmlElement]
        public PFMarkCoefficientFeedback Feedback;

        public static PFGapMatchMarkCoefficientRule FromGapMatchMarkCoefficientRule(
            GapMatchMarkCoefficientRule simpleMarkCoefficientRule)
        {
            // Debug.Assert only runs in debug builds, so in a release build a null Feedback
            // reaches the converter unchecked.
            System.Diagnostics.Debug.Assert(simpleMarkCoefficientRule.Feedback != null);

            PFGapMatchMarkCoefficientRule pfme = new PFGapMatchMarkCoefficientRule();

            pfme.Feedback = PFMarkCoefficientFeedback.FromMarkCoefficientFeedback(simpleMarkCoefficientRule.Feedback);

            pfme.Comparison = PFMarkAnswer.FromMarkAnswer(simpleMarkCoefficientRule.Comparison);

            // The keyed groups are flattened into a plain list so XmlSerializer can write them;
            // for example, keys "A" with 2 rules and "B" with 1 produce two entries holding 2 and
            // 1 rules.
            pfme.SimpleDiction = new List<PFGapMatchMarkDirectionList>();
            foreach (KeyValuePair<string, List<SimpleMarkCoefficientRule>> kvp in simpleMarkCoefficientRule.simpleRules)
            {
                List<PFSimpleMarkCoefficientRule> simpleRules = new List<PFSimpleMarkCoefficientRule>();

                foreach (SimpleMarkCoefficientRule oneRule in kvp.Value)
                {
                    simpleRules.Add(PFSimpleMarkCoefficientRule.FromSimpleMarkCoefficientRule(oneRule));

                }

                PFGapMatchMarkDirectionList gapMatchMarkDirectionList = new PFGapMatchMarkDirectionList { Key = kvp.Key, Value = simpleRules };

                pfme.SimpleDiction.Add(gapMatchMarkDirectionList);
            }

            return pfme;
        }

        public static GapMatchMarkCoefficientRule ToGapMatchMarkCoefficientRule(PFGapMatchMarkCoefficientRule pfSimpleMarkCoefficientRule)
        {
            System.Diagnostics.Debug.Assert(pfSimpleMarkCoefficientRule.Feedback != null);

            // The rule is built with its feedback and comparison first; its simpleRules collection
            // is then filled one key at a time, in the order the entries appear in the XML.
            GapMatchMarkCoefficientRule simpleMarkCoefficientRule = new GapMatchMarkCoefficientRule(
                PFMarkCoefficientFeedback.ToMarkCoefficientFeedback(pfSimpleMarkCoefficientRule.Feedback),
                PFMarkAnswer.ToMarkAnswer(pfSimpleMarkCoefficientRule.Comparison));

            foreach (PFGapMatchMarkDirectionList directionList in pfSimpleMarkCoefficientRule.SimpleDiction)
            {
                List<SimpleMarkCoefficientRule> simpleRules = new List<SimpleMarkCoefficientRule>();

                foreach (PFSimpleMarkCoefficientRule pfSimpleRule in directionList.Value)
                {
                    simpleRules.Add(PFSimpleMarkCoefficientRule.ToSimpleMarkCoefficientRule(pfSimpleRule));
                }

                simpleMarkCoefficientRule.simpleRules.Add(directionList.Key, simpleRules);
            }


            return simpleMarkCoefficientRule;
        } 
    }
}
