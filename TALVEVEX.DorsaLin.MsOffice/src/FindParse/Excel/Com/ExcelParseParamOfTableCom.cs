/*
 * Reports facts about the Nth table (ListObject) on an Excel sheet through Office automation, as a
 * string answer. GetKsAnswer casts the workbook, parses OpvbKey.PropKey, finds the sheet and
 * normalises FndTableIndex, then reads one property of the chosen table. When the table is
 * missing, FndTable answers "false" and every other property returns ErrInfo.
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
    /// Office-automation variant of the table parameters, with nothing of its own.
    /// </summary>
    public class ExcelParseParamOfTableCom : AbstracExcelParamOfTable
	{
		public ExcelParseParamOfTableCom()
		{

		}

        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            // Only this type check throws. Every other failure is returned on the answer.
            _Workbook wbk = obj as _Workbook;
            if (wbk == null)
                throw new IllegalMarkParamException("ExcelParseParamOfTableCom", "不是要求的MSExcel._Workbook类型！");
            ExcelTableEnu prop = ExcelTableEnu.NotSupport;
            try
            {
                // Case is ignored, and a null or unknown key becomes NotSupport through the catch.
                prop = (ExcelTableEnu)Enum.Parse(typeof(ExcelTableEnu), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                prop = ExcelTableEnu.NotSupport;
            }
            KsAnswerOfString answer = new KsAnswerOfString();
            if (prop == ExcelTableEnu.NotSupport)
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
            // FndTableIndex 从1开始，0 表示第一个表。
            int index = FndTableIndex > 0 ? FndTableIndex : 1;
            dynamic tables = ws.ListObjects;
            // Only the upper bound needs checking, because index is at least 1 by this point.
            if (tables.Count < index)
            {
                // A missing table is a valid "false" for the existence check.
                if (prop == ExcelTableEnu.FndTable)
                    answer.KsAnswerTxt = "false";
                else
                    answer.ErrInfo = "第" + index + "个表不存在！";
                return answer;
            }
            // The ListObjects indexer is 1-based, which fits index.
            dynamic table = tables[index];
            switch (prop)
            {
                case ExcelTableEnu.FndTable:
                    answer.KsAnswerTxt = "true";
                    break;
                case ExcelTableEnu.ExcelTableStyle:
                    answer.KsAnswerTxt = Convert.ToString(table.TableStyle.Name);
                    break;
                case ExcelTableEnu.ColAutoFilter:
                    // Lower-casing turns "True" or "False" into "true" or "false".
                    answer.KsAnswerTxt = Convert.ToString(table.ShowAutoFilter).ToLower();
                    break;
                case ExcelTableEnu.ExcelTableName:
                    answer.KsAnswerTxt = Convert.ToString(table.Name);
                    break;
                case ExcelTableEnu.ExcelTableRange:
                    // The absolute address "$A$1:$C$5" becomes "A1:C5".
                    answer.KsAnswerTxt = Convert.ToString(table.Range.Address).Replace("$", "");
                    break;
                case ExcelTableEnu.ExcelTableShowHeaders:
                    answer.KsAnswerTxt = Convert.ToString(table.ShowHeaders).ToLower();
                    break;
            }
            return answer;
        }
	}
}
