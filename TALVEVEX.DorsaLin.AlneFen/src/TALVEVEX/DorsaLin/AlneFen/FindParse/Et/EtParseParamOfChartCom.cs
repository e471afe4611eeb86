/*
 * Reads one property of a chart on a worksheet, or of one of the chart's data series, and returns
 * it as a string answer. GetKsAnswer opens the workbook, parses OpvbKey.PropKey into a
 * KsEtChartEnum, finds the sheet by SheetName and SheetNameAlias, and then picks the chart at the
 * 1-based FndChartIndex. Chart-level properties return from the first switch. Every other key goes
 * on to the series at Find_SeriesIndex and, for X values, the position at Find_SeriesXValueIndex.
 * Problems found along the way are reported through ErrInfo on the answer.
 */
using System;
using Microsoft.Office.Interop.Excel;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.AlneFen.FindParse.AlneFenQuestPropKey;

namespace TALVEVEX.DorsaLin.AlneFen.FindParse.Et
{
    /// <summary>
    /// Excel的Chart的参数
    /// </summary>
    public class EtParseParamOfChartCom : AbstractFindParseParam
    {
        #region 属性
        /// <summary>
        /// Holds the chart-search parameters of one spreadsheet rule.
        /// </summary>
        private string _sheetName;
        /// <summary>
        /// 工作表名称
        /// </summary>
        public string SheetName
        {
            get { return _sheetName; }
            set { _sheetName = value; }
        }
        private int _sheetNameAlias;
        /// <summary>
        /// 别名位置
        /// </summary>
        public int SheetNameAlias
        {
            get { return _sheetNameAlias; }
            set { _sheetNameAlias = value; }
        }
        private int _fndChartIndex;
        /// <summary>
        /// 图表索引
        /// </summary>
        public int FndChartIndex
        {
            get { return _fndChartIndex; }
            set { _fndChartIndex = value; }
        }
        private int _find_SeriesIndex;
        /// <summary>
        /// 系列索引
        /// </summary>
        public int Find_SeriesIndex
        {
            get { return _find_SeriesIndex; }
            set { _find_SeriesIndex = value; }
        }
        private int _find_SeriesXValueIndex;
        /// <summary>
        /// X值位置
        /// </summary>
        public int Find_SeriesXValueIndex
        {
            get { return _find_SeriesXValueIndex; }
            set { _find_SeriesXValueIndex = value; }
        }
        #endregion
        /// <summary>
        /// The chart, series and X-value positions all start at 1, so a rule that leaves them unset
        /// addresses the first of each.
        /// </summary>
        public EtParseParamOfChartCom()
        {
            FndChartIndex = 1;
            Find_SeriesXValueIndex = 1;
            Find_SeriesIndex = 1;
        }
        /// <summary>
        /// 日志输出
        /// </summary>
        private ILogger log = LoggerClient.GetLogger("TALVEVEX.DorsaLin.AlneFen.FindParse.Et.EtParseParamOfChartCom");

