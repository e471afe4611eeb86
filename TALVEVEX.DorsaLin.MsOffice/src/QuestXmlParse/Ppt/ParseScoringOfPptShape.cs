/*
 * Builds the search parameters of a PowerPoint shape scoring rule from its XML element, using the
 * parser the factory returns for ParseType and attaching the standard answer last.
 */
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.Log;
using System.Xml;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint;
using TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon;
using TALVEVEX.DorsaLin.CommonUtils;

namespace TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Ppt
{
    public class ParseScoringOfPptShape : ParseScoringRuleBase
    {
        private ILogger log = LoggerClient.GetLogger("ParseScoringOfPptShape");
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            AbstractPptParseParamOfShape findParseOfPptShape = PptParseTypeFactory.GetParserOfPptShapeByType(this.ParseType);

            // Slide and shape numbers are converted by SetFindParam. Find and Define1 to Define3
            // are copied as raw text, and an absent attribute reads as an empty string from
            // GetAttribute.
            findParseOfPptShape.SlideNum =
               OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.SlideNum));
            findParseOfPptShape.ShapeNum =
               OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.ShapeNum));
            findParseOfPptShape.Find = xe.GetAttribute(XmlScoringResource.Find);
            findParseOfPptShape.Define1 = xe.GetAttribute(XmlScoringResource.Define1);
            findParseOfPptShape.Define2 = xe.GetAttribute(XmlScoringResource.Define2);
            findParseOfPptShape.Define3 = xe.GetAttribute(XmlScoringResource.Define3);

            findParseOfPptShape.OpvbKey = this.SetStdAnswer(xe);

            return findParseOfPptShape;
        }
    }
}
