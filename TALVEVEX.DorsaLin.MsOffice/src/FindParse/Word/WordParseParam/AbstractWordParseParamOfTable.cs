using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam
{
    /// <summary>
    /// 词语或短语,通常用于查找、替换操作
    /// </summary>
    public abstract class AbstractWordParseParamOfTable : AbstractFindParseParam
    {
        /// <summary>
        /// 表的编号
        /// </summary>
        private int tableNo;
        /// <summary>
        /// 行号
        /// </summary>
        private int row;
        /// <summary>
        /// 列号
        /// </summary>
        private int col;
        /// <summary>
        /// 要测试的列集合
        /// </summary>
        private string colsToBeCompared;
        /// <summary>
        /// 表格的类型
        /// </summary>
        private string cellsType;


        /// <summary>
        /// 构造函数
        /// </summary>
        public AbstractWordParseParamOfTable()
        {
            // Table, row and column numbers are 1-based and default to the first table, first row
            // and first column when the XML sets nothing.
            TableNo = 1;
            Row = 1;
            Col = 1;
            // CellsType defaults to the string "-1" rather than null or empty.
            CellsType = "-1";
        }

        /// <summary>
        /// 表的编号
        /// </summary>
        public int TableNo
        {
            get { return tableNo; }
            set { tableNo = value; }
        }

        /// <summary>
        /// 行号
        /// </summary>
        public int Row
        {
            get { return row; }
            set { row = value; }
        }

        /// <summary>
        /// 列号
        /// </summary>
        public int Col
        {
            get { return col; }
            set { col = value; }
        }

        /// <summary>
        /// 要测试的列集合
        /// </summary>
        public string ColsToBeCompared
        {
            get { return colsToBeCompared; }
            set { colsToBeCompared = value; }
        }
        /// <summary>
        /// 表格的类型
        /// </summary>
        public string CellsType
        {
            get { return cellsType; }
            set { cellsType = value; }
        }

    }

}
