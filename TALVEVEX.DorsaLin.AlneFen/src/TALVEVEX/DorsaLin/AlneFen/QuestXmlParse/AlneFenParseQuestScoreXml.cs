/*
 * Loads a scoring XML file and builds a QuestOfAlneFen from it. The root holds the quest code,
 * each element under the root becomes a ScorePointGroup, and each element under a group becomes
 * one ScorePointDefineOfMsOffice. The group's office type and parse type, together with a point's
 * wepType, choose a parser from AlneFenXmlSimpleFactory, which turns the point's MarkRuleGroup
 * element into its scoring rule. A missing parser or rule throws, so no partial quest is returned.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.AlneFen.QuestItem;
using TALVEVEX.DorsaLin.Welsavio12Quest;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.ScoringRule;

namespace TALVEVEX.DorsaLin.AlneFen.QuestXmlParse
{
    public class AlneFenParseQuestScoreXml
    {
        /// <summary>
        /// 解析指定的XML文件
        /// </summary>
        /// <param name="xmlFile">解析文件物理路径</param>
        /// <returns>Quest对象</returns>
        public Quest ParseXml(string xmlFile, int isDecrypt)
        {
            QuestOfAlneFen qq = new QuestOfAlneFen();

            // isDecrypt is passed on to SysUtils, which returns the loaded document.
            XmlDocument doc = SysUtils.DecryptOfWelsavioScoringXmlFile(xmlFile, isDecrypt);
            XmlNode xn = doc.SelectSingleNode(XmlScoringResource.RootNodeName);
            string qc = ((XmlElement)xn).GetAttribute(XmlScoringResource.QuestCode);
            qq.QuestCode = qc;
            XmlNodeList nl = xn.ChildNodes;
            List<ScorePointGroup> gl = new List<ScorePointGroup>();
            foreach (XmlNode nd in nl)
            {
                ScorePointGroup spg = new ScorePointGroup();
                XmlElement xe = nd as XmlElement;
                // Text, whitespace and comment nodes are skipped, so only elements become groups.
                if (xe == null)
                    continue;
                string fileName = xe.GetAttribute(XmlScoringResource.FileName);
                // The office type and parse type must be integer attributes; an empty or
                // non-numeric value makes Convert.ToInt32 throw FormatException. The same holds
                // for the single-mark-rule flag below.
                int officeType = Convert.ToInt32(xe.GetAttribute(XmlScoringResource.OfficeType));
                int parseType = Convert.ToInt32(xe.GetAttribute(XmlScoringResource.ParseType));
                spg.FileName = fileName;
                spg.QuestType = officeType;
                spg.ParseType = parseType;
                XmlNodeList child = xe.ChildNodes;
                List<IScorePointDefine> isp = new List<IScorePointDefine>();
                foreach (XmlNode node in child)
                {
                    XmlElement elem = node as XmlElement;
                    if (elem == null)
                    {
                        continue;
                    }
                    int isSingleMarkRule = Convert.ToInt32(elem.GetAttribute(XmlScoringResource.IsSingleMarkRule));
                    string wepName = elem.GetAttribute(XmlScoringResource.WepName);
                    string wepType = elem.GetAttribute(XmlScoringResource.WepType);
                    ScorePointDefineOfMsOffice sps = new ScorePointDefineOfMsOffice();
                    IScoringRule ist = null;
                    foreach (XmlNode node1 in elem.ChildNodes)
                    {
                        XmlElement elem1 = node1 as XmlElement;
                        if (elem1 == null)
                        {
                            continue;
                        }
                        // Only children named MarkRuleGroup (any case) are parsed. If there are
                        // several, the rule from the last one is kept.
                        if (node1.Name.Equals(XmlScoringResource.MarkRuleGroup, StringComparison.OrdinalIgnoreCase))
                        {
                            ParseScoringRuleBase pr = AlneFenXmlSimpleFactory.GetParserByType(officeType, wepType, parseType);
                            if (pr == null)
                            {
                                throw new IllegalMarkParamException("OfficeParseQuestScoreXml", "暂不支持题型'" + wepType + "'的解析");
                            }
                            ist = pr.PaseSrXml(elem1);
                        }
                    }
                    // A point with no MarkRuleGroup child throws instead of being added without a
                    // rule.
                    if (ist == null)
                    {
                        throw new IllegalMarkParamException("OfficeParseQuestScoreXml", "解析评分规则对象为空");
                    }
                    sps.ScoringRule = ist;
                    isp.Add(sps);
                }
                spg.ScorePointDefineLst = isp;
                gl.Add(spg);
            }
            qq.SpGroupLst = gl;
            return qq;
        }
    }
}
