/*
 * Abstract parameter base for Excel cell lookups, carrying sheet selection, a row or range
 * address, search parameters, expected result and content, a sheet index, a border kind and a
 * format string.
 */
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam
{
    /// <summary>
    /// Excel的单元格查找参数。
    /// </summary>
    public abstract class AbstractExcelParseParamOfParaFind : AbstractFindParseParam
    {
        /// <summary>
        /// Tried first when locating the worksheet, with SheetNameAlias as the fallback.
        /// </summary>
        public string SheetName { get; set; }
        /// <summary>
        /// 按 SheetName 找不到工作表时使用的工作表序号（从1开始）。
        /// </summary>
        public int SheetNameAlias { get; set; }
        public string Row { get; set; }
        public string Range { get; set; }
        public string FindParams { get; set; }
        public string FindResult { get; set; }
        public string FindContent { get; set; }
        public int SheetIndex { get; set; }
        public BorderEnu BorderType { get; set; }
        public string FormatString { get; set; }
    }
}
