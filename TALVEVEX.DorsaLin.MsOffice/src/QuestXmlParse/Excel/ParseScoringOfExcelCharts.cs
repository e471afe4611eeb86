/*
 * Builds the chart-search parameters for one scoring rule from the attributes of its XML element.
 * ParseFindParam gets the parameter object matching ParseType from ExcelParseTypeFactory and
 * copies the sheet, chart, series and sort settings onto it. Numeric fields are parsed with
 * defaults applied to some of them, and the expected answer comes from SetStdAnswer.
 */
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.OpenXml;
using TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using System.Xml;
// 解析题目配置文件获取AbstracExcelParseParamOfCharts系列对象
namespace TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Excel
{
    /// <summary>
    /// 解析器解析Excel图表存在或等参数
    /// </summary>
    public class ParseScoringOfExcelCharts : ParseScoringRuleBase
    {
        /// <summary>
        /// Text attributes such as SheetName, SeriesName and Find_SeriesPointsFormat are copied as
        /// read, and GetAttribute returns an empty string for an absent attribute.
        /// </summary>
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            AbstracExcelParseParamOfCharts abstractParseParamOfCharts =
                     FindParse.Excel.ExcelParseTypeFactory.
                     GetParserOfExcelChartsTabByType(this.ParseType);

            abstractParseParamOfCharts.SheetName = xe.GetAttribute(XmlScoringResource.SheetName);
            // FndChartIndex takes the parsed value with no fallback, unlike the two series fields
            // below.
            abstractParseParamOfCharts.FndChartIndex = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.FndChartIndex));
            // Series index and point count fall back to 1 when the parsed value is zero or
            // negative, so an attribute that parses to 0 yields 1; otherwise the helper is called
            // a second time to take the value.
            abstractParseParamOfCharts.Find_SeriesIndex = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.Find_SeriesIndex)) <= 0 ?
                                                          1 :
                                                          OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.Find_SeriesIndex));
            abstractParseParamOfCharts.Find_SeriesPoints = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.Find_SeriesPoints)) <= 0 ?
                                                          1 :
                                                           OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.Find_SeriesPoints));
            abstractParseParamOfCharts.Find_SeriesPointsFormat = xe.GetAttribute(XmlScoringResource.Find_SeriesPointsFormat);
            abstractParseParamOfCharts.SeriesName = xe.GetAttribute(XmlScoringResource.SeriesName);
            // SheetNameAlias and SortIndexNum default to 1 only when the attribute is empty. A
            // value that is present goes through ScoringConst.SetFindParam rather than
            // OfficeParseUtils and is not range-checked here.
            abstractParseParamOfCharts.SheetNameAlias = string.IsNullOrEmpty(xe.GetAttribute(
                                                                            XmlScoringResource.SheetNameAlias)) ?
                                                                            1 :
                                                                            ScoringConst.SetFindParam(xe.GetAttribute(
                                                                            XmlScoringResource.SheetNameAlias));
            abstractParseParamOfCharts.SortIndexNum = string.IsNullOrEmpty(
                                                        xe.GetAttribute(XmlScoringResource.SortIndexNum)) ?
                                                        1 :
                                                        ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.SortIndexNum));
            // Attaches the expected answer, whose key decides what the chart parser reports.
            abstractParseParamOfCharts.OpvbKey = this.SetStdAnswer(xe);

            return abstractParseParamOfCharts;
        }
    }
}
