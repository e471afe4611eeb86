/*
 * Builds scoring rule objects from scoring XML. PaseSrXml turns a rule-group element into a
 * ScoringRuleBase, recursing into nested groups and calling buildSocringRule for each rule. Each
 * rule gets its find parameters from the subclass's ParseFindParam, its comparison options from
 * ParseSrOperator, and a single or list standard answer. Element names are matched
 * case-insensitively against XmlScoringResource constants, and unknown elements are skipped.
 */
using System;
using System.Globalization;
using System.Xml;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using TALVEVEX.DorsaLin.DorsaLinRule.Office;
using TALVEVEX.DorsaLin.DorsaLinRule.StdAnswer;
using TALVEVEX.DorsaLin.ScoringRule;

namespace TALVEVEX.DorsaLin.DorsaLinRule
{
    /// <summary>
    /// 评分规则XML解析基类：MarkRuleGroup(规则组，可嵌套) → MarkRule → FindParams/OperatorParam/StdAnswer。
    /// 各题型只需实现ParseFindParam解析自己的查找参数。
    /// </summary>
    public abstract class ParseScoringRuleBase
    {
        /// <summary>
        /// 文件组的解析类型，由工厂在创建解析器时给出
        /// </summary>
        public int ParseType { get; set; }

        /// <summary>
        /// 解析一个规则组：组的RuleOperType(0与,1或)与FullScore，子规则与子规则组按文档顺序加入；
        /// 没有FullScore的子规则取组的分值
        /// </summary>
        public IScoringRule PaseSrXml(XmlElement xe)
        {
            ScoringRuleBase group = new ScoringRuleBase();
            group.IsSingleSr = false;
            // A missing or non-integer RuleOperType parses as 0.
            group.RuleOperType = ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.RuleOperType));
            // A group without a parseable FullScore gets 0.
            group.FullScoreOfScoringRule = ParseScore(xe, 0);

