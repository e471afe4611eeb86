/*
 * Reads a scoring rule XML file, after decrypting it through SysUtils, into a QuestOfMySQL. The
 * root element supplies the quest code, and each element child of the root becomes a
 * ScorePointGroup. Each element child of such a group becomes one score point definition that
 * holds a scoring rule. The rule itself is built by a parser that MySQLXmlSimpleFactory picks from
 * the score point's WepType attribute. Non-element nodes such as comments and whitespace are
 * skipped at every level, while a missing file, an unsupported type or a score point without a
 * rule throws and stops the whole parse.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Welsavio12Quest;
using TALVEVEX.DorsaLin.XmlParse;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.ScoringRule;
using TALVEVEX.DorsaLin.MySQL.QuestItem;

namespace TALVEVEX.DorsaLin.MySQL.XmlParseOfMySQL
{
    public class MySQLParseQuestScoreXml
    {
        private ILogger log = LoggerClient.GetLogger("MySQLParseQuestScoreXml");

        public Quest ParseXml(string xmlFile, int isDecrypt = 0)
        {
            // A missing file is reported with its path before any decryption is attempted.
            if (!File.Exists(xmlFile))
            {
                // log4net 纳入项目只在C层的错误记录，
                // B层代码错误是用户操作不当，不需要, B层做了提示了,程序代码也捕捉了
                throw new Exception("未找到评分资源文件:‘" + xmlFile + "'");
            }
            
            QuestOfMySQL quest = new QuestOfMySQL();
           
            XmlDocument xmlDoc = SysUtils.DecryptOfWelsavioScoringXmlFile(xmlFile);

            // 取得试题代码 - -此评分文件对应的试题
            XmlNode rootNode = xmlDoc.SelectSingleNode(XmlScoringResource.RootNodeName);
            string questCode = ((XmlElement)rootNode).GetAttribute(XmlScoringResource.QuestCode);
            quest.QuestCode = questCode;

            // 取得文件[评分点组]-评分点定义节点
            XmlNodeList fileNodeLst = rootNode.ChildNodes;

            List<ScorePointGroup> spGroupLst = new List<ScorePointGroup>();
            // Every element child of the root is taken as a file group, whatever its tag name, and
            // the groups keep the order they have in the XML.
            foreach (XmlNode fileNode in fileNodeLst)
            {
                ScorePointGroup spGroup = new ScorePointGroup();
                // <File FileName="a.txt" FindParse="20" DetermineFile=""> </File>
                XmlElement fileElement = fileNode as XmlElement;
                if (fileElement == null)
                {
                    // 用户编写的文件Xml格式有误
                    continue;
                }

                string fileName = fileElement.GetAttribute(XmlScoringResource.FileName);
                int findParse = StringUtils.SetFindParam(fileElement.GetAttribute(XmlScoringResource.ParseType));
                string determineFile = fileElement.GetAttribute(XmlScoringResource.DetermineFile);

                spGroup.FileName = fileName;
                spGroup.DetermineFile = determineFile;
                spGroup.ParseType = findParse;

                // 当文件Xml格式正确时:
                XmlNodeList scorePointNodeLst = fileElement.ChildNodes;
               
                // 评分点定义列表
                List<IScorePointDefine> scorePointDefineLst = new List<IScorePointDefine>();

                // 对此文件中的某一评分点进行Xml数据解析 Begin
                foreach (XmlNode scorePointNode in scorePointNodeLst)
                {
                    // Each element child of a file group is one score point, and its WepType
                    // attribute decides which parser reads its rule.
                    XmlElement mrgRuleElement = scorePointNode as XmlElement;
                    // <MarkRuleGroup>
                    if (mrgRuleElement == null)
                    {
                        // 用户编写的评分点Xml格式有误 应该含有<MarkRuleGroup>
                        continue;
                    }

                    // 创建评分点定义类对象 begin
                    // 评分点标识是单个标识  否则是组标识
                    int isSingleMarkRule = StringUtils.SetFindParam(mrgRuleElement.GetAttribute(XmlScoringResource.IsSingleMarkRule));
                    string wepName = mrgRuleElement.GetAttribute(XmlScoringResource.WepName);
                    string wepType = mrgRuleElement.GetAttribute(XmlScoringResource.WepType);
                    ScorePointDefineOfMsOffice scorePointDefine = new ScorePointDefineOfMsOffice();

                    IScoringRule scoringRule = null;
                    // Only child elements whose name matches MarkRuleGroup, ignoring case, are
                    // parsed; if several match, each one is parsed and only the last one's rule is
                    // kept, because scoringRule is overwritten on every pass.
                    foreach (XmlNode node in scorePointNode.ChildNodes)
                    {
                        XmlElement mrgRuleSubElement = node as XmlElement;
                        // <MarkRule>
                        if (mrgRuleSubElement == null)
                        {
                            // 用户编写的 MarkRuleGroup 对应Xml格式未错误 含有无效文本
                            continue;
                        }

                        if (!node.Name.Equals(XmlScoringResource.MarkRuleGroup, StringComparison.OrdinalIgnoreCase))
                        {                           
                            continue;
                        }

                        // 解析评分规则Xml子节点数据
                        ParseScoringRuleBase ruleParser = MySQLXmlSimpleFactory.GetParserByType(wepType);
                        // The parser is looked up only when a matching child exists, so a score
                        // point with no such child never reaches this check and instead fails
                        // below for having no rule.
                        if (ruleParser == null)
                        {
                            throw new IllegalMarkParamException("MySQLParseQuestScoreXml", "暂不支持题型'" + wepType + "'的解析");
                        }

                        scoringRule = ruleParser.PaseSrXml(mrgRuleSubElement);
                    }

                    // 当文件评分点 无评分规则时 抛出异常
                    if (scoringRule == null)
                    {
                        // 当评分规则为空时 用户做了错误的Xml书写格式
                        throw new IllegalMarkParamException("MySQLParseQuestScoreXml", "解析评分规则对象为空");
                    }

                    scorePointDefine.ScoringRule = scoringRule;
                    // 创建评分点定义类对象 end 
                    scorePointDefineLst.Add(scorePointDefine);
                }
                // 对此文件中的某一评分点进行Xml数据解析 End

                spGroup.ScorePointDefineLst = scorePointDefineLst;
                // Groups are added even when they hold no score points, so an empty file element
                // still yields a group.
                spGroupLst.Add(spGroup);
            }

            quest.SpGroupLst = spGroupLst;
            return quest;
        }
    }
}