        /// <summary>
        /// 读取第 FndChartIndex 个图表（及其第 Find_SeriesIndex 个数据系列）的属性。
        /// </summary>
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            _Workbook wbk = EtComUtils.GetWorkbook(obj, "EtParseParamOfChartCom");
            KsEtChartEnum prop = EtComUtils.ParseKey<KsEtChartEnum>(OpvbKey.PropKey);
            KsAnswerOfString answer = new KsAnswerOfString();
            // The key is checked before the sheet or charts are touched, so an unknown key costs
            // no lookup.
            if (prop == KsEtChartEnum.NotSupport)
            {
                answer.ErrInfo = "不支持的属性类型！";
                return answer;
            }
            Worksheet ws = EtComUtils.FindSheet(wbk, SheetName, SheetNameAlias, answer);
            // When FindSheet returns null, the answer goes back as FindSheet left it.
            if (ws == null)
                return answer;
            dynamic charts = ws.ChartObjects();
            // Chart positions start at 1, so with two charts on the sheet an index of 2 passes
            // this check and an index of 3 stops here.
            if (charts.Count < FndChartIndex)
            {
                answer.ErrInfo = "第" + FndChartIndex + "个图表不存在！";
                return answer;
            }
            dynamic chart = charts.Item(FndChartIndex).Chart;
            // Each chart-level case returns inside this switch, and any other key falls through to
            // the series lookup below.
            switch (prop)
            {
                case KsEtChartEnum.ChartType:
                    answer.KsAnswerTxt = Convert.ToString(chart.ChartType);
                    return answer;
                case KsEtChartEnum.ChartTitle:
                    // A chart with no title yields an empty string, and ChartTitle is not read.
                    answer.KsAnswerTxt = chart.HasTitle ? Convert.ToString(chart.ChartTitle.Text) : "";
                    return answer;
                case KsEtChartEnum.HasLegend:
                    // Convert.ToString gives "True" or "False", and lowering the case makes the
                    // answer "true" or "false".
                    answer.KsAnswerTxt = Convert.ToString(chart.HasLegend).ToLower();
                    return answer;
                case KsEtChartEnum.PlotBy:
                    answer.KsAnswerTxt = Convert.ToString(chart.PlotBy);
                    return answer;
                case KsEtChartEnum.HasMajorCategory:
                case KsEtChartEnum.HasMinorCategory:
                case KsEtChartEnum.HasMajorValue:
                case KsEtChartEnum.HasMinorValue:
                    // 分类轴为 1（xlCategory），数值轴为 2（xlValue）。
                    dynamic axis = chart.Axes(prop == KsEtChartEnum.HasMajorCategory || prop == KsEtChartEnum.HasMinorCategory ? 1 : 2);
                    // For example, HasMinorValue selects axis 2 and leaves major false, so the
                    // answer comes from HasMinorGridlines of the value axis.
                    bool major = prop == KsEtChartEnum.HasMajorCategory || prop == KsEtChartEnum.HasMajorValue;
                    answer.KsAnswerTxt = Convert.ToString(major ? axis.HasMajorGridlines : axis.HasMinorGridlines).ToLower();
                    return answer;
            }
            dynamic seriesCollection = chart.SeriesCollection();
            // Series positions also start at 1, so a chart with one series accepts only index 1.
            if (seriesCollection.Count < Find_SeriesIndex)
            {
                answer.ErrInfo = "第" + Find_SeriesIndex + "个数据系列不存在！";
                return answer;
            }
            dynamic series = seriesCollection.Item(Find_SeriesIndex);
            switch (prop)
            {
                case KsEtChartEnum.SeriesName:
                    answer.KsAnswerTxt = Convert.ToString(series.Name);
                    break;
                case KsEtChartEnum.SeriesFormula:
                case KsEtChartEnum.ChartRange:
                    // SeriesFormula and ChartRange return the same text, with absolute markers
                    // stripped: "=SERIES(Sheet1!$B$1,,Sheet1!$B$2:$B$4,1)" becomes
                    // "=SERIES(Sheet1!B1,,Sheet1!B2:B4,1)".
                    answer.KsAnswerTxt = Convert.ToString(series.Formula).Replace("$", "");
                    break;
                case KsEtChartEnum.SeriesValues:
                    // The series values are joined with commas, so values 10, 20 and 30 give
                    // "10,20,30".
                    answer.KsAnswerTxt = string.Join(",", (object[])series.Values);
                    break;
                case KsEtChartEnum.SeriesXValues:
                case KsEtChartEnum.SeriesCatName:
                    // One is subtracted from the 1-based position, so Find_SeriesXValueIndex 1
                    // reads the first element and 3 reads the third.
                    answer.KsAnswerTxt = Convert.ToString(((object[])series.XValues)[Find_SeriesXValueIndex - 1]);
                    break;
            }
            // A key that matches no case in either switch leaves both KsAnswerTxt and ErrInfo
            // unset.
            return answer;
        }
    }
}
