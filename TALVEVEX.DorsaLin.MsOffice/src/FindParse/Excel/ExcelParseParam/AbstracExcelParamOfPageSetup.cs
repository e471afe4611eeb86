/*
 * Abstract page-setup parameter base that adds, to AbstractFindParseParam, the sheet name and the
 * SheetNameAlias used to pick the worksheet.
 */
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam
{
    /// <summary>
    /// Excel的页面设置参数。
    /// </summary>
    public abstract class AbstracExcelParamOfPageSetup : AbstractFindParseParam
    {
        public string SheetName { get; set; }
        public int SheetNameAlias { get; set; }
    }
}
