/*
 * Turns one XML find-parameter element into a VfpParseParamOfVfpData as the VFP-data override of
 * the base scoring-rule parser's ParseFindParam hook. Attribute values are copied into named
 * properties, and the text of each child element becomes one entry in the list of expected
 * answers.
 */
using System.Collections.Generic;
using System.Xml;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.VisualFoxPro.FindParse.ParseParam;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.VisualFoxPro;

namespace TALVEVEX.DorsaLin.VisualFoxPro.XmlParseOfVfp.ParsingOfQuestType
{
    public class ParseScoringRuleOfVfpData : ParseScoringRuleOfVfpBase
    {
        /// <summary>
        /// 解析XML文档中的一个结节为FindParam对象
        /// </summary>        
        /// <param name="xe">XML文档的结点Element</param>
        /// <returns>解析的FindParam对象</returns>
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            // Each property is read from the attribute whose name XmlScoringResource supplies, so
            // renaming an attribute in the XML also means changing that resource.
            VfpParseParamOfVfpData findParam = new VfpParseParamOfVfpData();
            findParam.PropKey = xe.GetAttribute(XmlScoringResource.PropKey);
            findParam.PropKeyDesc = xe.GetAttribute(XmlScoringResource.PropKeyDesc);
            findParam.PropKeyParam = xe.GetAttribute(XmlScoringResource.PropKeyParam);
            findParam.ReturnDataType = xe.GetAttribute(XmlScoringResource.ReturnDataType);
            findParam.FileName = xe.GetAttribute(XmlScoringResource.FileName);
            findParam.LineNum = xe.GetAttribute(XmlScoringResource.LineNum);
            findParam.LineStr = xe.GetAttribute(XmlScoringResource.LineStr);
            findParam.Define1 = xe.GetAttribute(XmlScoringResource.Define1);
            findParam.Define2 = xe.GetAttribute(XmlScoringResource.Define2);
            findParam.Define3 = xe.GetAttribute(XmlScoringResource.Define3);

            List<string> answerLst = new List<string>();
            // Only child elements count as answers, kept in document order. Text, comment and
            // whitespace nodes are skipped, and an element with no child elements gives an empty
            // list, never null.
            foreach (XmlNode childNode in xe.ChildNodes)
            {
                XmlElement cce = childNode as XmlElement;
                if (cce == null)
                    continue;
                answerLst.Add(childNode.InnerText);
            }
            findParam.AnswerLst = answerLst;

            return findParam;
        }
        
    }
}
