/*
 * Reads one page-setup property of a worksheet in an Excel workbook through COM interop and
 * returns it as text, to be compared with a standard answer. GetKsAnswer first maps
 * OpvbKey.PropKey to an ExcelPageSetupEnum value. It then finds the worksheet by SheetName or,
 * failing that, by the SheetNameAlias position, and reads the matching PageSetup property into a
 * KsAnswerOfString. SheetName, SheetNameAlias, Define1 and OpvbKey come from the base class and
 * must be set before the call. A wrong object type throws, while an unknown property key or a
 * missing sheet is reported through ErrInfo.
 */
using System;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using TALVEVEX.DorsaLin.CommonUtils;
using MSExcel = Microsoft.Office.Interop.Excel;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.Com
{
    /// <summary>
    /// Excel参数解析类: 用于解析Excel的页面设置。
    /// PageSetup（页面设置）	
    ///1）纸张大小（PaperSize） 
    ///1 xlPaper10x14 
    ///10种，纸张的页面尺寸是10英寸乘 14英寸。 
    ///2 xlPaper11x17 
    ///11种，纸张的页面尺寸是11英寸乘 17英寸。 
    ///3 xlPaperA3 
    ///8种 / A3A dobe PS  12种，297毫米乘 420毫米 (11.69英寸乘 16.54英寸) 
    ///4 xlPaperA4 
    ///9种 / A4A dobe PS  13种，210毫米乘 297毫米 (8.27英寸乘 11.69英寸) 
    ///8 xlPaperA5 
    ///11种 / A5A dobe PS  16种，148毫米乘 210毫米 (5.83英寸乘 8.27英寸) 
    ///11 xlPaperB4 
    ///12种 / ISO B4A dobe PS  17种，250.0 毫米乘 353.0 毫米 (9.84英寸乘 13.90 英寸) 
    ///12 xlPaperB5 
    ///13种 / ISO B5A dobe PS  18种，176.0 毫米乘 250.0 毫米 (6.93英寸乘 9.84 英寸) 
    ///18 xlPaperLetter 
    ///1种 / 信纸A dobe PS  1种，8.5英寸 x 11英寸 
    ///19 xlPaperLetterSmall 
    ///2种  2种，8.5英寸 x 11英寸 (小)， 相关的标题比较小 
    ///22 xlPaperLedger 
    ///4种 / 礼仪A dobe PS  3种，17英寸乘 11英寸 
    ///20 xlPaperLegal 
    ///5种 / 法律A dobe PS  4种，8.5英寸 x 14英寸 
    ///2）打印方向（PaperOrientation） 
    ///常量 ** 值 
    ///xlLandscape ** 2** 横向 
    ///xlPortrait ** 1** 纵向 
    ///3）缩放列宽（FitToPagesWide） 
    ///4）缩放行高（FitToPagesTall） 
    ///5）居中显示横向（CenterHorizontally） 
    ///6）居中显示纵向（CenterVertically） 
    ///7）打印区域（PrintArea） 
    ///8）顶端标题行（PrintTitleRows） 
    ///9）左端标题列（PrintTitleColumns） 
    ///10）页眉（Header） 
    ///11）页脚（Footer） 
    ///12）缩放比例（Zoom） 
    ///13）页眉边距（HeaderMargin） 
    ///14）页脚边距（FooterMargin）
    /// </summary>
    public class ExcelParseParamOfPageSetupCom : ExcelParseParam.AbstracExcelParamOfPageSetup
    {
        //页面设置
        public override TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer.IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            // The caller must pass the workbook itself; any other object, including null, makes
            // the as-cast yield null and triggers the exception below.
            MSExcel._Workbook wbk = obj as MSExcel._Workbook;
            if (wbk == null)
            {
                throw new IllegalMarkParamException("ExcelParseParamOfPageSetupCom", "不是要求的MSExcel._Workbook类型！");
            }
            ExcelPageSetupEnum eType = ExcelPageSetupEnum.NotSupport;

            #region 判断参数类型
            try
            {
                // Parsing ignores case, so a key of "papersize" selects PaperSize; an unknown or
                // null key throws inside Enum.Parse, is caught below and leaves NotSupport.
                eType = (ExcelPageSetupEnum)Enum.Parse(typeof(ExcelPageSetupEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                eType = ExcelPageSetupEnum.NotSupport;
            }
            // One answer object carries either the extracted text or an error message back to the
            // caller; the error returns below set only ErrInfo.
            KsAnswerOfString kp = new KsAnswerOfString();//返回值对象。
            if (eType == ExcelPageSetupEnum.NotSupport)
            {
                kp.ErrInfo = "不支持的属性类型！";
                return kp;
            }
            #endregion

            bool isExist = false;
            //查找sheet是否存在
            foreach (MSExcel.Worksheet item in wbk.Worksheets)
            {
                // The name match is ordinal and ignores case, so a SheetName of "sheet1" finds a
                // sheet named "Sheet1"; the loop stops at the first match.
                if (item.Name.Equals(SheetName, StringComparison.OrdinalIgnoreCase))
                {
                    isExist = true;
                    break;
                }
            }

            MSExcel.Worksheet ws = null;
            if (!isExist)
            {
                // When no name matches, SheetNameAlias is used as a position in the Worksheets
                // collection, which Excel numbers from 1: with three sheets an alias of 2 picks
                // the second sheet, while 0, a negative value or 4 falls through to the error.
                if (SheetNameAlias > 0 && wbk.Worksheets.Count >= SheetNameAlias)
                {
                    ws = (MSExcel.Worksheet)wbk.Worksheets[SheetNameAlias];
                }
                else
                {
                    kp.ErrInfo = "参数指定的sheet:'" + SheetName + "'不存在！";
                    return kp;
                }
            }
            else
            {
                // The sheet is fetched again by name through the collection indexer, because the
                // loop above only records that a match exists.
                ws = (MSExcel.Worksheet)wbk.Worksheets[SheetName];
            }
            
            // Values are turned into text with ToString, so the standard answer must match that
            // form; a boolean such as CenterHorizontally yields "True" or "False".
            if (eType == ExcelPageSetupEnum.PaperSize)//纸张大小（PaperSize） 
            {
                kp.KsAnswerTxt = ws.PageSetup.PaperSize.ToString();
            }
            else if (eType == ExcelPageSetupEnum.PaperOrientation)//打印方向（PaperOrientation） 
            {
                kp.KsAnswerTxt = ws.PageSetup.Orientation.ToString();
            }
            else if (eType == ExcelPageSetupEnum.FitToPagesWide)//缩放列宽（FitToPagesWide） 
            {
                kp.KsAnswerTxt = ws.PageSetup.FitToPagesWide.ToString();
            }
            else if (eType == ExcelPageSetupEnum.FitToPagesTall)//缩放行高（FitToPagesTall） 
            {
                kp.KsAnswerTxt = ws.PageSetup.FitToPagesTall.ToString();
            }
            else if (eType == ExcelPageSetupEnum.CenterHorizontally)//居中显示横向（CenterHorizontally） 
            {
                kp.KsAnswerTxt = ws.PageSetup.CenterHorizontally.ToString();
            }
            else if (eType == ExcelPageSetupEnum.CenterVertically)//居中显示纵向（CenterVertically） 
            {
                kp.KsAnswerTxt = ws.PageSetup.CenterVertically.ToString();
            }
            else if (eType == ExcelPageSetupEnum.PrintArea)//打印区域（PrintArea） 
            {
                // Dollar signs are removed, so "$A$1:$D$10" becomes "A1:D10"; the title rows and
                // columns below are returned unchanged, dollar signs included.
                kp.KsAnswerTxt = ws.PageSetup.PrintArea.Replace("$", "");
            }
            else if (eType == ExcelPageSetupEnum.PrintTitleRows)//顶端标题行（PrintTitleRows） 
            {
                kp.KsAnswerTxt = ws.PageSetup.PrintTitleRows;
            }
            else if (eType == ExcelPageSetupEnum.PrintTitleColumns)//左端标题列（PrintTitleColumns） 
            {
                kp.KsAnswerTxt = ws.PageSetup.PrintTitleColumns;
            }
            else if (eType == ExcelPageSetupEnum.Header)//页眉（Header） 
            {
                // Define1 chooses the header section: 1 left, 2 center, 3 right; any other number,
                // such as 0, joins all three in left-center-right order, so sections "A", "" and
                // "C" give "AC".
                switch (Convert.ToInt32(Define1))
                {
                    case 1:
                        kp.KsAnswerTxt = ws.PageSetup.LeftHeader;
                        break;
                    case 2:
                        kp.KsAnswerTxt = ws.PageSetup.CenterHeader;
                        break;
                    case 3:
                        kp.KsAnswerTxt = ws.PageSetup.RightHeader;
                        break;
                    default:
                        kp.KsAnswerTxt = ws.PageSetup.LeftHeader + ws.PageSetup.CenterHeader + ws.PageSetup.RightHeader;
                        break;
                }
            }
            else if (eType == ExcelPageSetupEnum.Footer)//页脚（Footer） 
            {
                // Footer sections are chosen by Define1 exactly as for the header above.
                switch (Convert.ToInt32(Define1))
                {
                    case 1:
                        kp.KsAnswerTxt = ws.PageSetup.LeftFooter;
                        break;
                    case 2:
                        kp.KsAnswerTxt = ws.PageSetup.CenterFooter;
                        break;
                    case 3:
                        kp.KsAnswerTxt = ws.PageSetup.RightFooter;
                        break;
                    default:
                        kp.KsAnswerTxt = ws.PageSetup.LeftFooter + ws.PageSetup.CenterFooter + ws.PageSetup.RightFooter;
                        break;
                }
            }
            else if (eType == ExcelPageSetupEnum.Zoom)//缩放比例（Zoom） 
            {
                kp.KsAnswerTxt = ws.PageSetup.Zoom.ToString();
            }
            else if (eType == ExcelPageSetupEnum.HeaderMargin)//页眉边距（HeaderMargin） 
            {
                // The margin read from PageSetup is multiplied by 0.03527 before formatting, so a
                // HeaderMargin of 36 yields 1.26972; the decimal separator in the text follows the
                // current culture.
                kp.KsAnswerTxt = (ws.PageSetup.HeaderMargin * 0.03527).ToString();
            }
            else if (eType == ExcelPageSetupEnum.FooterMargin)//14）页脚边距（FooterMargin） 
            {
                kp.KsAnswerTxt = (ws.PageSetup.FooterMargin * 0.03527).ToString(); 
            }
            // If eType matches none of the branches above, kp is returned with neither field set
            // here.
            return kp;
        }
        public ExcelParseParamOfPageSetupCom() { }
    }
}
