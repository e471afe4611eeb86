/*
 * Reads one bar chart on a named worksheet of an open spreadsheet package and, for the series-fill
 * property, builds a text answer that names the series' theme colour along with any shade or tint.
 * GetKsAnswer resolves the property key, then the sheet, chart and series in that order, and
 * returns a result carrying an error text at the first step that fails. Only the theme-colour case
 * fills in the answer text. It passes the raw colour name and numeric code to
 * TestExcelContentChange_xml, which turns them into display labels; the label for the number
 * depends on the workbook theme's name. The workbook and worksheet parts are kept in fields and
 * replaced on each call.
 */
using System;
using System.Linq;

using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;

using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.OpenXml
{
	public class ExcelParseParamOfChartsXml : AbstracExcelParseParamOfCharts
	{
        private Log.ILogger log = Log.LoggerClient.GetLogger("ExcelParseParamOfChartsXml");
        /// <summary>
        /// Set by each GetKsAnswer call from the passed document, and passed on to
        /// TestExcelContentChange_xml so it can read the theme name.
        /// </summary>
        private WorkbookPart wbPart = null;
        /// <summary>
        /// Set on each call to the worksheet part of the matched sheet.
        /// </summary>
        private WorksheetPart sp = null;
		/// <summary>
		/// Problems found in the document are written to ErrInfo and returned at once; an argument
		/// of the wrong type throws instead.
		/// </summary>
		public override DorsaLinRule.KsAnswer.IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
		{
			var excelObj = obj as SpreadsheetDocument;
			if (excelObj == null)
				throw new IllegalMarkParamException("ExcelParseParamOfChartsXml", "不是要求的SpreadsheetDocument类型");

			ExcelChartsEnu quest = ExcelChartsEnu.NotSupport;
			try
			{
				// The key is matched to an enum name ignoring case. An unknown or null key throws
				// inside Enum.Parse and falls back to NotSupport, so it ends in the
				// unsupported-property error.
				quest = (ExcelChartsEnu)Enum.Parse(typeof(ExcelChartsEnu), OpvbKey.PropKey, true);
			}
			catch (Exception) { quest = ExcelChartsEnu.NotSupport; }

			var rsObj = new KsAnswerOfString();
			if (quest == ExcelChartsEnu.NotSupport)
			{
				rsObj.ErrInfo = "不支持的属性类型！";
				return rsObj;
			}

			wbPart = excelObj.WorkbookPart;
            // The sheet is looked up by display name first. If no sheet has that name, the
            // relationship id "rId" plus SheetNameAlias is tried, so an alias of 2 matches id
            // "rId2".
            var TheSheet = wbPart.Workbook.Descendants<Sheet>().Where(s => s.Name == SheetName).FirstOrDefault();
            if (TheSheet == null)
            {
                TheSheet = wbPart.Workbook.Descendants<Sheet>().Where(s => s.Id == "rId" + SheetNameAlias).FirstOrDefault();
                if (TheSheet == null)
                {
                    rsObj.ErrInfo = "不存在'" + SheetName + "'Sheet";
                    return rsObj;
                }
            }
            // The sheet's Id is a relationship id, which is why the worksheet part is resolved
            // through the workbook part.
            sp = (WorksheetPart)wbPart.GetPartById(TheSheet.Id);

            // A sheet without a drawings part counts as having no charts, so any positive
            // FndChartIndex ends in the missing-chart error here.
            int theChartsCt = sp.DrawingsPart == null ? 0 : sp.DrawingsPart.ChartParts.Count();
            if (theChartsCt < FndChartIndex)
            {
                rsObj.ErrInfo = "没有找到第" + FndChartIndex + "个Chart";
                return rsObj;
            }

            // FndChartIndex is 1-based: index 2 takes the second chart part, in the order
            // ChartParts yields them.
            ChartPart theChartsPart = sp.DrawingsPart.ChartParts.ElementAtOrDefault(FndChartIndex - 1);
            // Only the first Chart element in the chart space is examined.
            var theChart = theChartsPart.ChartSpace.Descendants<DocumentFormat.OpenXml.Drawing.Charts.Chart>().FirstOrDefault();
            DocumentFormat.OpenXml.Drawing.Charts.BarChartSeries theBarChartSeries = null;
            // 3D bar charts are checked before flat bar charts. In both cases only the first bar
            // chart is read, and of it the series that Find_SeriesIndex names (1-based).
            if (theChart.PlotArea.Descendants<DocumentFormat.OpenXml.Drawing.Charts.Bar3DChart>().FirstOrDefault() != null)
            {
                theBarChartSeries = theChart.PlotArea.Descendants<DocumentFormat.OpenXml.Drawing.Charts.Bar3DChart>()
                                                     .FirstOrDefault().Descendants<DocumentFormat.OpenXml.Drawing.Charts.BarChartSeries>().ElementAtOrDefault(Find_SeriesIndex - 1);
            }
            else if (theChart.PlotArea.Descendants<DocumentFormat.OpenXml.Drawing.Charts.BarChart>().FirstOrDefault() != null)
            {
                if (theChart.PlotArea.Descendants<DocumentFormat.OpenXml.Drawing.Charts.BarChart>()
                                                     .FirstOrDefault().Descendants<DocumentFormat.OpenXml.Drawing.Charts.BarChartSeries>().ElementAtOrDefault(Find_SeriesIndex - 1) != null)
                {
                    theBarChartSeries = theChart.PlotArea.Descendants<DocumentFormat.OpenXml.Drawing.Charts.BarChart>()
                                                         .FirstOrDefault().Descendants<DocumentFormat.OpenXml.Drawing.Charts.BarChartSeries>().ElementAtOrDefault(Find_SeriesIndex - 1);
                }
                else
                {
                    // With a flat bar chart that lacks the asked series, this message is set and the
                    // series stays null. The colour branch below is then skipped and this error is
                    // returned.
                    rsObj.ErrInfo = "未设置过图表系列格式";
                }
            }

            // If neither bar chart type is present, or a 3D bar chart lacks the asked series, the
            // series is null and the result comes back with no answer text and no error.
            if(quest == ExcelChartsEnu.SeriesInteriorSolidThemeColor && theBarChartSeries != null)
            {
                // The four texts start empty and the answer joins them, so a part that is never
                // set adds nothing.
                var tThemeColor = "";
                var tThemeName = "";
                var tScheme1 = "";
                var tScheme2 = "";

                // Each missing level (shape properties, then solid fill, then scheme colour) gives
                // its own error naming the series number, and no answer text is set.
                if (theBarChartSeries.ChartShapeProperties != null)
                {
                    var theSolidFill = theBarChartSeries.ChartShapeProperties.Descendants<DocumentFormat.OpenXml.Drawing.SolidFill>().FirstOrDefault();
                    if (theSolidFill != null)
                    {
                        if (theSolidFill.SchemeColor != null)
                        {
                            // The scheme colour value's name is lowercased to match the lowercase
                            // cases in the ThemeColorName1 table, e.g. Accent1 becomes "accent1".
                            tThemeColor = theSolidFill.SchemeColor.Val.Value.ToString().ToLower();
                            // The same value, as an integer string, is the key into the
                            // SchemeColorName2 table.
                            tThemeName = Convert.ToInt32(theSolidFill.SchemeColor.Val.Value).ToString();

                            // A shade is recognised only when LumMod exists without LumOff. Any
                            // LumOff, with or without LumMod, is handled as a tint below.
                            if (theSolidFill.SchemeColor.Descendants<DocumentFormat.OpenXml.Drawing.LuminanceModulation>().FirstOrDefault() != null
                                && theSolidFill.SchemeColor.Descendants<DocumentFormat.OpenXml.Drawing.LuminanceOffset>().FirstOrDefault() == null)
                            {
                                var cErrFact = theSolidFill.SchemeColor.Descendants<DocumentFormat.OpenXml.Drawing.LuminanceModulation>().FirstOrDefault()
                                           .Val.Value;
                                // LumMod is in thousandths of a percent. 75000 gives 75000 / 1000
                                // = 75 by integer division, then 100 - 75 = 25, so the text is "深色
                                // 25%".
                                cErrFact = 100 - cErrFact / 1000;
                                tScheme1 = "深色 " + cErrFact.ToString() + "%";
                            }
                            else if (theSolidFill.SchemeColor.Descendants<DocumentFormat.OpenXml.Drawing.LuminanceOffset>().FirstOrDefault() != null)
                            {
                                var cErrFact = theSolidFill.SchemeColor.Descendants<DocumentFormat.OpenXml.Drawing.LuminanceOffset>().FirstOrDefault()
                                           .Val.Value;
                                // LumOff is the added lightness, so 40000 becomes 40, giving
                                // "淡色 40%". Only one of the shade or tint texts is ever set,
                                // because a shade needs modulation without an offset.
                                cErrFact = cErrFact / 1000;
                                tScheme2 = "淡色 " + cErrFact.ToString() + "%";
                            }

                            // Names not found in the lookup tables come back as empty strings, so
                            // the answer can contain blanks without raising any error.
                            tThemeColor = TestExcelContentChange_xml("ThemeColorName1", wbPart, tThemeColor);
                            tThemeName = TestExcelContentChange_xml("SchemeColorName2", wbPart, tThemeName);
                            // With name label N, colour label C and shade text "深色 25%", the
                            // answer is "N C,深色 25%"; with no shade or tint it is just "N C".
                            rsObj.KsAnswerTxt = tThemeName + " " + tThemeColor + (string.IsNullOrWhiteSpace(tScheme1 + tScheme2) ? "" : ("," + tScheme1 + tScheme2));
                        }
                        else
                        {
                            rsObj.ErrInfo = "第 " + Find_SeriesIndex + " 个数据系列的底纹颜色未设置成主题颜色";
                        }
                    }
                    else
                    {
                        rsObj.ErrInfo = "第 " + Find_SeriesIndex + " 个数据系列的底纹主题颜色未设置成纯色填充";
                    }
                }
                else
                {
                    rsObj.ErrInfo = "未设置过第 " + Find_SeriesIndex + " 个数据系列的底纹的主题颜色";
                }
            }

            // Reached with no answer text when the property is supported but is not the
            // theme-colour one, or when no series was found.
            return rsObj;
		}

        /// <summary>
        /// Maps a raw value to a display label using the table chosen by tTestSource; an unknown
        /// source or value returns an empty string. The wbPart parameter hides the field of the
        /// same name.
        /// </summary>
        public string TestExcelContentChange_xml(string tTestSource, WorkbookPart wbPart, string tTestContent)
        {
            var rsStr = "";
            switch (tTestSource)
            {
                // Keys are the lowercased scheme colour names; both the long forms and short codes
                // such as "bg1" or "tx1" map to the same labels.
                case "ThemeColorName1":
                    switch (tTestContent)
                    {
                        case "none": rsStr = "无"; break;
                        case "accent1": rsStr = "强调文字颜色 1"; break;
                        case "accent2": rsStr = "强调文字颜色 2"; break;
                        case "accent3": rsStr = "强调文字颜色 3"; break;
                        case "accent4": rsStr = "强调文字颜色 4"; break;
                        case "accent5": rsStr = "强调文字颜色 5"; break;
                        case "accent6": rsStr = "强调文字颜色 6"; break;
                        case "background1": case "bg1": rsStr = "背景 1"; break;
                        case "background2": case "bg2": rsStr = "背景 2"; break;
                        case "hyperlink": rsStr = "超链接颜色"; break;
                        case "followedhyperlink": rsStr = "已访问的超链接颜色"; break;
                        case "dark1": case "dk1": rsStr = "深色主色 1"; break;
                        case "dark2": case "dk2": rsStr = "深色主色 2"; break;
                        case "light1": case "lt1": rsStr = "浅色主色 1"; break;
                        case "light2": case "lt2": rsStr = "浅色主色 2"; break;
                        case "text1": case "tx1": rsStr = "文本 1"; break;
                        case "text2": case "tx2": rsStr = "文本 2"; break;
                    }
                    break;
                case "SchemeColorName2":
                    // The theme's Name chooses the table. Only a name exactly equal to "Office 主题"
                    // uses the colour-word labels; every other theme uses ordinal column labels.
                    switch (wbPart.ThemePart.Theme.Name.ToString())
                    {
                        case "Office 主题":  
                            switch (tTestContent)
                            {
                                case "0": rsStr = "白色"; break;
                                case "1": rsStr = "黑色"; break;
                                case "2": rsStr = "茶色"; break;
                                case "3": rsStr = "深蓝"; break;
                                case "4": rsStr = "蓝色"; break;
                                case "5": rsStr = "红色"; break;
                                case "6": rsStr = "橄榄色"; break;
                                case "7": rsStr = "紫色"; break;
                                case "8": rsStr = "水绿色"; break;
                                case "9": rsStr = "橙色"; break;
                            }
                            break;
                        default:
                            // Only "0" to "9" are mapped here; any other number gives an empty
                            // label.
                            switch (tTestContent)
                            {
                                case "0": rsStr = "第一列"; break;
                                case "1": rsStr = "第二列"; break;
                                case "2": rsStr = "第三列"; break;
                                case "3": rsStr = "第四列"; break;
                                case "4": rsStr = "第五列"; break;
                                case "5": rsStr = "第六列"; break;
                                case "6": rsStr = "第七列"; break;
                                case "7": rsStr = "第八列"; break;
                                case "8": rsStr = "第九列"; break;
                                case "9": rsStr = "第十列"; break;
                            }
                            break;
                    }
                    break;
            }

            return rsStr;
        }



    }
}
