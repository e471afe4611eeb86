/*
 * Holds the sheet selectors that Excel find-parse parameters inherit: a sheet name, a numeric
 * alias and a sheet number. Each is a plain get/set property with no validation.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using Excel = Microsoft.Office.Interop.Excel;
namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam
{
    public abstract class AbstractExcelParseParamOfWorkOrChartSheetTab : AbstractFindParseParam
    {
        private string _SheetName;

        public string SheetName
        {
            get { return _SheetName; }
            set { _SheetName = value; }
        }

        /// <summary>
        /// The OpenXml format-condition reader falls back to the relationship id "rId" +
        /// SheetNameAlias when no sheet matches SheetName, so alias 2 looks up "rId2".
        /// </summary>
        private int _SheetNameAlias;

        public int SheetNameAlias
        {
            get { return _SheetNameAlias; }
            set { _SheetNameAlias = value; }
        }

        private int _SheetNum;

        public int SheetNum
        {
            get { return _SheetNum; }
            set { _SheetNum = value; }
        }

    }
}
