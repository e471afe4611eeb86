/*
 * Finds, on one worksheet of a COM workbook, the FindNum-th cell whose trimmed displayed text
 * equals Find, and returns either that cell's value or whether it holds a formula. The property
 * key from OpvbKey chooses which of the two is read. An unknown key, a missing sheet or no match
 * returns an answer carrying only ErrInfo. A non-workbook argument throws.
 */
using System;
using Microsoft.Office.Interop.Excel;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.Com
{
    /// <summary>
    /// 标题查找：在 Range（空时为整张表）中找第 FindNum 个内容为 Find 的单元格，
    /// 读取它的值或它是否带公式。
    /// </summary>
    public class ExcelParseParamOfParaTitleFindCom : AbstracExcelParamOfParaTitleFind
    {
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            _Workbook wbk = obj as _Workbook;
            if (wbk == null)
                throw new IllegalMarkParamException("ExcelParseParamOfParaTitleFindCom", "不是要求的MSExcel._Workbook类型！");
            ExcelParaTitleFindEnu prop = ExcelParaTitleFindEnu.NotSupport;
            try
            {
                // The parse ignores case, and any failure falls back to NotSupport, so a bad key
                // reaches the error answer below instead of throwing.
                prop = (ExcelParaTitleFindEnu)Enum.Parse(typeof(ExcelParaTitleFindEnu), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                prop = ExcelParaTitleFindEnu.NotSupport;
            }
            KsAnswerOfString answer = new KsAnswerOfString();
            if (prop == ExcelParaTitleFindEnu.NotSupport)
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
            // An empty Range searches the sheet's UsedRange; otherwise the address is handed to
            // Excel as given.
            dynamic area = string.IsNullOrEmpty(Range) ? ws.UsedRange : ws.Range[Range];
            int found = 0;
            foreach (dynamic cell in area.Cells)
            {
                // The counter rises only on matching cells, and FindNum of 0 or less counts as 1.
                // Example: FindNum 3 with matches in the order Cells yields them gives found 1, 2,
                // 3, and the third match returns.
                if (!Convert.ToString(cell.Text).Trim().Equals(Find) || ++found < Math.Max(FindNum, 1))
                    continue;
                // HasFormula comes back as lowercase text, so it compares as "true" or "false".
                if (prop == ExcelParaTitleFindEnu.FindHasTitleFormula)
                    answer.KsAnswerTxt = Convert.ToString(cell.HasFormula).ToLower();
                else
                    answer.KsAnswerTxt = Convert.ToString(cell.Value);
                return answer;
            }
            answer.ErrInfo = "未找到'" + Find + "'！";
            return answer;
        }
    }
}
