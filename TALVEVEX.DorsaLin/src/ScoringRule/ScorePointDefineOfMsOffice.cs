/*
 * Scores an answer against a tree of rules. GetScore takes the ScoringRule, requires it to be a
 * ScoringRuleBase with at least one sub-rule, and combines its direct sub-rules by RuleOperType
 * into a full score or 0, writing a readable trace into ScoringDetails. IsMatchRuleGroup evaluates
 * each sub-rule recursively: groups combine their own children by their own RuleOperType, and
 * leaves build an answer through FindParseParam and test it with IsMatchRule. DBComScoringRule is
 * one such leaf, comparing a string or string-list answer with the standard answer through
 * StringCompareUtils.
 */
using System;
using System.Collections.Generic;

using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Welsavio12Quest;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.DorsaLinRule.StdAnswer;
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using TALVEVEX.DorsaLin.XmlParse;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.ScoringRule;

namespace TALVEVEX.DorsaLin.ScoringRule
{
    public class ScorePointDefineOfMsOffice : AbstractScorePointDefine
    {
        /// <summary>
        /// Used only by the OR branch of GetScore, to record the sub-rule exceptions it swallows.
        /// </summary>
        private ILogger log = LoggerClient.GetLogger("ScorePointDefineOfMsOffice");
        #region 重载抽象类中的方法
        /// <summary>
        /// Only this top level awards points. The result is either a full score or 0: the single
        /// sub-rule's score, the parent rule's score for AND, or the first matching sub-rule's
        /// score for OR.
        /// </summary>
        public override double GetScore(object obj, string scoringResourcePath)
        {
            int noMatchScore = 0;
            
            //1、判定判定规则类型
            //1.1、重载的方法，首先判定传进来的参数是不是 本对象在'XmlParserScoringRule'中构建的类型('包括基类型和扩展类型')
            ScoringRuleBase sr = this.ScoringRule as ScoringRuleBase;
            // A rule that is not a ScoringRuleBase, or that has no sub-rules, throws instead of
            // scoring 0.
            if (sr == null)
                throw new IllegalMarkParamException("ScorePointDefineOfMsOffice", "不是要求的ScoringRuleBase类型");
            
           
            int ruleOperType = sr.RuleOperType; //判定类型：0-表示多条取‘与操作’；1-多条取‘或操作’


            //1.2、如果有子规则，取出基类中的子规则列表
            List<IScoringRule> subScoringRuleLst = sr.GetSubScoringRule();
            if (subScoringRuleLst == null || subScoringRuleLst.Count ==0)
                throw new IllegalMarkParamException("ScorePointDefineOfMsOffice", "没有定义评分规则");

            //2、如果评判规则只有一个，则直接返回计算的分数
            if (subScoringRuleLst.Count == 1)
            {
                // With exactly one sub-rule, RuleOperType is ignored and that sub-rule's own
                // FullScoreOfScoringRule is awarded. ScoringDetails is overwritten here, while the
                // multi-rule branches append to it.
                IScoringRule subSr = subScoringRuleLst[0];
                string singleRuleMatchMsg;
                bool isMatchRule = IsMatchRuleGroup(subSr, scoringResourcePath, obj, out singleRuleMatchMsg);

                this.ScoringDetails = singleRuleMatchMsg;

                if (isMatchRule)
                {
                    ScoringDetails += "【正确】---得分为："+subSr.FullScoreOfScoringRule.ToString() + "\r\n";
                    
                    return subSr.FullScoreOfScoringRule;
                }
                else
                {
                    ScoringDetails += "【错误】---得分为：0\r\n";
                    return noMatchScore;
                }
            }


            //2、如果存在多条评分规则:
            //>>2.1、如果判分规则要求：‘复合操作符--与’
            //>>>>只要其中有一条规则不满足则得0分，只有所有评分规则都满足才得满分
            else
            {
                if (0 == ruleOperType)  //"0-表示多条取‘与操作’，
                {
                    // AND stops at the first failing sub-rule, so later ones are neither evaluated
                    // nor traced. It awards the parent's FullScoreOfScoringRule, not the sum of
                    // the children: with a parent score of 5 and children [match, fail, match],
                    // the loop breaks on the second child and returns 0. Exceptions from a
                    // sub-rule are not caught here and leave GetScore.
                    bool isMatchAllRule = true;
                    string ruleMatchMsg = "";
                    string subRuleMatchMsg = "";
                    foreach (IScoringRule subSr in subScoringRuleLst)
                    {
                        
                        bool isMatchRule = IsMatchRuleGroup(subSr, scoringResourcePath, obj, out subRuleMatchMsg);
                        ruleMatchMsg += subRuleMatchMsg;

                        if (!isMatchRule)
                        {
                            isMatchAllRule = false;
                            break;
                        }
                    }

                    if (isMatchAllRule)
                    {
                        ruleMatchMsg += "【正确】---得分为："+sr.FullScoreOfScoringRule.ToString() + "\r\n";

                        this.ScoringDetails += ruleMatchMsg;

                        return sr.FullScoreOfScoringRule;
                    }
                    else
                    {
                        ruleMatchMsg += "【错误:其中一条不满足评分规则】---得分为：0\r\n";

                        this.ScoringDetails += ruleMatchMsg; //一定要判定规则来打分

                        return noMatchScore;
                    }
                }
                //> 
                //>>2.2、如果判分规则要求为：‘复合操作符--或’
                //>>>>只要其中有一条规则满足则得满分，全部不满足则得0分

                else if (1 == ruleOperType)   //"1-多条取‘或操作’
                {
                    
                    // OR tries sub-rules in order, and the first match returns that sub-rule's own
                    // FullScoreOfScoringRule. With children scored 2 and 3 where only the second
                    // matches, the result is 3 and any children after it are skipped.
                    string ruleMatchMsg = "";
                    string subRuleMatchMsg = "";
                    foreach (IScoringRule subSr in subScoringRuleLst)
                    {
                        
                        subRuleMatchMsg = "";
                        bool isMatchRule = false;
                        // A sub-rule that throws is logged and treated as not matched, and the
                        // loop moves on to the next one. IllegalMarkParamException is logged at
                        // Info level, other exceptions at Error, so no exception leaves GetScore
                        // from this branch.
                        try
                        {
                            isMatchRule = IsMatchRuleGroup(subSr, scoringResourcePath, obj, out subRuleMatchMsg);
                        }
                        catch(IllegalMarkParamException e)
                        {
                            log.Info("判定规则时发生异常，程序继续，详细信息：\'" + e.Msg);
                            //不精细化函数的类型，这里只是记录错误，再断定错误的类型
                            
                        }
                        catch(Exception e )
                        {
                            log.Error("判定规则时发生异常，程序继续，详细信息：'" + e.Message + "'");
                        }

                        ruleMatchMsg += subRuleMatchMsg + "\r\n";

                        if (isMatchRule)
                        {
                            ruleMatchMsg += "【正确:满足上述规则,返回】---得分为：" + subSr.FullScoreOfScoringRule.ToString() + "\r\n";

                            this.ScoringDetails += ruleMatchMsg;  //一定要判定规则来打分

                            return subSr.FullScoreOfScoringRule;
                        }
                        else
                            ruleMatchMsg += "【不满足上述规则,继续判定其它规则】\r\n";
                    }

                    ruleMatchMsg += "【错误:任意规则都不满足】---得分为：0\r\n";

                    this.ScoringDetails += ruleMatchMsg; //一定要判定规则来打分
                    return noMatchScore;
                }
                else
                {
                    // A RuleOperType other than 0 or 1 scores 0 without adding anything to
                    // ScoringDetails.
                    return noMatchScore;
                }
            }
        }
        #endregion
        /// <summary>
        /// 是否满足评分规则组，本函数对规则抽象定义的核心函数
        /// </summary>
        /// <param name="subSr">评分规则：可以是规则组，也可以是单条规则</param>
        /// <param name="scoringResourcePath">评分资源路径</param>
        /// <param name="obj">考生作答内容</param>
        /// <param name="scoringMsg">评分详情</param>
        /// <returns>是否满足规则</returns>
        private bool IsMatchRuleGroup(IScoringRule subSr, string scoringResourcePath, object obj, out string scoringMsg)
        {
            // The out message is cleared first so every path, including the early returns, hands
            // back a defined string; the recursive calls below then build it up.
            scoringMsg = "";
            //0、判定subSr 本身是不是规则组
            if (!subSr.IsSingleSr)
            {
                // 1、判定子规则是不是第二层规则
                ScoringRuleBase srLvlSec = subSr as ScoringRuleBase;

                // Group rules must be ScoringRuleBase, and an empty group throws instead of
                // counting as a match or a miss.
                if (srLvlSec == null)
                    throw new IllegalMarkParamException("ScorePointDefineOfMsOffice", "不是要求的ScoringRuleBase类型");

                int ruleOperType = srLvlSec.RuleOperType; //判定类型：0-表示多条取‘与操作’；1-多条取‘或操作’
                //1.1、如果有子规则，取出基类中的子规则列表;直接取三层规则
                List<IScoringRule> subScoringRuleLst = srLvlSec.GetSubScoringRule();
                if (subScoringRuleLst == null || subScoringRuleLst.Count == 0)
                    throw new IllegalMarkParamException("ScorePointDefineOfMsOffice", "没有定义评分规则");

                //2、如果评判规则只有一个，则直接返回计算的分数
                if (subScoringRuleLst.Count == 1)
                {
                    // A one-child group passes straight through to its child, ignoring its own
                    // RuleOperType; recursion has no depth limit, so nested groups are handled the
                    // same way.
                    IScoringRule thirdLvlSubSr = subScoringRuleLst[0];
                    //从知识点列表中解析获得参数
                    return IsMatchRuleGroup(thirdLvlSubSr, scoringResourcePath, obj, out scoringMsg);
                }
                else
                {
                    //不论是第二层,取的是第三层的判定结果
                    string tscoringMsg = "";
                  
                    //>>2.1、如果判分规则要求：‘复合操作符--与’
                    //>>>>只要其中有一条规则不满足则得0分，只有所有评分规则都满足才得满分
                    if (0 == ruleOperType)  //"0-表示多条取‘与操作’，
                    {
                        // AND inside a group stops at the first miss. Children [match, miss,
                        // match] give a trace of 本规则满足… then 本规则不满足… and return false, and the
                        // third child is never evaluated.
                        bool isMatchAllRule = true;
                        foreach (IScoringRule rule in subScoringRuleLst)
                        {
                            IScoringRule srThirdLvl = rule;
                            bool isMatchRule = IsMatchRuleGroup(srThirdLvl, scoringResourcePath, obj, out tscoringMsg);

                            if (isMatchRule == false)
                            {
                                scoringMsg += "本规则不满足。"+tscoringMsg;
                                isMatchAllRule = false;
                                break;
                            }

                            scoringMsg += "本规则满足。"+tscoringMsg;
                        }

                        if (isMatchAllRule)
                            scoringMsg += "满足本复合规则所有规则【AND操作符】。\r\n";
                        else
                            scoringMsg += "不满足本复合规则所要求规则【AND操作符】。\r\n";
                        
                        return isMatchAllRule;
                    }
                    //> 
                    //>>2.2、如果判分规则要求为：‘复合操作符--或’
                    //>>>>只要其中有一条规则满足则得满分，全部不满足则得0分

                    else if (1 == ruleOperType)   //"1-多条取‘或操作’
                    {
                      
                        // OR inside a group returns true at the first matching child, and the
                        // trace keeps the messages of every child tried up to that point.
                        foreach (IScoringRule rule in subScoringRuleLst)
                        {
                            IScoringRule srThirdLvl = rule;
                            bool isMatchRule = IsMatchRuleGroup(srThirdLvl, scoringResourcePath, obj, out tscoringMsg);
                            scoringMsg += tscoringMsg;

                            if (isMatchRule)
                            {
                                scoringMsg += "满足本条规则【OR操作符】。";
                                return true;
                            }
                        }

                        return false;
                    }
                }

                // Reached only for a multi-child group whose RuleOperType is neither 0 nor 1; such
                // a group never matches.
                return false;
            }

            //直接返回三级规则评判结果
            else
            {
                // A leaf without a FindParseParam cannot build an answer, so it counts as a miss
                // with an empty message. Otherwise GetKsAnswer turns the raw answer and resource
                // path into the IKsAnswer that IsMatchRule tests, and GetScoringDetails is read
                // only after the match has run.
                IFindParseParam findParseParam = subSr.FindParseParam;
                if (findParseParam == null)
                    return false;

                IKsAnswer ksAnswer = subSr.FindParseParam.GetKsAnswer(obj, scoringResourcePath);
                bool isMatchRule = subSr.IsMatchRule(ksAnswer);

                scoringMsg += subSr.GetScoringDetails() + "\r\n";

                return isMatchRule;
            }
        }

    }


