/*
 * Holds the XML-configured settings that Excel border checks share: which worksheet to inspect, by
 * name or by position, and which row, range and border type to examine. Subclasses add the lookup
 * on top of AbstractFindParseParam.
 */
using System;

using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using TALVEVEX.DorsaLin.DorsaLinRule;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam
{
    /// <summary>
    /// Excel的边框参数。
    /// </summary>
    public abstract class AbstractExcelParseParamOfBorder : AbstractFindParseParam
    {
        #region XML配置
        private string sheetName;

        public string SheetName
        {
            get { return sheetName; }
            set { sheetName = value; }
        }
        /// <summary>
        /// Compare the page-setup reader, which treats a positive alias as a 1-based sheet position
        /// when no sheet carries SheetName.
        /// </summary>
        private int sheetNameAlias;

        public int SheetNameAlias
        {
            get { return sheetNameAlias; }
            set { sheetNameAlias = value; }
        }
        private string row;//行数
        private string range;//范围

        public string Row
        {
            get { return row; }
            set { row = value; }
        }

        public string Range
        {
            get { return range; }
            set { range = value; }
        }

       private BorderEnu borderType;//边框类型

       public BorderEnu BorderType
       {
           get { return borderType; }
           set { borderType = value; }
       }
        #endregion 
    }
}
