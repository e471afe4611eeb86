/*
 * Builds one scoring rule from an XML element for every Visual FoxPro question type. It walks the
 * element's children and hands each one to a parsing step chosen by tag name. Find parameters go
 * to the subclass's ParseFindParam, which picks the concrete parameter class. Operator and
 * standard-answer parsing are inherited.
 */
using System;
using System.Xml;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using TALVEVEX.DorsaLin.ScoringRule;

namespace TALVEVEX.DorsaLin.VisualFoxPro.XmlParseOfVfp.ParsingOfQuestType
{
    /// <summary>
    /// vfp的题型类库基类
    /// </summary>
    public abstract class ParseScoringRuleOfVfpBase : ParseScoringRuleBase
    {
       

        /// <summary>
        ///  构建评分规则
        /// </summary>
        /// <param name="xe"> </param>
        /// <returns> </returns>
        protected override IScoringRule buildSocringRule(XmlElement xe)
        {
            var scoringRule = new DBComScoringRule();
            // Text, comment and other non-element children are skipped. Tag names match ignoring
            // case, and a later child with the same tag overwrites the earlier result.
            foreach (XmlNode xn in xe.ChildNodes)
            {
                var xe1 = xn as XmlElement;
                if (xe1 == null) continue;
                if (xn.Name.Equals(XmlScoringResource.FindParams, StringComparison.OrdinalIgnoreCase)) //构建FindParseParams部分
                    scoringRule.FindParseParam = this.ParseFindParam(xe1);
                else if (xn.Name.Equals(XmlScoringResource.OperatorParam, StringComparison.OrdinalIgnoreCase)) //构建Operator部分
                    scoringRule.SrOperator = this.ParseSrOperator(xe1);
                else if (xn.Name.Equals(XmlScoringResource.StdAnswer, StringComparison.OrdinalIgnoreCase))
                {
                    var stdAnswerType = xe1.GetAttribute(XmlScoringResource.AnsType);
                    // A missing or empty AnsType, or 0, means a single standard answer and 1 means
                    // a list. Any other value leaves StdAnswer unset.
                    if (string.IsNullOrEmpty(stdAnswerType) || "0".Equals(stdAnswerType))
                        scoringRule.StdAnswer = (IStdAnswer) this.ParseStdAnswer(xe1);
                    else if ("1".Equals(stdAnswerType))
                        scoringRule.StdAnswer = (IStdAnswer) this.ParseStdAnswerList(xe1);
                }
                //构建StdAnswer
            }
            return scoringRule;
        }

        
    }
}
