using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam
{
    /// <summary>
    /// Search parameters for finding one worksheet by tab name and by its place among the sheets
    /// whose name matches.
    /// </summary>
    public abstract class AbstracExcelParamOfTable : AbstractFindParseParam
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
        /// 目标工作簿中满足匹配条件(sheetName)的第N个工作表
        /// 从1开始计数,-1则无限制
        /// </summary>
        public int FndTableIndex { get; set; }
    }
}
