/*
 * Converts one scoring XML element into a PowerPoint body find-parameter. ParseFindParam asks
 * PptParseTypeFactory for the object that matches ParseType. It then copies the element's
 * attributes onto that object and attaches the standard answer produced by SetStdAnswer.
 */
using System.Xml;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Word;
using TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon;
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam;

namespace TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Ppt
{
	public class ParseScoringOfPptBody : ParseScoringRuleBase
	{
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            AbstractPptParseParamOfBody col = PptParseTypeFactory.GetParserOfPptBodyByType(ParseType);
            // SlideNum and SectionNum are converted through OfficeParseUtils.SetFindParam. Find
            // and the three Define fields keep the raw attribute text, and XmlElement.GetAttribute
            // returns an empty string for any attribute that is missing.
            col.SlideNum = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.SlideNum));
            col.SectionNum = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.SectionNum));
            col.Find = xe.GetAttribute(XmlScoringResource.Find);
            col.Define1 = xe.GetAttribute(XmlScoringResource.Define1);
            col.Define2 = xe.GetAttribute(XmlScoringResource.Define2);
            col.Define3 = xe.GetAttribute(XmlScoringResource.Define3);
            col.OpvbKey = SetStdAnswer(xe);
            return col;
        }
    }
}
