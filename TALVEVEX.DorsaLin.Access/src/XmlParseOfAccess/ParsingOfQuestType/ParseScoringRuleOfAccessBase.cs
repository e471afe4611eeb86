/*
 * Builds one DBComScoringRule from a rule element by walking its direct children. It hands the
 * find, operator and standard answer elements to parsing hooks from ParseScoringRuleBase; the
 * shown subclasses override only ParseFindParam.
 */
using System;
using System.Xml;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.ScoringRule;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;

namespace TALVEVEX.DorsaLin.Access.XmlParseOfAccess.ParsingOfQuestType
{

    public abstract class ParseScoringRuleOfAccessBase : ParseScoringRuleBase
    {
        protected override IScoringRule buildSocringRule(XmlElement xe)
        {
            DBComScoringRule scoringRule = new DBComScoringRule();

            foreach (XmlNode xn in xe.ChildNodes)
            {
                XmlElement xeChild = xn as XmlElement;

                // Text, comment and other non-element children are skipped.
                if (xeChild == null)
                {
                    continue;
                }

                // Names match ignoring case; a repeated element replaces the value set by the
                // earlier one.
                if (xn.Name.Equals(XmlScoringResource.FindParams, StringComparison.OrdinalIgnoreCase))
                {
                    scoringRule.FindParseParam = ParseFindParam(xeChild);
                }
                else if (xn.Name.Equals(XmlScoringResource.OperatorParam, StringComparison.OrdinalIgnoreCase))
                {
                    scoringRule.SrOperator = ParseSrOperator(xeChild);
                }
                else if (xn.Name.Equals(XmlScoringResource.StdAnswer, StringComparison.OrdinalIgnoreCase))
                {
                    string ansType = xeChild.GetAttribute(XmlScoringResource.AnsType);
                    // An absent or empty AnsType, or "0", gives a single answer, and "1" gives a
                    // list; any other value leaves StdAnswer unset.
                    if (string.IsNullOrEmpty(ansType) || ansType.Equals("0"))
                    {
                        scoringRule.StdAnswer = ParseStdAnswer(xeChild);
                    }
                    else if (ansType.Equals("1"))
                    {
                        scoringRule.StdAnswer = ParseStdAnswerList(xeChild);
                    }
                }
            }

            return scoringRule;
        }
    }

}
