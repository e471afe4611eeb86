/*
 * Reads one formatting or formula property of a single Excel cell through Office automation and
 * returns it as a string answer. GetKsAnswer takes the workbook, turns OpvbKey.PropKey into an
 * ExcelParaFontEnu value, finds the sheet named by SheetName or SheetNameAlias and reads the cell
 * at Row and Col. Only a non-workbook input throws; an unknown key or a missing sheet comes back
 * as ErrInfo on the answer.
 */
using System;
using Microsoft.Office.Interop.Excel;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.Com
{
	/// <summary>
	/// Concrete font parameters; it sits in the Com namespace although its file is elsewhere.
	/// </summary>
	public class ExcelParseParamOfParaFont : AbstracExcelParamOfParaFont
	{
		public ExcelParseParamOfParaFont()
		{

		}

        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            // The as-cast gives null for any other object type, and that null becomes the only
            // exception this method raises.
            _Workbook wbk = obj as _Workbook;
            if (wbk == null)
                throw new IllegalMarkParamException("ExcelParseParamOfParaFont", "不是要求的MSExcel._Workbook类型！");
            ExcelParaFontEnu prop = ExcelParaFontEnu.NotSupport;
            try
            {
                // Case is ignored. A null or unknown name makes Enum.Parse throw, which the catch
                // maps to NotSupport, so a bad key gives an error answer rather than an exception.
                prop = (ExcelParaFontEnu)Enum.Parse(typeof(ExcelParaFontEnu), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                prop = ExcelParaFontEnu.NotSupport;
            }
            KsAnswerOfString answer = new KsAnswerOfString();
            if (prop == ExcelParaFontEnu.NotSupport)
            {
                answer.ErrInfo = "不支持的属性类型！";
                return answer;
            }
            // The sheet is looked up by name and by alias. A null result is reported in ErrInfo
            // and quoted with SheetName only.
            Worksheet ws = ExcelComUtils.FindSheet(wbk, SheetName, SheetNameAlias);
            if (ws == null)
            {
                answer.ErrInfo = "参数指定的sheet:'" + SheetName + "'不存在！";
                return answer;
            }
            // Row 与 Col 组成单元格地址，如 Row="3"、Col="B" 为 B3；Row 已是地址时直接使用。
            dynamic cell = ws.Range[string.IsNullOrEmpty(Col) ? Row : Col + Row];
            switch (prop)
            {
                case ExcelParaFontEnu.FindFormula:
                    // Dollar signs are removed, so "=SUM($A$1:$A$3)" and "=SUM(A1:A3)" give the
                    // same answer text.
                    answer.KsAnswerTxt = Convert.ToString(cell.Formula).Replace("$", "");
                    break;
                case ExcelParaFontEnu.FindNumberFormat:
                    answer.KsAnswerTxt = Convert.ToString(cell.NumberFormat);
                    break;
                case ExcelParaFontEnu.HasFormula:
                    // Lower-casing makes the Boolean text "True" into "true", which matches the
                    // form the other checkers write.
                    answer.KsAnswerTxt = Convert.ToString(cell.HasFormula).ToLower();
                    break;
                case ExcelParaFontEnu.Alignment:
                    answer.KsAnswerTxt = Convert.ToString(cell.HorizontalAlignment);
                    break;
                case ExcelParaFontEnu.V_Alignment:
                    answer.KsAnswerTxt = Convert.ToString(cell.VerticalAlignment);
                    break;
                default:
                    // This is reached by enum values that parse but have no case here. The answer
                    // is the same as for NotSupport.
                    answer.ErrInfo = "不支持的属性类型！";
                    break;
            }
            return answer;
        }
	}
}
