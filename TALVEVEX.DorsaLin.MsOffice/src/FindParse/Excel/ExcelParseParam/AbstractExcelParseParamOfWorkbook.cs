/*
 * Abstract workbook-level parse parameters that add a find string and an integer sheet-name alias
 * to AbstractFindParseParam, stored without validation.
 */
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam
{
    public abstract class AbstractExcelParseParamOfWorkbook : AbstractFindParseParam
    {
        private string find;

        public string Find
        {
            get { return find; }
            set { find = value; }
        }
        private int sheetNameAlias;

        /// <summary>
        /// Any integer, including zero or negatives, is stored unchanged.
        /// </summary>
        public int SheetNameAlias
        {
            get { return sheetNameAlias; }
            set { sheetNameAlias = value; }
        }
    }
}
