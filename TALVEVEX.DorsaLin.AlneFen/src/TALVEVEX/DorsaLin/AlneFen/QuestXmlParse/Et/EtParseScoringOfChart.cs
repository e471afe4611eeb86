/*
 * Turns the attributes of one XML scoring element into an EtParseParamOfChartCom, whose sheet,
 * chart, series and X-value indices then drive the chart lookup at scoring time.
 */
using TALVEVEX.DorsaLin.DorsaLinRule;
using System.Xml;
using TALVEVEX.DorsaLin.AlneFen.FindParse.Et;
using TALVEVEX.DorsaLin.CommonUtils;

namespace TALVEVEX.DorsaLin.AlneFen.QuestXmlParse.Et
{
    public class EtParseScoringOfChart : ParseScoringRuleBase
    {
        protected override DorsaLinRule.IFindParseParam ParseFindParam(System.Xml.XmlElement xe)
        {
            EtParseParamOfChartCom etParseParamOfChartCom = new EtParseParamOfChartCom();
            etParseParamOfChartCom.SheetName = xe.GetAttribute(XmlScoringResource.SheetName);
            // An absent or empty alias attribute defaults to 1; GetAttribute returns an empty
            // string, not null, for a missing attribute.
            etParseParamOfChartCom.SheetNameAlias = string.IsNullOrEmpty(xe.GetAttribute(XmlScoringResource.SheetNameAlias))
                    ? 1
                    : ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.SheetNameAlias));


            // The chart and series indices get no default here: an empty attribute goes straight
            // to ScoringConst.SetFindParam.
            etParseParamOfChartCom.FndChartIndex = ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.FndChartIndex));
            etParseParamOfChartCom.Find_SeriesIndex = ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.Find_SeriesIndex));
            etParseParamOfChartCom.Find_SeriesXValueIndex = ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.Find_SeriesXValueIndex));

            // OpvbKey holds the standard answer and the property key that the parameter object
            // parses later.
            etParseParamOfChartCom.OpvbKey = this.SetStdAnswer(xe);
            return etParseParamOfChartCom;
        }
    }
}
