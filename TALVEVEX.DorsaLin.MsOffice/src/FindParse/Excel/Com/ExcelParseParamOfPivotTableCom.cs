/*
 * Reports facts about the Nth pivot table on an Excel sheet through Office automation, as a string
 * answer. GetKsAnswer follows the same order as the other Excel checkers: it casts the workbook,
 * parses OpvbKey.PropKey, then finds the sheet. After that it bounds-checks PivotTablesNum before
 * reading the table. JoinFieldNames turns each field collection into one comma-separated string. A
 * table that is missing is an answer of "false" for HasPivotTable and an error for every other
 * property.
 */
using System;
using Microsoft.Office.Interop.Excel;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.Com
{
	/// <summary>
	/// Office-automation variant of the pivot-table parameters, adding nothing but a logger.
	/// </summary>
	public class ExcelParseParamOfPivotTableCom : AbstracExcelParamOfPivotTable
	{
        /// <summary>
        /// The logger name repeats this class's full name, so renaming the class means updating
        /// this string too.
        /// </summary>
        ILogger log = LoggerClient.GetLogger("TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.Com.ExcelParseParamOfPivotTableCom");
		public ExcelParseParamOfPivotTableCom()
		{

		}

        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            // Any object that is not a workbook throws here. Later failures are returned in
            // ErrInfo instead.
            _Workbook wbk = obj as _Workbook;
            if (wbk == null)
                throw new IllegalMarkParamException("ExcelParseParamOfPivotTableCom", "不是要求的MSExcel._Workbook类型！");
            ExcelPivoTableEnu prop = ExcelPivoTableEnu.NotSupport;
            try
            {
                // Parsing ignores case. A null or unrecognised key is caught and becomes
                // NotSupport.
                prop = (ExcelPivoTableEnu)Enum.Parse(typeof(ExcelPivoTableEnu), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                prop = ExcelPivoTableEnu.NotSupport;
            }
            KsAnswerOfString answer = new KsAnswerOfString();
            if (prop == ExcelPivoTableEnu.NotSupport)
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
            // PivotTablesNum 从1开始。
            dynamic pivotTables = ws.PivotTables();
            // Both bounds are checked before Item is called. For example, with Count 2, a
            // PivotTablesNum of 3 or of 0 counts as missing.
            if (pivotTables.Count < PivotTablesNum || PivotTablesNum < 1)
            {
                // For an existence check, a missing table is a valid "false" answer and not an
                // error.
                if (prop == ExcelPivoTableEnu.HasPivotTable)
                    answer.KsAnswerTxt = "false";
                else
                    answer.ErrInfo = "第" + PivotTablesNum + "个数据透视表不存在！";
                return answer;
            }
            // Item is 1-based, which matches the checked range of 1 to Count.
            dynamic pivotTable = pivotTables.Item(PivotTablesNum);
            switch (prop)
            {
                case ExcelPivoTableEnu.HasPivotTable:
                    answer.KsAnswerTxt = "true";
                    break;
                case ExcelPivoTableEnu.PivoTableRow:
                    // Names come out in the order the collection enumerates them, so a comparison
                    // against this text depends on field order.
                    answer.KsAnswerTxt = JoinFieldNames(pivotTable.RowFields);
                    break;
                case ExcelPivoTableEnu.PivoTableCol:
                    answer.KsAnswerTxt = JoinFieldNames(pivotTable.ColumnFields);
                    break;
                case ExcelPivoTableEnu.PivoTableData:
                    answer.KsAnswerTxt = JoinFieldNames(pivotTable.DataFields);
                    break;
                case ExcelPivoTableEnu.PivoTablePage:
                    answer.KsAnswerTxt = JoinFieldNames(pivotTable.PageFields);
                    break;
                case ExcelPivoTableEnu.PivotTableStyle:
                    // The style name is read from TableStyle2.
                    answer.KsAnswerTxt = Convert.ToString(pivotTable.TableStyle2.Name);
                    break;
                default:
                    answer.ErrInfo = "不支持的属性类型！";
                    break;
            }
            return answer;
        }

        /// <summary>
        /// 字段名以逗号相连，如 "地区,产品"。
        /// </summary>
        private static string JoinFieldNames(dynamic fields)
        {
            // An empty collection leaves this as "", so a table with no fields of that kind
            // answers with an empty string.
            string result = "";
            foreach (dynamic field in fields)
                result += (result.Length > 0 ? "," : "") + field.Name;
            return result;
        }
	}
}
