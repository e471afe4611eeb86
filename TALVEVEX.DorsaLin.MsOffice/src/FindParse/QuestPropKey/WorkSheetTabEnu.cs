namespace TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey
{
    /// <summary>
    /// Excel文档的 Sheet表格的 Find 查找内容的 测试关键字 枚举
    /// </summary>
    public enum WorkSheetTabEnu
    {
        /// <summary>
        /// Zero and the default value for an unhandled sheet key.
        /// </summary>
        NotSupport,
        WorkSheetTabColor,
        Wookbook,
        WookbookNum,
        DisplayGridlines,
        IsHide,
        WookbookLst
        
    }
}
