/*
 * Loads one programming question's scoring file and builds a QuestOfCLang from it. The document
 * comes from SysUtils.DecryptOfWelsavioScoringXmlFile, whose flag decides whether it is decrypted
 * first. The root carries the question code and subject type, and each child element becomes a
 * ScorePointGroup. Each grandchild element becomes a score point whose rule is parsed by the
 * parser XmlProgSimpFactory picks for the subject and the point's ProgType. The first point that
 * cannot be handled throws, so a question is either fully built or not returned.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Welsavio12Quest;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.Programming.QuestItem;
using TALVEVEX.DorsaLin.ScoringRule;

namespace TALVEVEX.DorsaLin.Programming.XmlParseOfProg
{
    public class ProgParseQuestScoreXml
    {
        public Quest ParseXml(string xmlFile, int isDecrypt)
        {
            #region 校验资源文件是否存在

            // A missing file is reported with its path before any loading is tried.
            if (!System.IO.File.Exists(xmlFile))
            {
                throw new Exception("未找到评分资源文件:‘" + xmlFile + "'");
            }

            #endregion

            QuestOfCLang qoc = new QuestOfCLang();

            XmlDocument xmlDocument = SysUtils.DecryptOfWelsavioScoringXmlFile(xmlFile, isDecrypt);
            XmlNode rootNode = xmlDocument.SelectSingleNode(XmlScoringResource.RootNodeName);

            string questCode = ((System.Xml.XmlElement)rootNode).GetAttribute(XmlScoringResource.QuestCode);
            qoc.QuestCode = questCode;

            // Read before the groups because the factory needs the subject to choose a parser for
            // every score point.
            qoc.SubjectType = ((System.Xml.XmlElement)rootNode).GetAttribute(XmlScoringResource.SubjectType);

            XmlNodeList spGroupList = rootNode.ChildNodes;
            List<ScorePointGroup> spGrouplst = new List<ScorePointGroup>();
            foreach (XmlNode item in spGroupList)
            {
                ScorePointGroup spg = new ScorePointGroup();
                XmlElement spGroup = item as XmlElement;
                // Text, whitespace and comment nodes are skipped, and only elements count as
                // groups; the same holds at each lower level.
                if (spGroup == null) { continue; }
                string fileName = spGroup.GetAttribute(XmlScoringResource.FileName);
                spg.FileName = fileName;

                string determineFile = spGroup.GetAttribute(XmlScoringResource.DetermineFile);
                spg.DetermineFile = determineFile;

                spg.QuestType = StringUtils.SetFindParam(spGroup.GetAttribute(XmlScoringResource.FuncType));
                spg.ParseType = StringUtils.SetFindParam(spGroup.GetAttribute(XmlScoringResource.ParseType));

                List<IScorePointDefine> speLst = new List<IScorePointDefine>();
                foreach (XmlNode sp in spGroup.ChildNodes)
                {
                    XmlElement scorePoint = sp as XmlElement;
                    if (scorePoint == null) { continue; }
                    string progType = scorePoint.GetAttribute(XmlScoringResource.ProgType);
                    ScorePointDefineOfMsOffice spde = new ScorePointDefineOfMsOffice();
                    IScoringRule scoringRule = null;
                    foreach (XmlNode ksCheck in scorePoint.ChildNodes)
                    {
                        XmlElement ksElement = ksCheck as XmlElement;
                        if (ksElement == null) { continue; }
                        // Only MarkRuleGroup children, matched case-insensitively, are parsed; if
                        // there are several, the last one's rule is kept.
                        if (ksCheck.Name.Equals(XmlScoringResource.MarkRuleGroup, StringComparison.OrdinalIgnoreCase))
                        {
                            ParseScoringRuleBase prb = XmlProgSimpFactory.GetParserByType(qoc.SubjectType, progType);
                            if (prb == null)
                            {
                                throw new IllegalMarkParamException("ProgParseQuestScoreXml", "暂不支持题型'" + progType + "'的解析");
                            }
                            scoringRule = prb.PaseSrXml(ksElement);
                        }
                    }
                    // A score point without a MarkRuleGroup child leaves the rule null and aborts
                    // the whole parse.
                    if (scoringRule == null)
                    {
                        throw new IllegalMarkParamException("OfficeParseQuestScoreXml", "解析评分规则对象为空");
                    }
                    spde.ScoringRule = scoringRule;
                    speLst.Add(spde);
                }
                spg.ScorePointDefineLst = speLst;
                spGrouplst.Add(spg);
            }
            qoc.SpGroupLst = spGrouplst;
            return qoc;
        }


    }
}
