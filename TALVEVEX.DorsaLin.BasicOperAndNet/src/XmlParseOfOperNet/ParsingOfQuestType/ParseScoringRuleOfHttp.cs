/*
 * Builds the search parameters for one browser-history scoring rule from its XML element.
 * ParseScoringRuleBase calls ParseFindParam, and the OperParseParamOfHttp object it returns
 * carries the rule's file name.
 */
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.BasicOperAndNet.FindParse;

namespace TALVEVEX.DorsaLin.BasicOperAndNet.XmlParseOfOperNet.ParsingOfQuestType
{
    public class ParseScoringRuleOfHttp : ParseScoringRuleBase
    {
        protected override IFindParseParam ParseFindParam(System.Xml.XmlElement xe)
        {
            // Each property is copied straight from the attribute of the same name.
            // XmlElement.GetAttribute returns an empty string for an attribute that is absent, so
            // no property is ever null.
            return new OperParseParamOfHttp
            {
                PropKey = xe.GetAttribute(XmlScoringResource.PropKey),
                PropKeyDesc = xe.GetAttribute(XmlScoringResource.PropKeyDesc),
                PropKeyParam = xe.GetAttribute(XmlScoringResource.PropKeyParam),
                ReturnDataType = xe.GetAttribute(XmlScoringResource.ReturnDataType),
                FileName = xe.GetAttribute(XmlScoringResource.FileName)
            };
        }
    }
}
