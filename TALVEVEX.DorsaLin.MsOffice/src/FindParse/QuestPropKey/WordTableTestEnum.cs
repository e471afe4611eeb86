/*
 * Declares named int constants with implicit values NotSupport = 0 through InsideLineWidth = 8.
 */
namespace TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey
{
    /// <summary>
    /// Word文档的表格整体属性测试关键字 枚举
    /// </summary>
    public enum WordTableTestEnum
    {
        NotSupport,
        TableStyle,
        Cell_Shading_ThemeColor,
        OutsideLine_ThemeColor,
        /// <summary>
        /// OutsideLineStyle is 4 here but 38 in WordTableTestRowColEnum.
        /// </summary>
        OutsideLineStyle,
        OutsideLineWidth,
        InsideLine_ThemeColor,
        InsideLineStyle,
        InsideLineWidth
    }
}
