/*
 * Maps one scoring-rule XML element onto an AccessParseParamOfRelation through the ParseFindParam
 * override. It takes the four shared attributes along with RelTable and RelForeignTable.
 */
using System.Xml;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.Access.FindParse.ParseParam;
 
namespace TALVEVEX.DorsaLin.Access.XmlParseOfAccess.ParsingOfQuestType
{
    public class ParseScoringRuleOfRelation : ParseScoringRuleOfAccessBase
    {
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            // Any attribute missing from the element arrives as an empty string from GetAttribute,
            // so no property is left null.
            return new AccessParseParamOfRelation()
            {
                PropKey = xe.GetAttribute(XmlScoringResource.PropKey),
                PropKeyDesc = xe.GetAttribute(XmlScoringResource.PropKeyDesc),
                PropKeyParam = xe.GetAttribute(XmlScoringResource.PropKeyParam),
                ReturnDataType = xe.GetAttribute(XmlScoringResource.ReturnDataType),
                RelTable = xe.GetAttribute(XmlScoringResource.RelTable),
                RelForeignTable = xe.GetAttribute(XmlScoringResource.RelForeignTable),
            };
        }
    }
}
