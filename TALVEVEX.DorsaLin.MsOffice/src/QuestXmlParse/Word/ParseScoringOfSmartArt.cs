/*
 * Builds the Word SmartArt find parameters from a scoring XML element. The factory chooses the
 * parameter subclass by ParseType. The paragraph, SmartArt and node positions and the text to find
 * are then copied from the element's attributes.
 */
using System.Xml;
using TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam;
using TALVEVEX.DorsaLin.DorsaLinRule;

namespace TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Word
{
    public class ParseScoringOfSmartArt : ParseScoringRuleBase
    {
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            AbstractWordParseParamOfSmartArt awp = ParseTypeFactory.GetParserOfSmartArtByType(ParseType);
            awp.Para = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.Para));
            awp.SmartArtNum = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.SmartArtNum));
            awp.SmartArtNodeNum = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.SmartArtNodeNum));
            // Find keeps the raw attribute string, which XmlElement.GetAttribute returns as empty
            // when the attribute is absent.
            awp.Find = xe.GetAttribute(XmlScoringResource.Find);
            awp.OpvbKey = SetStdAnswer(xe);
            return awp;
        }
    }
}
