/*
 * Builds a QuestOfVfp from a scoring-resource XML file by walking three levels of elements. The
 * root element supplies the quest code, and each of its child elements becomes a ScorePointGroup.
 * Each element inside a group becomes a score point, whose scoring rule is parsed from its
 * mark-rule group child by a parser that VfpXmlSimpleFactory chooses from the element's type
 * attribute. Non-element nodes are skipped at every level. Any unsupported type or missing rule
 * stops the whole parse with an exception.
 */
using System;
using System.Collections.Generic;
using TALVEVEX.DorsaLin.DorsaLinRule;
using System.Xml;
using TALVEVEX.DorsaLin.Welsavio12Quest;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.VisualFoxPro.QuestItem;
using TALVEVEX.DorsaLin.ScoringRule;
using System.IO;
using TALVEVEX.DorsaLin.Log;

namespace TALVEVEX.DorsaLin.VisualFoxPro.XmlParseOfVfp
{
    /// <summary>
    /// 解析项目格式XML
    /// </summary>
    public class VfpParseQuestScoreXml
    {
        /// <summary>
        /// 日志记录器
        /// </summary>
        private ILogger log = LoggerClient.GetLogger("VfpParseQuestScoreXml");

        /// <summary>
        /// 项目格式XML文件解析构造函数。
        /// </summary>
        public VfpParseQuestScoreXml ()
	    {
	    }

        /// <summary>
        /// 获取项目XML文件中项目得分点定义组的列表。
        /// </summary>
        /// <param name="xmlFile">XML文件完整路径</param>
        /// <param name="isDecrypt">是否对XML文件进行解密-1-需要解密</param>
        /// <returns></returns>
        /// <exception cref="IllegalMarkParamException">题型不支持或评分规则解析为空。</exception>
        public Quest ParseXml(string xmlFile, int isDecrypt=0)
        {
            // A missing file raises a general Exception with the path in its message instead of
            // returning an empty quest.
            if(!File.Exists(xmlFile))
            {
                throw new Exception("未找到评分资源文件:‘" + xmlFile + "'");
            }

            QuestOfVfp quest = new QuestOfVfp();
            XmlDocument xmlDoc = SysUtils.DecryptOfWelsavioScoringXmlFile(xmlFile, 0);///加载xml文件内容	
            // The root element must exist under the name from XmlScoringResource, because the
            // result is cast and used below without a null check.
            XmlNode xmlDocView = xmlDoc.SelectSingleNode(XmlScoringResource.RootNodeName);//得到根节点    

            string questCode = ((XmlElement)xmlDocView).GetAttribute(XmlScoringResource.QuestCode);
            quest.QuestCode = questCode;

            XmlNodeList nodes = xmlDocView.ChildNodes;       

            List<ScorePointGroup> scorePointGroupLst = new List<ScorePointGroup>();
            foreach (XmlNode node in nodes)
            {
                ScorePointGroup spg = new ScorePointGroup();
                XmlElement xe = node as XmlElement;
                if (xe == null)
                    continue;

                string fileName = xe.GetAttribute(XmlScoringResource.FileName);
                // StringUtils.SetFindParam converts the parse-type attribute text to the int
                // stored on the group.
                int parseType = StringUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.ParseType));
                string determineFile = xe.GetAttribute(XmlScoringResource.DetermineFile);
                spg.FileName = fileName;
                spg.DetermineFile = determineFile;                
                spg.ParseType = parseType;
                XmlNodeList cns = xe.ChildNodes;                

                List<IScorePointDefine> scorePointDefineLst = new List<IScorePointDefine>();
                foreach (XmlNode cnode in cns)
                {
                    XmlElement cxe = cnode as XmlElement;
                    if (cxe == null)
                        continue;

                    int isSingleMarkRule = StringUtils.SetFindParam(cxe.GetAttribute(XmlScoringResource.IsSingleMarkRule));
                    string wepName = cxe.GetAttribute(XmlScoringResource.WepName);
                    string wepType = cxe.GetAttribute(XmlScoringResource.WepType);

                    ScorePointDefineOfMsOffice spd = new ScorePointDefineOfMsOffice();

                    IScoringRule scoringRule = null;
                    foreach (XmlNode grandNode in cxe.ChildNodes)
                    {
                        XmlElement gxe = grandNode as XmlElement;
                        if (gxe == null)
                            continue;

                        // Child elements whose name is not the mark-rule group tag are ignored;
                        // the name is compared without regard to case.
                        if (!grandNode.Name.Equals(XmlScoringResource.MarkRuleGroup, StringComparison.OrdinalIgnoreCase))
                            continue;

                        // A parser is looked up for each mark-rule group. If a point has several
                        // groups, each one is parsed and only the last result is kept.
                        ParseScoringRuleBase parser = VfpXmlSimpleFactory.GetParserByType(wepType);
                        if (parser == null)
                        {
                            // An unsupported type throws only when the point has at least one
                            // mark-rule group; otherwise the null-rule check below fires instead.
                            throw new IllegalMarkParamException("VfpParseQuestScoreXml","暂不支持题型'" + wepType + "'的解析");
                        }
                        scoringRule = parser.PaseSrXml(gxe);
                    }
                    // Every score point must end up with a rule, so one bad point rejects the
                    // whole file rather than being skipped.
                    if(scoringRule == null)
			            throw new IllegalMarkParamException("VfpParseQuestScoreXml","解析评分规则对象为空");
                    
                    spd.ScoringRule = scoringRule;
                    scorePointDefineLst.Add(spd);
                }
                // A group element with no child elements still yields a group, with an empty point
                // list.
                spg.ScorePointDefineLst = scorePointDefineLst;
                scorePointGroupLst.Add(spg);
            }
            quest.SpGroupLst = scorePointGroupLst;
            return quest;
        }
    }
}
