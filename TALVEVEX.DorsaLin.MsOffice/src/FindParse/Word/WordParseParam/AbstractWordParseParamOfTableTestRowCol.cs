namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam
{
    /// <summary>
    /// 测试Word的表
    /// </summary>
    public abstract class AbstractWordParseParamOfTableTestRowCol : AbstractWordParseParamOfTable
    {
        /// <summary>
        /// 要测试的文件名列表
        /// </summary>
        private string linkedExcelName;
        /// <summary>
        /// 在表格中要查找的内容
        /// </summary>
        private string find;
        /// <summary>
        /// 应该相同的值的个数
        /// </summary>
        private int count;

        /// <summary>
        /// 要测试的文件名列表
        /// </summary>
        public string LinkedExcelName
        {
            // Holds a list of file names as one string; callers must split it themselves.
            get { return linkedExcelName; }
            set { linkedExcelName = value; }
        }
        /// <summary>
        /// 在表格中要查找的内容
        /// </summary>
        public string Find
        {
            get { return find; }
            set { find = value; }
        }

        /// <summary>
        /// 应该相同的值的个数
        /// </summary>
        public int Count
        {
            // The lower bound on matches: in FindTableInnerText a table passes when its match
            // count is at least this value.
            get { return count; }
            set { count = value; }
        }

    }

}
