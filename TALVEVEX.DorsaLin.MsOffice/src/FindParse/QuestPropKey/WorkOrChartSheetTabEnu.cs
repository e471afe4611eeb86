namespace TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey
{
    /// <summary>
    /// Excel文档的 Sheet表格的 Find 查找内容的 测试关键字 枚举
    /// </summary>
    public enum WorkOrChartSheetTabEnu
    {
        /// <summary>
        /// Zero and the default value; Wookbook is spelled as it stands in these keys and must
        /// match wherever it is used.
        /// </summary>
        NotSupport,
        SheetTabColor,
        Wookbook,
        WookbookNum,
        WookbookName
        
    }
}
