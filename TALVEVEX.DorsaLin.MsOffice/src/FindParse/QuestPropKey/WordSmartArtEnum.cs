/*
 * Declares named int constants numbered from NotSupport = 0, with one explicit value that leaves a
 * gap.
 */
namespace TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey
{
    /// <summary>
    /// Word文档的 SmartArt 测试数据 枚举
    /// </summary>
    public enum WordSmartArtEnum
    {
        NotSupport,
        IsExistsSmartArt,
        SmartArtLayout,
        SmartArtNodeText,
        SmartArtQuickStyle,
        SmartArtColor,
        SmartArtNodeCount,
        /// <summary>
        /// Set to 8, this skips 7, so the members after it run 9 to 12 and (WordSmartArtEnum)7
        /// names nothing.
        /// </summary>
        SmartArtSubNodeCount = 8,
        SmartArtNodeFindSubTextColor,
        SmartArtSubNodeFontSize,
        SmartArtNodeFontName,
        SmartArtSubNodeFontName
    }
}
