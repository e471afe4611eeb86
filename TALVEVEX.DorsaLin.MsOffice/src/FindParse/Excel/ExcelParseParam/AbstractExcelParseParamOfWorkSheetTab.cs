/*
 * Abstract parameter base that names the worksheet a find/parse step targets, by exact tab name,
 * an integer matching-mode flag and a tab number, stored without any validation.
 */
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam
{
    public abstract class AbstractExcelParseParamOfWorkSheetTab:AbstractFindParseParam
    {
        private string sheetName;
        /// <summary>
        /// 标签名  标签名只能精确匹配sheet名
        /// </summary>
        public string SheetName
        {
            get { return sheetName; }
            set { sheetName = value; }
        }

        /// <summary>
        /// Kept as an int, not a bool; the Excel scoring loaders in this document set it to 1 when
        /// the attribute is absent.
        /// </summary>
        private int sheetNameAlias;
        /// <summary>
        /// 是否采用大小写，字母不敏感，标签中尚有Find字符串即可
        /// </summary>
        public int SheetNameAlias
        {
            get { return sheetNameAlias; }
            set { sheetNameAlias = value; }
        }

        private int sheetNum;
        /// <summary>
        /// 标签编号
        /// </summary>
        public int SheetNum
        {
            get { return sheetNum; }
            set { sheetNum = value; }
        }
       
    }
}
