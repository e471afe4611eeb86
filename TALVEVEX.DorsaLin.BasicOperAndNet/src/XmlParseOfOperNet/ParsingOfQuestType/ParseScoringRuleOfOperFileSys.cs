/*
 * Builds the search parameters for one file-system scoring rule from its XML element. The returned
 * OperParseParamOfFileSys gets the rule's relative path in place of a file name.
 */
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.BasicOperAndNet.FindParse;

namespace TALVEVEX.DorsaLin.BasicOperAndNet.XmlParseOfOperNet.ParsingOfQuestType
{
    public class ParseScoringRuleOfOperFileSys : ParseScoringRuleBase
    {
        protected override IFindParseParam ParseFindParam(System.Xml.XmlElement xe)
        {
            // RelativePath may be absent, which gives an empty string. The check then targets the
            // candidate folder itself.
            return new OperParseParamOfFileSys
            {
                PropKey = xe.GetAttribute(XmlScoringResource.PropKey),
                PropKeyDesc = xe.GetAttribute(XmlScoringResource.PropKeyDesc),
                PropKeyParam = xe.GetAttribute(XmlScoringResource.PropKeyParam),
                ReturnDataType = xe.GetAttribute(XmlScoringResource.ReturnDataType),
                RelativePath = xe.GetAttribute(XmlScoringResource.RelativePath)
            };
        }
    }
}
