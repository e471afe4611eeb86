/*
 * Two parsers for Access scoring rules, one for query checks and one for form checks. Each
 * overrides ParseFindParam to copy attributes of a rule element into its own parameter object.
 * Both copy the same four common property attributes and ColumnName, and they differ only in
 * reading QueryName or FormName.
 */
using System.Xml;
using TALVEVEX.DorsaLin.Access.FindParse.ParseParam;
using TALVEVEX.DorsaLin.DorsaLinRule;

namespace TALVEVEX.DorsaLin.Access.XmlParseOfAccess.ParsingOfQuestType
{
    public class ParseScoringRuleOfQuery : ParseScoringRuleOfAccessBase
    {
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            // XmlElement.GetAttribute returns an empty string for an absent attribute, so a
            // missing attribute yields an empty field rather than an error.
            return new AccessParseParamOfQuery
                       {
                           PropKey = xe.GetAttribute(XmlScoringResource.PropKey),
                           PropKeyDesc = xe.GetAttribute(XmlScoringResource.PropKeyDesc),
                            PropKeyParam = xe.GetAttribute(XmlScoringResource.PropKeyParam),
                           ReturnDataType = xe.GetAttribute(XmlScoringResource.ReturnDataType),
                           QueryName = xe.GetAttribute(XmlScoringResource.QueryName),
                           ColumnName = xe.GetAttribute(XmlScoringResource.ColumnName),
                       };
        }
    }

    public class ParseScoringRuleOfForm : ParseScoringRuleOfAccessBase
    {
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            // Same mapping as the query parser, with FormName in place of QueryName.
            return new AccessParseParamOfForm
            {
                PropKey = xe.GetAttribute(XmlScoringResource.PropKey),
                PropKeyDesc = xe.GetAttribute(XmlScoringResource.PropKeyDesc),
                PropKeyParam = xe.GetAttribute(XmlScoringResource.PropKeyParam),
                ReturnDataType = xe.GetAttribute(XmlScoringResource.ReturnDataType),
                FormName = xe.GetAttribute(XmlScoringResource.FormName),
                ColumnName = xe.GetAttribute(XmlScoringResource.ColumnName),
            };
        }
    }
}
