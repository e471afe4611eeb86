/*
 * Builds the find parameters for a rule that looks for text in a Word shape. ParseType selects the
 * concrete parameter class through the factory, then the shape number, the text to find and the
 * expected answer are read from the rule element.
 */
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam;
using TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon;
using TALVEVEX.DorsaLin.DorsaLinRule;

namespace TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Word
{
    /// <summary>
    /// Word中自右LineShape中找指定文字（已实现）
    /// </summary>
    public class ParseScoringOfShape : ParseScoringRuleBase
    {
        protected override IFindParseParam ParseFindParam(System.Xml.XmlElement xe)
        {
            AbstractWordParseParamOfShape _findParseParam = ParseTypeFactory.GetParserOfShapeByType(this.ParseType);
            // The shape number goes through OfficeParseUtils.SetFindParam, while Find stays as the
            // raw attribute string.
            _findParseParam.ShapeNum = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.ShapeNum));
            _findParseParam.Find = xe.GetAttribute(XmlScoringResource.Find);
            // The expected answer taken from the element becomes the key that the parameter class
            // uses to choose what to check.
            _findParseParam.OpvbKey = this.SetStdAnswer(xe);
            return _findParseParam;
        }
    }
}
