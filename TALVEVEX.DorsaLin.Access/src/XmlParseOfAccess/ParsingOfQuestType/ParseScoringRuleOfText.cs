/*
 * Parses Access text scoring rules by overriding ParseFindParam to copy the common property
 * attributes from a rule element into an AccessParseParamOfText.
 */
using System.Xml;
using TALVEVEX.DorsaLin.Access.FindParse.ParseParam;
using TALVEVEX.DorsaLin.DorsaLinRule;

namespace TALVEVEX.DorsaLin.Access.XmlParseOfAccess.ParsingOfQuestType
{
    public class ParseScoringRuleOfText : ParseScoringRuleOfAccessBase
    {
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            // TextFileName is read from the FileName attribute, the same attribute name that group
            // elements use for the answer file; absent attributes give empty strings.
            return new AccessParseParamOfText
                       {
                           PropKey = xe.GetAttribute(XmlScoringResource.PropKey),
                           PropKeyDesc = xe.GetAttribute(XmlScoringResource.PropKeyDesc),
                           PropKeyParam = xe.GetAttribute(XmlScoringResource.PropKeyParam),
                           ReturnDataType = xe.GetAttribute(XmlScoringResource.ReturnDataType),
                           TextFileName = xe.GetAttribute(XmlScoringResource.FileName),
                       };
        }
    }
}
