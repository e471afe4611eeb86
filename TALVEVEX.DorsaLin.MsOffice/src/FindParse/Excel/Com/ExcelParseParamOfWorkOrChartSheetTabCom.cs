/*
 * Answers questions about a workbook's sheet tabs for scoring. It parses the property key from
 * OpvbKey.PropKey, then does one of three things: reads a sheet name by position, checks whether a
 * named sheet exists, or resolves one worksheet or chart sheet and reports its tab colour or its
 * 1-based position. The sheet is first looked up by name, comparing each Worksheet or Chart name
 * with its spaces removed against SheetName. When no name matches, SheetNameAlias gives a fallback
 * position. Problems found in the workbook are reported through ErrInfo on the returned
 * KsAnswerOfString, while an argument that is not a workbook throws.
 */
using System;
using Microsoft.Office.Interop.Excel;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.Com
{
    /// <summary>
    /// 工作表标签
    /// </summary>
    public class ExcelParseParamOfWorkOrChartSheetTabCom : AbstractExcelParseParamOfWorkOrChartSheetTab
    {
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            var workBook = obj as _Workbook;
            // Only a _Workbook is accepted; any other object, including null, throws
            // IllegalMarkParamException instead of returning an error answer.
            if (null == workBook)
            {
                throw new IllegalMarkParamException("ExcelParseParamOfWorkOrChartSheetTabCom", "不是要求的MSExcel._Workbook类型！");
            }
            var propKey = WorkOrChartSheetTabEnu.NotSupport;
            try
            {
                // Parsing ignores case, so "sheettabcolor" selects SheetTabColor. An unknown name
                // or a null key makes Enum.Parse throw, the catch maps that to NotSupport, and the
                // next check turns it into an error answer.
                propKey = (WorkOrChartSheetTabEnu)Enum.Parse(typeof(WorkOrChartSheetTabEnu), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                propKey = WorkOrChartSheetTabEnu.NotSupport;
            }
            var res = new KsAnswerOfString();
            if (propKey == WorkOrChartSheetTabEnu.NotSupport)
            {
                res.ErrInfo = "不支持的属性类型！";
                return res;
            }
            if (propKey == WorkOrChartSheetTabEnu.WookbookName)//工作表名称
            {
                // WookbookName reads by position and never searches by name. Excel's Sheets
                // collection is 1-based, so SheetNum 3 in a three-sheet workbook returns the third
                // tab's name, while SheetNum 4 gets the not-found error.
                if (SheetNum > workBook.Sheets.Count)
                {
                    res.ErrInfo = "在Excel文件中查找的第" + SheetNum + "工作薄不存在！";
                    return res;
                }

                string answer = workBook.Sheets[SheetNum].Name;
                res.KsAnswerTxt = answer;
                return res;
            }
            var retsheetmp = (Worksheet)null;
            var retcharmp = (Chart)null;
            var retsheetname = string.Empty;
            int i = 0;
            foreach (var sheetObj in workBook.Sheets)
            {
                // The counter stops at the matched sheet; when nothing matches, the alias
                // position below takes its place. This is the value WookbookNum reports.
                i++;
                // Only Worksheet and Chart items can match; any other item in Sheets is still
                // counted by i but skipped. Spaces are removed from the tab name before a
                // case-insensitive compare, so a tab named "Sales Data" matches SheetName
                // "salesdata", but a SheetName that itself contains spaces never matches.
                if (sheetObj is Worksheet)
                {
                    if (((Worksheet)sheetObj).Name.Replace(" ", "").Equals(this.SheetName, StringComparison.OrdinalIgnoreCase))
                    {
                        retsheetmp = (Worksheet)sheetObj;
                        retsheetname = ((Worksheet)sheetObj).Name;
                        break;
                    }
                    continue;
                }

                if (sheetObj is Chart)
                {
                    if (((Chart)sheetObj).Name.Replace(" ", "").Equals(this.SheetName, StringComparison.OrdinalIgnoreCase))
                    {
                        retcharmp = (Chart)sheetObj;
                        retsheetname = ((Chart)sheetObj).Name;
                        break;
                    }
                    continue;
                }
            }
            // Existence is decided before the SheetNameAlias fallback, so this answer reflects the
            // name match alone and is the text "true" or "false".
            if (propKey == WorkOrChartSheetTabEnu.Wookbook)  //工作表是否存在
            {
                if (null != retsheetmp || null != retcharmp)
                {
                    res.KsAnswerTxt = "true";
                    res.KsAnswerDescription = "工作表存在";
                }
                else
                {
                    res.KsAnswerTxt = "false";
                    res.KsAnswerDescription = "工作表不存在";
                }
                return res;
            }

            if ((null == retsheetmp) && (null == retcharmp))
            {
                // With no name match, SheetNameAlias is used as a 1-based position if it lies
                // between 1 and Count. For example, alias 2 in a three-sheet workbook selects the
                // second sheet and sets i to 2. If that sheet is neither a Worksheet nor a Chart,
                // both references stay null and the colour branch below reports an error.
                if (SheetNameAlias > 0 && workBook.Sheets.Count >= SheetNameAlias)
                {
                    i = SheetNameAlias;
                    if (workBook.Sheets[SheetNameAlias] is Worksheet)
                    {
                        retsheetmp = (Worksheet)workBook.Sheets[SheetNameAlias];
                    }
                    else if (workBook.Sheets[SheetNameAlias] is Chart)
                    {
                        retcharmp = (Chart)workBook.Sheets[SheetNameAlias];
                    }
                }
                else
                {
                    res.ErrInfo = "参数指定的sheet:'" + this.SheetName + "'不存在！";
                    return res;
                }
            }
            if (propKey == WorkOrChartSheetTabEnu.SheetTabColor)//工作表标签颜色
            {
                if (null != retsheetmp)//如果是工作表存在
                {
                    // A tab without a colour is recognised by comparing the text of ColorIndex
                    // with both -4142 and xlColorIndexNone; otherwise the answer is Tab.Color
                    // converted to text. Chart sheets get the same treatment through their own
                    // Tab.
                    if ("-4142".Equals(retsheetmp.Tab.ColorIndex.ToString()) ||
                        "xlColorIndexNone".Equals(retsheetmp.Tab.ColorIndex.ToString()))
                    {
                        res.KsAnswerTxt = "未设置标签颜色";
                    }
                    else
                    {
                        res.KsAnswerTxt = retsheetmp.Tab.Color.ToString();
                    }
                }
                else if (null != retcharmp)//如果是图表页存在
                {
                    if ("-4142".Equals(retcharmp.Tab.ColorIndex.ToString()) ||
                        "xlColorIndexNone".Equals(retcharmp.Tab.ColorIndex.ToString()))
                    {
                        res.KsAnswerTxt = "未设置标签颜色";
                    }
                    else
                    {
                        res.KsAnswerTxt = retcharmp.Tab.Color.ToString();
                    }
                }
                else
                {
                    // Reached only when the alias fallback picked a sheet that is neither a
                    // Worksheet nor a Chart.
                    res.ErrInfo = "参数指定的sheet:'" + this.SheetName + "'不是工作表或图表！";
                }
            }
            else if (propKey == WorkOrChartSheetTabEnu.WookbookNum)
            {
                // i is the 1-based position of the name-matched sheet, or SheetNameAlias after the
                // fallback; a match on the fourth tab answers "4".
                res.KsAnswerTxt = i.ToString();
            }


            // Any other key that parsed successfully falls through with neither KsAnswerTxt nor
            // ErrInfo set.
            return res;
        }
    }
}
