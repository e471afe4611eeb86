/*
 * Reads one property of one chart in an Excel workbook opened through COM interop and returns it
 * as a text answer. GetKsAnswer checks the workbook, turns the property key into an ExcelChartsEnu
 * value, finds the worksheet and the chart at the requested 1-based position, and then hands that
 * chart to GetKsResult. GetKsResult fills the answer text, the description or the error text of a
 * single KsAnswerOfString. The lookup inputs (sheet name, chart, series and point indices, series
 * name, axis group) come from inherited members, and the axis branch overwrites SeriesName with
 * "X" or "Y". The helpers at the end join series values with commas and round numeric entries to
 * two decimals.
 */
using System;
using System.Text;
using TALVEVEX.DorsaLin.CommonUtils;
using Microsoft.Office.Interop.Excel;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.Com
{
    /// <summary>
    /// Chart reader that works on a live COM workbook, so the caller must pass an open _Workbook
    /// and keep Excel running while the answer is built.
    /// </summary>
    public class ExcelParseParamOfCharts : AbstracExcelParseParamOfCharts
    {
        /// <summary>
        /// Separator used to build and trim comma-joined answers. JoinToString writes a literal ","
        /// that must match it, because RemoveLastSplitChar strips only this string.
        /// </summary>
        public const string StringSplitConst = ",";

        /// <summary>
        /// Never throws for missing data; it reports a missing sheet, chart or property through
        /// ErrInfo on the returned answer. It throws only when obj is not a _Workbook.
        /// </summary>
        public override TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer.IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            // The as cast gives null for any other type, including null input, and the line below
            // turns that into an IllegalMarkParamException.
            _Workbook wbk = obj as _Workbook;
            if (wbk == null)
                throw new IllegalMarkParamException("ExcelParseParamOfCharts", "不是要求的MSExcel._Workbook类型！");
            ExcelChartsEnu prop = ExcelChartsEnu.NotSupport;
            try
            {
                // Parsing ignores case, so "charttype" and "ChartType" both match. An unknown key
                // makes Enum.Parse throw, and the catch maps that to NotSupport. A key that is
                // literally "NotSupport" ends up in the same unsupported branch.
                prop = (ExcelChartsEnu)Enum.Parse(typeof(ExcelChartsEnu), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                prop = ExcelChartsEnu.NotSupport;
            }
            KsAnswerOfString answer = new KsAnswerOfString();
            // Returns before any COM sheet or chart access when the property is not recognised.
            if (prop == ExcelChartsEnu.NotSupport)
            {
                answer.ErrInfo = "不支持的属性类型！";
                return answer;
            }
            // The sheet is found by name or by its alias, and a null result stops the lookup with
            // an error that names only SheetName.
            Worksheet ws = ExcelComUtils.FindSheet(wbk, SheetName, SheetNameAlias);
            if (ws == null)
            {
                answer.ErrInfo = "参数指定的sheet:'" + SheetName + "'不存在！";
                return answer;
            }
            // FndChartIndex is 1-based; 0 or less means the first chart.
            int index = FndChartIndex > 0 ? FndChartIndex : 1;
            // ChartObjects is late-bound (dynamic), so Count and Item are resolved at run time.
            // Item uses 1-based positions, which matches index.
            dynamic charts = ws.ChartObjects();
            // With fewer charts than the index, HasChart is answered "false" instead of failing.
            // Example: FndChartIndex 0 gives index 1, and a sheet with no charts has Count 0 < 1,
            // so the answer is "false". Any other property gets an error naming the position.
            if (charts.Count < index)
            {
                if (prop == ExcelChartsEnu.HasChart)
                    answer.KsAnswerTxt = "false";
                else
                    answer.ErrInfo = "第" + index + "个图表不存在！";
                return answer;
            }
            // Item(index).Chart unwraps the ChartObject container into the Chart that all property
            // reads below use.
            GetKsResult(prop, answer, charts.Item(index).Chart);
            return answer;
        }

        /// <summary>
        /// Dispatches on the property with one if/else chain. Each branch writes to ksResult and
        /// returns nothing, so when no field is set the caller gets an answer with neither text nor
        /// error.
        /// </summary>
        private void GetKsResult(ExcelChartsEnu excelEnum, KsAnswerOfString ksResult,Microsoft.Office.Interop.Excel.Chart chartObj)
        {

            if (excelEnum == ExcelChartsEnu.ChartType)
            {
                // ChartType is an interop enum, so ToString yields the enum member name rather
                // than a number.
                ksResult.KsAnswerTxt = chartObj.ChartType.ToString();
            }
            else if (excelEnum == ExcelChartsEnu.HasChart)
            {
                // Reaching this point means GetKsAnswer already found a chart at the index, so
                // presence is simply confirmed.
                ksResult.KsAnswerTxt = "true";
            }
            else if (excelEnum == ExcelChartsEnu.GetChartTitle)
            {
                if (chartObj.HasTitle)
                {
                    ksResult.KsAnswerTxt = chartObj.ChartTitle.Text;
                }
                else
                {
                    ksResult.ErrInfo = "未设置标题!";
                }
            }
            else if (excelEnum == ExcelChartsEnu.GetChartTitleFormula)
            {
                if (chartObj.HasTitle)
                {
                    try
                    {
                        // Reading FormulaLocal can throw when the title has no formula, which the
                        // catch reports. Removing "$" turns absolute references into relative
                        // ones, so "=Sheet1!$A$1" becomes "=Sheet1!A1".
                        ksResult.KsAnswerTxt = chartObj.ChartTitle.FormulaLocal.ToString().Replace("$", "");
                    }
                    catch
                    {
                        ksResult.ErrInfo = "未设置图表标题公式!";
                    }
                }
                else
                {
                    ksResult.ErrInfo = "未设置标题!";
                }
            }
            else if (excelEnum == ExcelChartsEnu.GetChartDataRange)
            {
                try
                {
                    // Returns the whole series formula for the series at Find_SeriesIndex. An
                    // out-of-range index makes the COM call throw, and the catch reports that as
                    // no data source.
                    ksResult.KsAnswerTxt = chartObj.SeriesCollection(Find_SeriesIndex).Formula.ToString();
                }
                catch
                {
                    ksResult.ErrInfo = "未设置数据源!";
                }
            }
            else if (excelEnum == ExcelChartsEnu.SeriesXValues || excelEnum == ExcelChartsEnu.SeriesValue
                || excelEnum == ExcelChartsEnu.MarkerStyle || excelEnum == ExcelChartsEnu.SeriesChartType)
            {
                
                // All four series branches share this bounds check. The series at Find_SeriesIndex
                // is read only when the chart has at least that many series. Example: 2 series and
                // index 3 gives the error.
                int SeriesC = chartObj.SeriesCollection().Count;
                
               
                
                if (SeriesC < Find_SeriesIndex)
                {
                    ksResult.ErrInfo = "没有设置轴值...";
                }
                else
                {
                    // The explicit cast to Series lets the typed Values, XValues, MarkerStyle and
                    // ChartType properties be read without late binding.
                    Series tSeri =(Series) chartObj.SeriesCollection(Find_SeriesIndex);
                    if (tSeri != null)
                    {
                        if (excelEnum == ExcelChartsEnu.SeriesValue)
                        {
                            ksResult.KsAnswerTxt = GetSeriesValues(tSeri);
                        }
                        else if (excelEnum == ExcelChartsEnu.SeriesXValues)
                        {
                            ksResult.KsAnswerTxt = GetSeriesXValues(tSeri);
                        }
                        else if (excelEnum == ExcelChartsEnu.MarkerStyle)
                        {
                            ksResult.KsAnswerTxt = tSeri.MarkerStyle.ToString();
                        }
                        else if (excelEnum == ExcelChartsEnu.SeriesChartType)
                        {
                            ksResult.KsAnswerTxt = tSeri.ChartType.ToString();
                        }
                    }
                    else
                    {
                        // Unlike the other failures, this case is recorded in KsAnswerDescription
                        // and leaves ErrInfo empty.
                        ksResult.KsAnswerDescription = "没有查找到指定的目标轴。";
                    }
                   
                }
            
              
            }
            else if (excelEnum == ExcelChartsEnu.GapWidth)
            {

                // Chart groups and their series collections are both 1-based, which is why the
                // loops run from 1 to Count inclusive.
                int GroupCount = chartObj.ChartGroups().Count;
                int tCI, tSI;
                for (tCI = 1; tCI <= GroupCount; tCI++)
                {
                    ChartGroup tCharTGroup = chartObj.ChartGroups(tCI);
                    int tGapWidth = tCharTGroup.GapWidth;
                    int tSeriC = tCharTGroup.SeriesCollection().Count;
                    for (tSI = 1; tSI <= tSeriC; tSI++)
                    {
                        Series tSeries = tCharTGroup.SeriesCollection(tSI);
                        // Matches the series by name, ignoring case, against SeriesName. The first
                        // match in group order wins and returns that group's gap width. The
                        // description reports tSI, the series position inside that group, not
                        // across the chart.
                        if (tSeries.Name.Equals(SeriesName, StringComparison.OrdinalIgnoreCase))
                        {
                            ksResult.KsAnswerTxt = tCharTGroup.GapWidth.ToString();
                            ksResult.KsAnswerDescription = "在第" + tSI.ToString() + "中找到给定的'" + SeriesName + "'Series";
                            return;
                        }
                    }
                }
                // Reached only when no series in any group has the requested name.
                ksResult.ErrInfo = "未找到给定的'" + SeriesName + "'Series.";
            }
            else if (excelEnum == ExcelChartsEnu.GetPrimarySecondaryAxis)
            {
                StringBuilder tResult =  new StringBuilder();
                // Lists the axis group of every series in order, as enum names each followed by a
                // comma. The trailing separator is kept, for example "xlPrimary,xlSecondary,". A
                // chart with no series gives an empty string.
                foreach (Series tSeries in  chartObj.SeriesCollection())
                {
                    tResult.Append(tSeries.AxisGroup.ToString() +ExcelParseParamOfCharts.StringSplitConst);
                }
                ksResult.KsAnswerTxt = tResult.ToString();
            
            }
            else if (excelEnum == ExcelChartsEnu.GetMinimumScale
                || excelEnum == ExcelChartsEnu.GetMaximumScale
                || excelEnum == ExcelChartsEnu.GetMajorUnit
                || excelEnum == ExcelChartsEnu.GetMinorUnit
                || excelEnum == ExcelChartsEnu.GetCrossesAt
                || excelEnum == ExcelChartsEnu.AxisTitle
                 || excelEnum == ExcelChartsEnu.GetNumberFormat
                  || excelEnum == ExcelChartsEnu.GerMajorTickMark
                )
            {
                XlAxisGroup axisGrp;
                // SortIndexNum selects the axis group: 2 means the secondary axes, and every other
                // value, including 0, means the primary axes.
                switch (SortIndexNum)
                {
                    case 2:
                        axisGrp = XlAxisGroup.xlSecondary;
                        break;
                    default:
                        axisGrp = XlAxisGroup.xlPrimary;
                        break;
                }

                int xAxisType = (int)XlAxisType.xlValue;
                // SeriesName is reused as an axis letter here. "x" in any case selects the
                // category axis, and everything else selects the value axis. The field is then
                // overwritten with "X" or "Y" so the messages name the axis, and later reads of
                // SeriesName on this instance see that letter.
                switch (SeriesName.ToUpper())
                {
                    case "X":
                        xAxisType = (int)XlAxisType.xlCategory;
                        SeriesName = "X";
                        break;
                    case "Y":
                        xAxisType = (int)XlAxisType.xlValue;
                        SeriesName = "Y";
                        break;
                    default:
                        xAxisType = (int)XlAxisType.xlValue;
                        SeriesName = "Y";
                        break;
                
                }

                // AxisName is assigned before each property read. If that read throws, the error
                // below still names the property that failed. If Axes itself throws, the name
                // stays empty.
                string AxisName = "";
               
                try
                {
                    // Axes throws when the chart has no axis of this type in this group, for
                    // example a secondary axis on a single-axis chart, and the catch reports that
                    // as a missing axis.
                    Axis tAxis = (Axis)chartObj.Axes(xAxisType, axisGrp);
                  
                    if (excelEnum == ExcelChartsEnu.GetMinimumScale)
                    {
                        AxisName = "刻度最小值";
                        ksResult.KsAnswerTxt = tAxis.MinimumScale.ToString();
                    }
                    else if (excelEnum == ExcelChartsEnu.GetMaximumScale)
                    {
                        AxisName = "刻度最大值";
                        ksResult.KsAnswerTxt = tAxis.MaximumScale.ToString();
                    }
                    else if (excelEnum == ExcelChartsEnu.GetMajorUnit)
                    {
                        AxisName = "主要刻度单位";
                        ksResult.KsAnswerTxt = tAxis.MajorUnit.ToString();
                    }
                    else if (excelEnum == ExcelChartsEnu.GetMinorUnit)
                    {
                        AxisName = "次要刻度单位";
                        ksResult.KsAnswerTxt = tAxis.MinorUnit.ToString();
                    }
                    else if (excelEnum == ExcelChartsEnu.GetNumberFormat)
                    {
                        AxisName = "刻度数字格式";
                        ksResult.KsAnswerTxt = tAxis.TickLabels.NumberFormat.ToString();
                    }
                    else if (excelEnum == ExcelChartsEnu.GetCrossesAt)
                    {
                        AxisName = "与另一轴的交叉值";
                        ksResult.KsAnswerTxt = tAxis.CrossesAt.ToString();
                    }
                    else if (excelEnum == ExcelChartsEnu.AxisTitle)
                    {
                        // Without an axis title no answer text and no error are set, yet the
                        // description below is still written.
                        if (tAxis.HasTitle)
                        {
                            AxisName = "标题";
                            ksResult.KsAnswerTxt = tAxis.AxisTitle.Text;
                        }
                    }
                    else if (excelEnum == ExcelChartsEnu.GerMajorTickMark)
                    {
                        // This branch leaves AxisName empty, so its description names only the
                        // axis letter.
                        ksResult.KsAnswerTxt = tAxis.MajorTickMark.ToString();
                    }
                    // Reached after any successful read. The description combines the axis letter
                    // and the property label, for example "(Y)轴刻度最大值".
                    ksResult.KsAnswerDescription = "(" + SeriesName + ")轴" + AxisName;
                }
                catch
                {
                    ksResult.ErrInfo = "未找到数值(" + SeriesName + ")轴" + AxisName + "!";
                }
            }
            else if (excelEnum == ExcelChartsEnu.GetHasLegend)
            {
                // When there is no legend the answer is an empty string with no error, so callers
                // compare against "" for "no legend". Otherwise the answer is the position enum
                // name.
                if (chartObj.HasLegend)
                {
                    ksResult.KsAnswerTxt = chartObj.Legend.Position.ToString();
                }
                else
                {
                    ksResult.KsAnswerTxt = "";
                }
            }
            else if (excelEnum == ExcelChartsEnu.GetPlotBy)
            {
                try
                {
                    ksResult.KsAnswerTxt = chartObj.PlotBy.ToString();
                }
                catch
                {
                    ksResult.ErrInfo = "未设置数据系列使用的行列选项!";
                }
            }
            else if (excelEnum == ExcelChartsEnu.SeriesName)
            {
                // Uses the same bounds check as the series branches above, but without the null
                // check before reading Name.
                int SeriesC = chartObj.SeriesCollection().Count;



                if (SeriesC < Find_SeriesIndex)
                {
                    ksResult.ErrInfo = "没有设置轴值...";
                }
                else
                {
                    Series tSeri = (Series)chartObj.SeriesCollection(Find_SeriesIndex);
                    ksResult.KsAnswerTxt = tSeri.Name;
                }

            }
            else if (excelEnum == ExcelChartsEnu.GetChartStyle)
            {
                ksResult.KsAnswerTxt = chartObj.ChartStyle.ToString();
            }
            else if (excelEnum == ExcelChartsEnu.GetTitleOverlay)
            {
                // Decides whether the title overlaps the plot area by comparing the title's bottom
                // edge (Top + Height) with the plot area's Top. Example: title Top 10 and Height
                // 20 give a bottom of 30. A plot area Top of 25 then yields "1", and a Top of 40
                // yields "0".
                if (chartObj.HasTitle)
                {
                    double tHeight = chartObj.ChartTitle.Height;
                    double tTop = chartObj.ChartTitle.Top;
                    double tChartTop = chartObj.PlotArea.Top;
                    if (tHeight + tTop > tChartTop)
                    {
                        ksResult.KsAnswerTxt = "1";
                    }
                    else
                    {
                       ksResult.KsAnswerTxt = "0";
                    }
                }
                else
                {
                    // "-2" sets the no-title result apart from the "0" and "1" overlap answers,
                    // and the error text is set alongside it.
                    ksResult.KsAnswerTxt = "-2";
                    ksResult.ErrInfo = "未设置标题!";
                }
            }
            else if (excelEnum == ExcelChartsEnu.GetHasDataLabel)
            {

                try
                {
                   
                    // Convert.ToString on the late-bound boolean gives "True" or "False",
                    // capitalised, unlike the lowercase literals in the trendline and HasChart
                    // branches. A bad series or point index throws and is reported as no data
                    // label.
                    ksResult.KsAnswerTxt = Convert.ToString(chartObj.SeriesCollection(Find_SeriesIndex).Points(Find_SeriesPoints).HasDataLabel);

                }
                catch
                {
                    ksResult.ErrInfo = "未设置数据标签!";
                }
            
            } 
            else if (excelEnum == ExcelChartsEnu.SeriesPointsHasDataLabel)
            {
                try
                {
                    string tPointStr = "";
                    // Collects the 1-based positions of the points that show a label. Example:
                    // labels on points 2 and 4 of a five-point series build "2,4,", and the trim
                    // below makes it "2,4". A series with no labelled points yields "".
                    for (int i = 1; i <= chartObj.SeriesCollection(Find_SeriesIndex).Points.Count();i++)
                    {
                        if (Convert.ToBoolean(chartObj.SeriesCollection(Find_SeriesIndex).Points(i).HasDataLabel))
                        {
                            tPointStr += i + ExcelParseParamOfCharts.StringSplitConst;
                        }
                    }

                    // Trim removes separators at both ends, which drops the trailing comma added
                    // after the last position.
                    ksResult.KsAnswerTxt = tPointStr.Trim(ExcelParseParamOfCharts.StringSplitConst.ToCharArray());
                }
                catch
                {
                    ksResult.ErrInfo = "未设置数据标签!";
                }
            }
            else if (excelEnum == ExcelChartsEnu.SeriesPointsDataLabelStyle)
            {
                try
                {

                    // Find_SeriesPointsFormat selects which label flag to read by matching the
                    // exact strings in the cases. Any unmatched value, including an empty one,
                    // falls to the label's number format.
                    switch (Find_SeriesPointsFormat)
                    {
                        case "显示范围":
                            ksResult.KsAnswerTxt = chartObj.SeriesCollection(Find_SeriesIndex).Points(Find_SeriesPoints).DataLabel.ShowRange.ToString();
                            break;
                        case "系列名称":
                            ksResult.KsAnswerTxt = chartObj.SeriesCollection(Find_SeriesIndex).Points(Find_SeriesPoints).DataLabel.ShowSeriesName.ToString();
                            break;
                        case "类别名称":
                            ksResult.KsAnswerTxt = chartObj.SeriesCollection(Find_SeriesIndex).Points(Find_SeriesPoints).DataLabel.ShowCategoryName.ToString();
                            break;
                        case "值":
                            ksResult.KsAnswerTxt = chartObj.SeriesCollection(Find_SeriesIndex).Points(Find_SeriesPoints).DataLabel.ShowValue.ToString();
                            break;
                        case "百分比":
                            ksResult.KsAnswerTxt = chartObj.SeriesCollection(Find_SeriesIndex).Points(Find_SeriesPoints).DataLabel.ShowPercentage.ToString();
                            break;
                        case "图例项标示":
                            ksResult.KsAnswerTxt = chartObj.SeriesCollection(Find_SeriesIndex).Points(Find_SeriesPoints).DataLabel.ShowLegendKey.ToString();
                            break;
                        case "标签位置":
                            // Position is read as a raw integer and mapped to display text through
                            // the fixed codes below. A code with no case leaves the answer text
                            // unset and records no error.
                            int tShowPosition = chartObj.SeriesCollection(Find_SeriesIndex).Points(Find_SeriesPoints).DataLabel.Position;

                            switch(tShowPosition)
                            {
                                case -4108:
                                    ksResult.KsAnswerTxt = "居中";
                                    break;
                                case 2:
                                    ksResult.KsAnswerTxt = "数据标签外";
                                    break;
                                case 3:
                                    ksResult.KsAnswerTxt = "数据标签内";
                                    break;
                                case 5:
                                    ksResult.KsAnswerTxt = "最佳匹配";
                                    break;
                            
                            }
                            break;
                        default:
                            // Also covers the case where the format selector is missing or
                            // misspelled.
                            ksResult.KsAnswerTxt = chartObj.SeriesCollection(Find_SeriesIndex).Points(Find_SeriesPoints).DataLabel.NumberFormat.ToString();
                            break;
                    }
                   
                }
                catch
                {
                    ksResult.ErrInfo = "未设置数据标签格式!";
                }
            }
            else if (excelEnum == ExcelChartsEnu.SeriesPointsDataLabelValue)
            {
                try
                {

                    ksResult.KsAnswerTxt = chartObj.SeriesCollection(Find_SeriesIndex).Points(Find_SeriesPoints).DataLabel.Text;
                }
                catch
                {
                    ksResult.ErrInfo = "未设置数据标签!";
                }
            }
            else if (excelEnum == ExcelChartsEnu.Trendlines)
            {
                try
                {
                    // Lowercase "true"/"false" literals are used here. "false" is paired with an
                    // error message, so callers see both the answer and the error.
                    if (chartObj.SeriesCollection(Find_SeriesIndex).Trendlines.Count > 0)
                    {
                        ksResult.KsAnswerTxt = "true";
                    }
                    else
                    {
                        ksResult.KsAnswerTxt = "false";
                        ksResult.ErrInfo = "未设置趋势线!";
                    }
                }
                catch
                {
                    ksResult.ErrInfo = "未设置趋势线!";
                }
            }
            else if (excelEnum == ExcelChartsEnu.Trendlines_DisplayRSquared)
            {
                try
                {
                    if (chartObj.SeriesCollection(Find_SeriesIndex).Trendlines.Count > 0)
                    {
                        // Only the first trendline of the series is examined, even when there are
                        // several.
                        ksResult.KsAnswerTxt = Convert.ToString(chartObj.SeriesCollection(Find_SeriesIndex).Trendlines(1).DisplayRSquared);
                    }
                    else
                    {
                        ksResult.ErrInfo = "未设置趋势线!";
                    }
                }
                catch
                {
                    ksResult.ErrInfo = "未设置趋势线!";
                }
            }
            else if (excelEnum == ExcelChartsEnu.Trendlines_DisplayEquation)
            {
                try
                {
                    if (chartObj.SeriesCollection(Find_SeriesIndex).Trendlines.Count > 0)
                    {
                        // Mirrors the R-squared branch: first trendline only, boolean rendered by
                        // Convert.ToString as "True" or "False".
                        ksResult.KsAnswerTxt = Convert.ToString(chartObj.SeriesCollection(Find_SeriesIndex).Trendlines(1).DisplayEquation);
                    }
                    else
                    {
                        ksResult.ErrInfo = "未设置趋势线!";
                    }
                }
                catch
                {
                    ksResult.ErrInfo = "未设置趋势线!";
                }
            }

        }


        


        /// <summary>
        /// Joins the Y values of a series into one comma-separated string, skipping null entries,
        /// for example {1.234, null, 5} giving "1.23,5".
        /// </summary>
        private string GetSeriesValues(Series ArrySeries)
        {
            StringBuilder tValueSB = new StringBuilder(string.Empty);
            string tValueStr = string.Empty;
            // Values comes back from COM as an array object. The as cast lets foreach enumerate it
            // without knowing its rank or element type.
            foreach (var s in ArrySeries.Values as System.Array)
            {
                if (s != null)
                    JoinToString(tValueSB, s);
            }


            tValueStr = RemoveLastSplitChar(tValueSB.ToString());
            return tValueStr;
        }


        /// <summary>
        /// Same join as GetSeriesValues but over the category values. Text categories are passed
        /// through unchanged, for example "Jan,Feb".
        /// </summary>
        private string GetSeriesXValues(Series ArrySeries)
        {
            string tValueStr = string.Empty;
            StringBuilder tValueSB = new StringBuilder(string.Empty);
            foreach (var s in ArrySeries.XValues as System.Array)
            {
                if (s != null)
                    JoinToString(tValueSB, s);
            }

            tValueStr = RemoveLastSplitChar(tValueSB.ToString());
            return tValueStr;
        }

        /// <summary>
        /// Every item is followed by a comma, and RemoveLastSplitChar removes the last one once the
        /// whole list is built.
        /// </summary>
        private void JoinToString(StringBuilder sb, object item)
        {
            if(IsNumeric(item.ToString()))
        {
                // Numbers are rounded to two decimals and printed without padding. For example
                // "3.14159" becomes "3.14," and "2.5" stays "2.5,". IsNumeric and double.Parse
                // both use the current culture, so the check and the parse agree.
                sb.Append(Math.Round(double.Parse(item.ToString()), 2 ).ToString() + ",");
            }else
        {
                sb.Append(item.ToString() +  ",");
            }
        }

        /// <summary>
        /// Strips one trailing separator only. Null, empty and whitespace input come back
        /// unchanged, and "a,b,," becomes "a,b,".
        /// </summary>
        public static string RemoveLastSplitChar(string strSrc)
        {
            if (string.IsNullOrWhiteSpace(strSrc))
            {
                return strSrc;
            }
            else if (strSrc.EndsWith(StringSplitConst))
            {
                return strSrc.Substring(0, strSrc.Length - 1);
            }
            else
                return strSrc;
        }

        /// <summary>
        /// Returns true only when the text parses as a double under the current culture. Null or
        /// empty text gives false, so an item whose text is empty is appended as-is instead of
        /// rounded.
        /// </summary>
        public static bool IsNumeric(string strSrc)
        {
            if (string.IsNullOrEmpty(strSrc))
            {
                return false;
            }
            else
            {
                double d;
                if (double.TryParse(strSrc, out d))
                {
                    return true;
                }
                else
                    return false;
            }
        }
    }
}
