/*
 * Abstract parameter base for title lookup: the sheet to search, a Range address, the Find text
 * and which occurrence FindNum to take, read by the COM subclass.
 */
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam
{
    /// <summary>
    /// Excel的标题查找参数：在 Range 中找第 FindNum 个 Find 文本。
    /// </summary>
    public abstract class AbstracExcelParamOfParaTitleFind : AbstractFindParseParam
    {
        public string SheetName { get; set; }
        public int SheetNameAlias { get; set; }
        public string Row { get; set; }
        public string Range { get; set; }
        public string Find { get; set; }
        /// <summary>
        /// The COM implementation treats values below 1 as 1, meaning the first match.
        /// </summary>
        public int FindNum { get; set; }
        public string FindResult { get; set; }
    }
}
