/*
 * Declares named int constants with implicit values NotSupport = 0 through
 * IsDocContainShapeOfMsoLine = 10.
 */
namespace TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey
{
    /// <summary>
    /// Word文档的 图形对象测试数据 枚举
    /// </summary>
    public enum WordShapeEnu
    {
        /// <summary>
        /// NotSupport is 0, the default for the type.
        /// </summary>
        NotSupport,
        FillForeColor,
        ShapeWidth_CM,
        ShapeHeight_CM,
        AutoShapeType_LineDashStyle,
        AutoShapeType_FillForeColor,
        EndArrowheadStyle_LineForeColor,
        IsCanvasContainsItems,
        GetAllCanvasItemsName,
        IsCanvasItemsContainText,
        IsDocContainShapeOfMsoLine
    }
}
