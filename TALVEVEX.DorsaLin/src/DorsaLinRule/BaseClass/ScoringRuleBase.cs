/*
 * Holds the state every scoring rule shares: the explanation text, the relation code to sibling
 * rules, operator parameters, standard answer, parse parameters, a full score, an operand object
 * and a list of child rules. Scoring itself lives only in subclasses, which override IsMatchRule
 * and write their explanation into ScoringDetail for GetScoringDetails to hand back afterwards.
 * Child rules are attached with AddScoringRule and read back through GetSubScoringRule.
 */
using System;
using System.Collections.Generic;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;

namespace TALVEVEX.DorsaLin.DorsaLinRule.BaseClass
{
    /// <summary>
    /// “单记分点”评分规则，可由多条子规则组合而成
    /// 子规则主要由以下几大部件构成：
    /// 1、评分文案：本子规则用来描述考生作答的语句，
    ///               用以向考生做评分过程与评分结果的解释
    /// 2、规则关系字：本子规则与其他规则之间的判断关系“逻辑与”还是“逻辑或”
    /// 3、文本特征：本子规则用来描述考生作答文本的、形式上的、必须要满足的特征
    /// 4、考点：本子规则用来描述考生作答内容里包含的“考点”，这些考点最好都有“标准答案”
    /// </summary>
    public class ScoringRuleBase : IScoringRule
    {
        private string scoringDetail;     //评分文案：用以向考生对评分结果的解释
        /// <summary>
        /// Only stored and exposed here; no code in this class reads it to combine results.
        /// </summary>
        private int ruleOperType;   //规则关系字

        private IScoringRuleOperator srOperator;    //可能是StringOperatorParams或者NumberOperatorParams类型的对象，包含一条子规则的参数信息
        /// <summary>
        /// 可能是KsAnswerOfString、KsAnswerOfStringList或者DoubleValue类型的对象，用来描述考生作答内容与标准答案的情况
        /// </summary>
        private IStdAnswer stdAnswer;
        private IFindParseParam findParseParam;
        /// <summary>
        /// Starts true and nothing in this class changes it, so adding child rules does not clear
        /// it; callers must set IsSingleSr themselves.
        /// </summary>
        private bool isSingleSr;    //该规则是否为单规则
        private double fullScoreOfSr;   //该条规则的总分
        private object ksAnsOperObject; //用来做运算的参数

        /// <summary>
        /// 判断该记分点是否得分的子规则集合。
        /// </summary>
        private List<IScoringRule> lstScoringRule = new List<IScoringRule>();

        public ScoringRuleBase() {
            isSingleSr = true;   //初始化没有调子规则，是一条单规则
        }

        public string ScoringDetail
        {
            get { return scoringDetail; }
            set { scoringDetail = value; }
        }

        public int RuleOperType
        {
            get { return ruleOperType; }
            set { ruleOperType = value; }
        }

        public IScoringRuleOperator SrOperator
        {
            get { return srOperator; }
            set { srOperator = value; }
        }

        public IStdAnswer StdAnswer
        {
            get { return stdAnswer; }
            set { stdAnswer = value; }
        }

        public IFindParseParam FindParseParam
        {
            get { return findParseParam; }
            set { findParseParam = value; }
        }

        public bool IsSingleSr
        {
            get { return isSingleSr; }
            set { isSingleSr = value; }
        }

        /// <summary>
        /// 当本规则是“子规则”，这里就用来传递关键字
        ///（给文本特征或者考点）作为运算的参数
        /// </summary>
        public object KsAnsOperObject
        {
            get { return ksAnsOperObject; }
            set { ksAnsOperObject = value; }
        }

        /// <summary>
        /// 是“子规则”的情形，这个属性暂时无效
        /// </summary>
        public double FullScoreOfScoringRule
        {
            get { return fullScoreOfSr; }
            set { fullScoreOfSr = value; }
        }

        /// <summary>
        /// Calling this on the base type throws NotSupportedException, so any rule that is
        /// evaluated must be a subclass that overrides it.
        /// </summary>
        public  virtual bool IsMatchRule(IKsAnswer ksAnswer){
            throw new NotSupportedException("ScoringRuleBase不支持直接评分");
        }

        /// <summary>
        /// 获取评分文案
        /// </summary>
        /// <returns>returns the scoring detail record</returns>
        public string GetScoringDetails()
        {
            // Returns whatever the last IsMatchRule call or setter left, which is null until one
            // of them has run.
            return ScoringDetail;
        }
        /// <summary>
        /// 添加子规则
        /// </summary>
        /// <param name="sr"></param>
        public void AddScoringRule(IScoringRule sr)
        {
            // No null or duplicate check is made, and children keep the order in which they were
            // added.
            lstScoringRule.Add(sr);
        }
        /// <summary>
        /// 当调用这个方法的时候，默认本规则是父规则
        /// </summary>
        /// <returns></returns>
        public List<IScoringRule> GetSubScoringRule()
        {
            // Hands out the live list rather than a copy, so a caller adding or removing entries
            // changes this rule's children.
            return lstScoringRule;
        }
    }
}
