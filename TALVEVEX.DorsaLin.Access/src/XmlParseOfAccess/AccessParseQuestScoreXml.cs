/*
 * Builds a QuestOfAccess from an Access scoring XML file. The file is loaded through
 * SysUtils.DecryptOfWelsavioScoringXmlFile according to isDecrypt, and the root's quest code
 * attribute is copied. Each element child of the root becomes a ScorePointGroup carrying a file
 * name and parse type. Each element inside a group becomes a ScorePointDefineOfMsOffice whose
 * scoring rule comes from the parser that AccessXmlSimpleFactory returns for that element's
 * wepType attribute. An unsupported type or a missing rule throws, so one bad score point rejects
 * the whole file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using TALVEVEX.DorsaLin.Access.QuestItem;
using TALVEVEX.DorsaLin.AnswerState;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.Welsavio12Quest;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.ScoringRule;

namespace TALVEVEX.DorsaLin.Access.XmlParseOfAccess
{
    /// <summary>
    /// Access评分Xml文档的重要属性
    /// </summary>
    public class AccessParseQuestScoreXml
    {
        private readonly ILogger log = LoggerClient.GetLogger(typeof(AccessParseQuestScoreXml).Name);

        /// <summary>
        /// 依据Access评分Xml文档文档，创建空题对象
        /// </summary>
        /// <param name="xmlFile">Access评分Xml文档文件名全称</param>
        /// <param name="isDecrypt">
        ///     0：不解密时；
        ///     1：单文件解密；
        ///     2：批文件解密；
        /// </param>
        /// <returns>返回与Xml规则对应的Quest类</returns>
        public Quest ParseXml(string xmlFile, int isDecrypt = 0)
        {
            // Checked before decryption so a missing resource fails with its path in the message.
            if (!File.Exists(xmlFile))
            {
                throw new Exception("未找到评分资源文件:‘" + xmlFile + "'");
            }
            var quest = new QuestOfAccess();
            // ReSharper disable once UseObjectOrCollectionInitializer
            XmlDocument doc = SysUtils.DecryptOfWelsavioScoringXmlFile(xmlFile, isDecrypt);
            XmlNode rootNode = doc.SelectSingleNode(XmlScoringResource.RootNodeName);
            string questCode = ((XmlElement)rootNode).GetAttribute(XmlScoringResource.QuestCode);
            quest.QuestCode = questCode;
            XmlNodeList children = rootNode.ChildNodes;
            var spgp = new List<ScorePointGroup>();
            foreach (XmlNode child in children)
            {
                var sp = new ScorePointGroup();
                // Whitespace, comments and other non-element nodes are skipped, and the group
                // object created just above is dropped for them.
                if (!(child is XmlElement)) continue;
                var group = (XmlElement)child;
                string fileName = group.GetAttribute(XmlScoringResource.FileName); //评分文件名
                // The parse type text goes through StringUtils.SetFindParam to become the int
                // stored on the group.
                int parseType = StringUtils.SetFindParam(group.GetAttribute(XmlScoringResource.ParseType)); //解析类型
                sp.FileName = fileName;
                sp.ParseType = parseType;
                XmlNodeList nodes = group.ChildNodes;
                var spd = new List<IScorePointDefine>();
                foreach (XmlNode node in nodes)
                {
                    if (!(node is XmlElement))
                        continue;
                    var scorePointDefine = (XmlElement) node;
                    int findParam = StringUtils.SetFindParam(scorePointDefine.GetAttribute(XmlScoringResource.IsSingleMarkRule));
                    string wepName = scorePointDefine.GetAttribute(XmlScoringResource.WepName);
                    string wepType = scorePointDefine.GetAttribute(XmlScoringResource.WepType);
                    var spRule = new ScorePointDefineOfMsOffice();
                    IScoringRule scoringRule = null;
                    foreach (XmlNode node1 in scorePointDefine.ChildNodes)
                    {
                        if(!(node1 is XmlElement))
                            continue;
                        // Only MarkRuleGroup children, matched case-insensitively, are parsed; if
                        // a define holds several, each is parsed in turn and the last one's rule
                        // is kept.
                        if (!node1.Name.Equals(XmlScoringResource.MarkRuleGroup, StringComparison.OrdinalIgnoreCase))
                            continue;
                        var rw = (XmlElement) node1;
                        // The parser is looked up from wepType for each MarkRuleGroup, and an
                        // unknown type throws instead of skipping the point.
                        var xs = AccessXmlSimpleFactory.GetParserByType(wepType);
                        if (xs == null)
                        {
                            throw new IllegalMarkParamException("AccessParseQuestScoreXml",
                                                                "暂不支持题型'" + wepType + "'的解析");
                        }
                        scoringRule = xs.PaseSrXml(rw);
                    }
                    // A define with no MarkRuleGroup child arrives here with a null rule, which
                    // stops parsing of the whole file.
                    if (scoringRule == null)
                    {
                        throw new IllegalMarkParamException("AccessParseQuestScoreXml", "解析评分规则对象为空");
                    }
                    spRule.ScoringRule = scoringRule;
                    // Defines keep document order, which is the order CalcFinalScore later scores
                    // them in. Example: a group with three define elements yields a list of three
                    // rules in that same order.
                    spd.Add(spRule);
                }
                sp.ScorePointDefineLst = spd;
                spgp.Add(sp);
            }
            quest.SpGroupLst = spgp;
            return quest;
        }

        
    }
}
