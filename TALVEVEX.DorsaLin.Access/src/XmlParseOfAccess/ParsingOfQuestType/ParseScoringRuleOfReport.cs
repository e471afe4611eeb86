/*
 * Reads a report rule's find element into an AccessParseParamOfReport, copying the four shared
 * base attributes and the report name.
 */
using System.Xml;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.Access.FindParse.ParseParam;
using TALVEVEX.DorsaLin.Access.FindParse.DBPropKey;

namespace TALVEVEX.DorsaLin.Access.XmlParseOfAccess.ParsingOfQuestType
{
    public class ParseScoringRuleOfReport : ParseScoringRuleOfAccessBase
    {
        /// <summary>
        /// 报表的信息
        /// </summary>
        /// <param name="xe"></param>
        /// <returns></returns>
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            AccessParseParamOfReport newePFindParseParam = new AccessParseParamOfReport();
            // Each value is taken as raw text; GetAttribute gives an empty string when the
            // attribute is absent.
            newePFindParseParam.PropKey = xe.GetAttribute(XmlScoringResource.PropKey);
            newePFindParseParam.PropKeyDesc = xe.GetAttribute(XmlScoringResource.PropKeyDesc);
            newePFindParseParam.PropKeyParam = xe.GetAttribute(XmlScoringResource.PropKeyParam);
            newePFindParseParam.ReturnDataType = xe.GetAttribute(XmlScoringResource.ReturnDataType);
            // ReportName is the only report-specific field filled here.
            newePFindParseParam.ReportName = xe.GetAttribute(XmlScoringResource.ReportName);

            return newePFindParseParam;
        }
    }
}
