/*
 * Finds the worksheet that a Com-based Excel check names. It returns null rather than reporting,
 * which leaves the error message to the caller.
 */
using System;
using Microsoft.Office.Interop.Excel;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.Com
{
    /// <summary>
    /// Com方式下各 Excel 检查共用的工作表查找：先按名称（不区分大小写），找不到再按从1开始的序号。
    /// </summary>
    internal static class ExcelComUtils
    {
        public static Worksheet FindSheet(_Workbook wbk, string sheetName, int sheetNameAlias)
        {
            foreach (Worksheet item in wbk.Worksheets)
            {
                if (item.Name.Equals(sheetName, StringComparison.OrdinalIgnoreCase))
                    return item;
            }
            // The position is used only when no name matched, and only within 1..Count.
            if (sheetNameAlias > 0 && wbk.Worksheets.Count >= sheetNameAlias)
                return (Worksheet)wbk.Worksheets[sheetNameAlias];
            return null;
        }
    }
}
