/*
 * Builds a Quest from a basic operation and network scoring file loaded through SysUtils, taking
 * the quest code from the root. Each element child of the root becomes a ScorePointGroup. Each
 * element child of a group becomes one score point, whose rule comes from the parser
 * OperNetXmlSimpleFactory picks by WepType. A missing file, an unknown WepType, or a score point
 * without a rule stops the whole parse with an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.ScoringRule;
using TALVEVEX.DorsaLin.Welsavio12Quest;
using TALVEVEX.DorsaLin.BasicOperAndNet.QuestItem;

namespace TALVEVEX.DorsaLin.BasicOperAndNet.XmlParseOfOan
{
    /// <summary>
    /// 读取基本操作与网络题的评分文件：根节点 → 文件组(FileName、DetermineFile、JudgeAnswerFolder) → 评分点(WepType) → MarkRuleGroup
    /// </summary>
    public class OperNetParseQuestScoreXml
    {
        public Quest ParseXml(string xmlFile, int isDecrypt = 0)
        {
            if (!File.Exists(xmlFile))
            {
                throw new Exception("未找到评分资源文件:‘" + xmlFile + "'");
            }
            QuestOfOperNet quest = new QuestOfOperNet();
            XmlDocument xmlDoc = SysUtils.DecryptOfWelsavioScoringXmlFile(xmlFile, isDecrypt);
            XmlElement rootNode = (XmlElement)xmlDoc.SelectSingleNode(XmlScoringResource.RootNodeName);
            quest.QuestCode = rootNode.GetAttribute(XmlScoringResource.QuestCode);

            List<ScorePointGroup> spGroupLst = new List<ScorePointGroup>();
            // Element children are taken in document order whatever their tag; comments and text
            // nodes are skipped.
            foreach (XmlNode fileNode in rootNode.ChildNodes)
            {
                XmlElement fileElement = fileNode as XmlElement;
                if (fileElement == null)
                    continue;
                ScorePointGroup spGroup = new ScorePointGroup();
                spGroup.FileName = fileElement.GetAttribute(XmlScoringResource.FileName);
                spGroup.DetermineFile = fileElement.GetAttribute(XmlScoringResource.DetermineFile);
                spGroup.JudgeAnswerFolder = fileElement.GetAttribute(XmlScoringResource.JudgeAnswerFolder);
                spGroup.ParseType = StringUtils.SetFindParam(fileElement.GetAttribute(XmlScoringResource.ParseType));

                List<IScorePointDefine> scorePointDefineLst = new List<IScorePointDefine>();
                foreach (XmlNode scorePointNode in fileElement.ChildNodes)
                {
                    XmlElement scorePointElement = scorePointNode as XmlElement;
                    if (scorePointElement == null)
                        continue;
                    string wepType = scorePointElement.GetAttribute(XmlScoringResource.WepType);
                    IScoringRule scoringRule = null;
                    // Only children named MarkRuleGroup, in any letter case, are parsed. If a
                    // score point has several, each one is parsed and the rule from the last is
                    // kept.
                    foreach (XmlNode node in scorePointElement.ChildNodes)
                    {
                        if (!(node is XmlElement) || !node.Name.Equals(XmlScoringResource.MarkRuleGroup, StringComparison.OrdinalIgnoreCase))
                            continue;
                        // The parser is looked up once per MarkRuleGroup, so a WepType without a
                        // parser is reported only when a MarkRuleGroup is present.
                        ParseScoringRuleBase ruleParser = OperNetXmlSimpleFactory.GetParserByType(wepType);
                        if (ruleParser == null)
                        {
                            throw new IllegalMarkParamException("OperNetParseQuestScoreXml", "暂不支持题型'" + wepType + "'的解析");
                        }
                        scoringRule = ruleParser.PaseSrXml((XmlElement)node);
                    }
                    // A score point with no MarkRuleGroup leaves scoringRule null and aborts the
                    // parse of the whole file.
                    if (scoringRule == null)
                    {
                        throw new IllegalMarkParamException("OperNetParseQuestScoreXml", "解析评分规则对象为空");
                    }
                    scorePointDefineLst.Add(new ScorePointDefineOfMsOffice { ScoringRule = scoringRule });
                }
                spGroup.ScorePointDefineLst = scorePointDefineLst;
                spGroupLst.Add(spGroup);
            }
            quest.SpGroupLst = spGroupLst;
            return quest;
        }
    }
}
