/*
 * Builds the PowerPoint chart parameter object from one XML scoring element. A factory chooses the
 * concrete type by ParseType, then the slide, chart and series numbers and the find text are
 * copied in. The standard answer is attached last.
 */
using System.Xml;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint;
using TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon;


namespace TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Ppt
{
    public class ParseScoringOfPptChart : ParseScoringRuleBase
    {
        ILogger log = LoggerClient.GetLogger("ParseScoringOfPptChart");
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            AbstractPptParseParamOfChart kp = 
                PptParseTypeFactory.GetParserOfPptChartByType(this.ParseType);
            // Every numeric attribute goes through OfficeParseUtils, so a missing one becomes 0;
            // for example, an element without SlideNum yields SlideNum 0, and non-numeric text
            // throws.
            kp.SlideNum = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.SlideNum));
            kp.ChartNum = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.ChartNum));
            kp.SeriesIndex = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.SeriesIndex));
            // Find is kept verbatim, including case.
            kp.Find = xe.GetAttribute(XmlScoringResource.Find);
            kp.OpvbKey = this.SetStdAnswer(xe);
            return kp;
        }
    }
}
