/*
 * Reads one scoring-rule XML element into an AccessParseParamOfControl through the ParseFindParam
 * override. It copies the shared PropKey, PropKeyDesc, PropKeyParam and ReturnDataType attributes,
 * plus BeginFlag and EndFlag.
 */
using System.Xml;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.Access.FindParse.ParseParam;
using TALVEVEX.DorsaLin.Access.XmlParseOfAccess;

namespace TALVEVEX.DorsaLin.Access.XmlParseOfAccess.ParsingOfQuestType
{
    public class ParseScoringRuleOfControl : ParseScoringRuleOfAccessBase
    {
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            // XmlElement.GetAttribute returns an empty string for a missing attribute, so absent
            // attributes become empty properties, never null.
            return new AccessParseParamOfControl()
            {
                PropKey = xe.GetAttribute(XmlScoringResource.PropKey),
                PropKeyDesc = xe.GetAttribute(XmlScoringResource.PropKeyDesc),
                PropKeyParam = xe.GetAttribute(XmlScoringResource.PropKeyParam),
                ReturnDataType = xe.GetAttribute(XmlScoringResource.ReturnDataType),
                BeginFlag = xe.GetAttribute(XmlScoringResource.BeginFlag),
                EndFlag = xe.GetAttribute(XmlScoringResource.EndFlag)
            };
        }
    }
}
