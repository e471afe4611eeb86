/*
 * Declares the rule contracts scoring is built on. A rule is either a leaf, tested by IsMatchRule
 * on an answer obtained from FindParseParam, or a group whose sub-rules are combined according to
 * RuleOperType. Sub-rules are added with AddScoringRule and read with GetSubScoringRule.
 */
using System.Collections.Generic;

using TALVEVEX.DorsaLin.DorsaLinRule.StdAnswer;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;

namespace TALVEVEX.DorsaLin.DorsaLinRule
{
    public interface IScoringRuleOperator
    {
        string GetScoringRuleOperDesc();
    }
    public interface IScoringRule
    {
        object KsAnsOperObject { get; set; }
        string ScoringDetail { get; set; }
        int RuleOperType { get; set; }
        IScoringRuleOperator SrOperator { get; set; }
        IStdAnswer StdAnswer { get; set; }
        IFindParseParam FindParseParam { get; set; }

        /// <summary>
        /// False marks a group whose sub-rules are evaluated and combined; true marks a leaf that
        /// IsMatchRule tests directly.
        /// </summary>
        bool IsSingleSr { get; set; }

        double FullScoreOfScoringRule { get; set; }

        bool IsMatchRule(IKsAnswer ksAnswer);   //objFind(考生作答)  返回是否满足规则
        string GetScoringDetails();

        void AddScoringRule(IScoringRule sr);
        System.Collections.Generic.List<IScoringRule> GetSubScoringRule();
    }
}
