/*
 * Maps one scoring-rule XML element onto an AccessParseParamOfReport through the ParseFindParam
 * override. It copies the four shared attributes plus ReportName and ColumnName.
 */
using System.Xml;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.Access.FindParse.ParseParam;

namespace TALVEVEX.DorsaLin.Access.XmlParseOfAccess.ParsingOfQuestType
{
    public class ParseScoringRuleOfReport : ParseScoringRuleOfAccessBase
    {
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            // GetAttribute yields an empty string for each absent attribute, so every property is
            // set even when the element omits it.
            return new AccessParseParamOfReport()
            {
                PropKey = xe.GetAttribute(XmlScoringResource.PropKey),
                PropKeyDesc = xe.GetAttribute(XmlScoringResource.PropKeyDesc),
                PropKeyParam = xe.GetAttribute(XmlScoringResource.PropKeyParam),
                ReturnDataType = xe.GetAttribute(XmlScoringResource.ReturnDataType),
                ReportName = xe.GetAttribute(XmlScoringResource.ReportName),
                ColumnName = xe.GetAttribute(XmlScoringResource.ColumnName)
            };
        }
    }
}