            foreach (XmlNode xn in xe.ChildNodes)
            {
                XmlElement xeChild = xn as XmlElement;
                // Text, comment and whitespace nodes are skipped.
                if (xeChild == null)
                    continue;
                IScoringRule sub;
                if (xn.Name.Equals(XmlScoringResource.MarkRuleGroup, StringComparison.OrdinalIgnoreCase))
                    sub = PaseSrXml(xeChild);
                else if (xn.Name.Equals(XmlScoringResource.MarkRule, StringComparison.OrdinalIgnoreCase))
                    sub = buildSocringRule(xeChild);
                else
                    continue;
                // Children are parsed before this assignment, so the rules of a nested group
                // without FullScore default to 0 while the group itself then takes the parent's
                // score; with a parent of 10, the nested group gets 10 and its unscored rule gets
                // 0.
                sub.FullScoreOfScoringRule = ParseScore(xeChild, group.FullScoreOfScoringRule);
                group.AddScoringRule(sub);
            }
            return group;
        }

        protected abstract IFindParseParam ParseFindParam(XmlElement xe);

        /// <summary>
        /// 解析一条规则
        /// </summary>
        protected virtual IScoringRule buildSocringRule(XmlElement xe)
        {
            // Each rule starts with default StringOperatorParams (equality, case- and
            // space-sensitive, split on ","), so a rule without OperatorParam can still compare.
            WordSimpleScoringRule scoringRule = new WordSimpleScoringRule();
            scoringRule.SrOperator = new StringOperatorParams();

            foreach (XmlNode xn in xe.ChildNodes)
            {
                XmlElement xeChild = xn as XmlElement;
                if (xeChild == null)
                    continue;

                if (xn.Name.Equals(XmlScoringResource.FindParams, StringComparison.OrdinalIgnoreCase))
                {
                    // If an element type repeats within a rule, the last one wins; a rule without
                    // FindParams leaves FindParseParam unassigned here.
                    scoringRule.FindParseParam = ParseFindParam(xeChild);
                }
                else if (xn.Name.Equals(XmlScoringResource.OperatorParam, StringComparison.OrdinalIgnoreCase))
                {
                    scoringRule.SrOperator = ParseSrOperator(xeChild);
                }
                else if (xn.Name.Equals(XmlScoringResource.StdAnswer, StringComparison.OrdinalIgnoreCase))
                {
                    // AnsType "1" selects a list of alternative values; any other value, including
                    // a missing attribute, gives a single-value answer.
                    if (xeChild.GetAttribute(XmlScoringResource.AnsType) == "1")
                        scoringRule.StdAnswer = ParseStdAnswerList(xeChild);
                    else
                        scoringRule.StdAnswer = ParseStdAnswer(xeChild);
                }
            }
            return scoringRule;
        }

        protected IScoringRuleOperator ParseSrOperator(XmlElement xe)
        {
            StringOperatorParams p = new StringOperatorParams();
            // A missing CompareType parses as 0 (equality), and each flag is on only for the exact
            // text "1".
            p.CompareType = ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.CompareType));
            p.IgnoreCase = xe.GetAttribute(XmlScoringResource.IgnoreCase) == "1";
            p.IgnoreSpace = xe.GetAttribute(XmlScoringResource.IgnoreSpace) == "1";
            // SplitChar is replaced only when the attribute exists, so an explicit empty value
            // turns off splitting in GetStdValues while an absent one keeps ",".
            if (xe.HasAttribute(XmlScoringResource.SplitChar))
                p.SplitChar = xe.GetAttribute(XmlScoringResource.SplitChar);
            return p;
        }

        /// <summary>
        /// 单值标准答案：Value子元素的文本(没有Value子元素时取元素文本)及Value_Desc说明
        /// </summary>
        protected OfficeStdAnswer ParseStdAnswer(XmlElement xe)
        {
            OfficeStdAnswer stdAnswer = new OfficeStdAnswer();
            XmlElement value = FindChild(xe, XmlScoringResource.Value);
            // Only the first Value child is used; without one, the whole element text becomes the
            // answer, including any description child's text.
            stdAnswer.StdAnswerText = value != null ? value.InnerText : xe.InnerText;
            XmlElement desc = FindChild(xe, XmlScoringResource.ValueDesc);
            if (desc != null)
                stdAnswer.StdAnswerValueDesc = desc.InnerText;
            return stdAnswer;
        }

        /// <summary>
        /// 列表标准答案：每个Value子元素一个可选值
        /// </summary>
        protected virtual StringListStdAnswer ParseStdAnswerList(XmlElement xe)
        {
            StringListStdAnswer stdAnswer = new StringListStdAnswer();
            foreach (XmlNode xn in xe.ChildNodes)
            {
                if (!(xn is XmlElement))
                    continue;
                if (xn.Name.Equals(XmlScoringResource.Value, StringComparison.OrdinalIgnoreCase))
                    stdAnswer.StdAnswerLst.Add(xn.InnerText);
                else if (xn.Name.Equals(XmlScoringResource.ValueDesc, StringComparison.OrdinalIgnoreCase))
                    stdAnswer.StdAnswerValueDesc = xn.InnerText;
            }
            return stdAnswer;
        }

        /// <summary>
        /// 查找参数中的考点属性：PropKey、PropKeyParam、PropKeyDesc
        /// </summary>
        protected OfficePropValueBase SetStdAnswer(XmlElement xe)
        {
            OfficePropValueBase opvb = new OfficePropValueBase();
            opvb.PropKey = xe.GetAttribute(XmlScoringResource.PropKey);
            opvb.PropVal = xe.GetAttribute(XmlScoringResource.PropKeyParam);
            opvb.PropValDesc = xe.GetAttribute(XmlScoringResource.PropKeyDesc);
            return opvb;
        }

        private static double ParseScore(XmlElement xe, double defaultScore)
        {
            double score;
            // Parsed with the invariant culture, so "2.5" is 2.5 whatever the locale; missing or
            // bad text gives the default.
            return double.TryParse(xe.GetAttribute(XmlScoringResource.FullScore), NumberStyles.Float, CultureInfo.InvariantCulture, out score)
                ? score : defaultScore;
        }

        private static XmlElement FindChild(XmlElement xe, string name)
        {
            foreach (XmlNode xn in xe.ChildNodes)
            {
                // Names compare case-insensitively, and the first matching element is returned;
                // null means no match.
                if (xn is XmlElement && xn.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
                    return (XmlElement)xn;
            }
            return null;
        }
    }
}
