/*
 * Reads one cell or range property from a candidate's Excel workbook through Com interop and
 * returns it as text. GetKsAnswer maps OpvbKey.PropKey to ExcelParaFindEnum, finds the sheet
 * through ExcelComUtils.FindSheet, and reads the requested property late-bound from the target
 * range. A non-workbook target throws; an unknown key or a missing sheet is reported in ErrInfo.
 */
using System;
using Microsoft.Office.Interop.Excel;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.Com
{
    /// <summary>
    /// 单个查找：读取工作表中 Row 指定单元格（或 Range 指定区域）的内容与格式。
    /// </summary>
    public partial class ExcelParseParamOfParaFindCom
    {
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            _Workbook wbk = obj as _Workbook;
            if (wbk == null)
                throw new IllegalMarkParamException("ExcelParseParamOfParaFindCom", "不是要求的MSExcel._Workbook类型！");
            ExcelParaFindEnum prop = ExcelParaFindEnum.NotSupport;
            try
            {
                prop = (ExcelParaFindEnum)Enum.Parse(typeof(ExcelParaFindEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                prop = ExcelParaFindEnum.NotSupport;
            }
            KsAnswerOfString answer = new KsAnswerOfString();
            if (prop == ExcelParaFindEnum.NotSupport)
            {
                answer.ErrInfo = "不支持的属性类型！";
                return answer;
            }
            Worksheet ws = ExcelComUtils.FindSheet(wbk, SheetName, SheetNameAlias);
            if (ws == null)
            {
                answer.ErrInfo = "参数指定的sheet:'" + SheetName + "'不存在！";
                return answer;
            }
            // Returns the sheet's real name, which differs from SheetName when the sheet was found
            // by position.
            if (prop == ExcelParaFindEnum.FindSheetName)
            {
                answer.KsAnswerTxt = ws.Name;
                return answer;
            }
            // Row wins over Range when both are set, and either is an address string such as "B3"
            // or "A1:C4". The range is dynamic, so each property below is resolved at run time.
            dynamic cell = ws.Range[string.IsNullOrEmpty(Row) ? Range : Row];
            switch (prop)
            {
                case ExcelParaFindEnum.FindContent:
                case ExcelParaFindEnum.GetCellValue:
                    // Text is the value as displayed with its format; for example, 0.5 shown as a
                    // percentage gives "50%".
                    answer.KsAnswerTxt = Convert.ToString(cell.Text);
                    break;
                case ExcelParaFindEnum.NumberFormat:
                    answer.KsAnswerTxt = Convert.ToString(cell.NumberFormat);
                    break;
                case ExcelParaFindEnum.Formula:
                    // Dollar signs are dropped so that absolute and relative references compare
                    // alike: "=SUM($A$1:A3)" becomes "=SUM(A1:A3)".
                    answer.KsAnswerTxt = Convert.ToString(cell.Formula).Replace("$", "");
                    break;
                case ExcelParaFindEnum.HasFormula:
                    // Boolean results are lowered to "true" or "false" to match the other answers.
                    answer.KsAnswerTxt = Convert.ToString(cell.HasFormula).ToLower();
                    break;
                case ExcelParaFindEnum.RowHeight:
                    answer.KsAnswerTxt = Convert.ToString(cell.RowHeight);
                    break;
                case ExcelParaFindEnum.ColWidth:
                    answer.KsAnswerTxt = Convert.ToString(cell.ColumnWidth);
                    break;
                case ExcelParaFindEnum.Alignment:
                    answer.KsAnswerTxt = Convert.ToString(cell.HorizontalAlignment);
                    break;
                case ExcelParaFindEnum.V_Alignment:
                    answer.KsAnswerTxt = Convert.ToString(cell.VerticalAlignment);
                    break;
                case ExcelParaFindEnum.IsWrapText:
                    answer.KsAnswerTxt = Convert.ToString(cell.WrapText).ToLower();
                    break;
                case ExcelParaFindEnum.MergeCells:
                    answer.KsAnswerTxt = Convert.ToString(cell.MergeCells).ToLower();
                    break;
                case ExcelParaFindEnum.ExcelCellFontColor:
                    answer.KsAnswerTxt = Convert.ToString(cell.Font.Color);
                    break;
                case ExcelParaFindEnum.ExcelCellFillColor:
                    answer.KsAnswerTxt = Convert.ToString(cell.Interior.Color);
                    break;
                case ExcelParaFindEnum.BorderSize:
                    // Reads the Weight of the border side that GetBorderStyle picks for
                    // BorderType.
                    answer.KsAnswerTxt = Convert.ToString(cell.Borders[GetBorderStyle(BorderType)].Weight);
                    break;
                default:
                    // Parsed keys that have no case here get the same message as unknown ones.
                    answer.ErrInfo = "不支持的属性类型！";
                    break;
            }
            return answer;
        }
    }
}
