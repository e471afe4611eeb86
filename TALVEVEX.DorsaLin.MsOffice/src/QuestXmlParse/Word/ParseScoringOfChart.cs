/*
 * Turns one scoring-rule XML element into a Word chart parameter object: a factory picks the
 * concrete type from ParseType, then the chart number, series index, extension text and standard
 * answer are copied onto it.
 */
using System.Xml;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word;
using TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon;

namespace TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Word
{
    /// <summary>
    /// Builds Word chart search parameters from a scoring-rule XML element.
    /// </summary>
    public class ParseScoringOfChart : ParseScoringRuleBase 
    {
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            AbstractWordParseParamOfChart kpOfChart = ParseTypeFactory.GetParserOChartByType(this.ParseType);
            // ChartNum and SeriesIndex become 0 when absent.
            kpOfChart.ChartNum = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.ChartNum));
            kpOfChart.SeriesIndex = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.SeriesIndex));  
            // ExtendDefine is kept as raw text, and XmlElement.GetAttribute gives an empty string,
            // not null, when the attribute is absent.
            kpOfChart.ExtendDefine = xe.GetAttribute(XmlScoringResource.ExtendDefine);     
            kpOfChart.OpvbKey = this.SetStdAnswer(xe);
            return kpOfChart;
        }
    }
}