    /// <summary>
    /// 扩展的函数，用于处理数据库的评分分析
    /// </summary>
    public class DBComScoringRule : ScoringRuleBase
    {
        private ILogger log = LoggerClient.GetLogger("DBComScoringRule");

        /// <summary>
        /// Leaf rule that compares a string answer, or a list of strings, with the standard answer
        /// using the StringOperatorParams held in SrOperator. ScoringDetail is rebuilt on each
        /// call: first the standard answer, then either a read error or the answer and the
        /// comparison details.
        /// </summary>
        public override bool IsMatchRule(IKsAnswer ksAnswer)
        {
            // A wrong operator type, or an answer of neither supported type, throws instead of
            // returning false. GetScore's OR branch catches and logs this, while its other
            // branches let it propagate.
            StringOperatorParams tso = SrOperator as StringOperatorParams;

            if (tso == null)
                throw new IllegalMarkParamException("DBComScoringRule",
                    "不是要求的StringOperatorParams类型");

            KsAnswerOfString tksAnsStr = ksAnswer as KsAnswerOfString;
            KsAnswerOfStringList tksAnsStrLst = ksAnswer as KsAnswerOfStringList;
            if (tksAnsStr == null && tksAnsStrLst == null)
            {
                string errMsg = "考生作答为空或不是指定的对象";
                log.Debug(errMsg);
                throw new IllegalMarkParamException("DBComScoringRule", errMsg);
               
            }

            ScoringDetail = "标准答案为：'" + this.StdAnswer.GetStdAnswerToString() + "'\r\n";

            log.Debug(ScoringDetail);
            // A single-string answer is handled here; a string-list answer goes to the else
            // branch.
            if (tksAnsStr != null)
            {
                string srln = tksAnsStr.KsAnswerTxt;

                // An answer carrying ErrInfo is a miss before any comparison is made.
                if (!string.IsNullOrEmpty(tksAnsStr.ErrInfo))
                {
                    ScoringDetail += "读取作答属性出错：'" + tksAnsStr.ErrInfo + "'。\r\n";
                    return false;
                }

                ScoringDetail += "考生作答为：'" + tksAnsStr.GetKsAnswerInfo() + "'\r\n";
                CompareResultInfo compareResult = StringCompareUtils.IsEqualStdAnswer(tso, srln, StdAnswer);
                ScoringDetail += compareResult.CompareDetails;

                return compareResult.Result;
            }
            else
            {
                if (!string.IsNullOrEmpty(tksAnsStrLst.ErrInfo))
                {
                    ScoringDetail += "读取作答属性出错：'" + tksAnsStrLst.ErrInfo + "'。\r\n";
                    return false;
                }

                ScoringDetail += "考生作答为：'" + tksAnsStrLst.GetKsAnswerInfo() + "'\r\n";

                //之所以要带着 tso,是要利用里面的判定分隔符号
                CompareResultInfo compareResult =
                    StringCompareUtils.IsEqualStdAnswerLst(tso, tksAnsStrLst, StdAnswer);
                ScoringDetail += compareResult.CompareDetails;
                return compareResult.Result;
            }
        }
    }
}
