using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam
{
    /// <summary>
    /// Search parameters that locate a cell on a named worksheet by its row and column strings.
    /// </summary>
    public abstract class AbstracExcelParamOfParaFont : AbstractFindParseParam
    {
        /// <summary>
        /// 标签名
        /// 不区分大小写
        /// </summary>
        public string SheetName { get; set; }
        /// <summary>
        /// 标签名可能出现的序号
        /// 即可解析的有效序号范围，1－SheetNameAlias
        /// </summary>
        public int SheetNameAlias { get; set; }
        /// <summary>
        /// 行
        /// </summary>
        public string Row { get; set; }
        /// <summary>
        /// 列
        /// </summary>
        public string Col { get; set; }
        /// <summary>
        /// Not described in this file.
        /// </summary>
        public int SortIndexNum { get; set; }
    }
}
