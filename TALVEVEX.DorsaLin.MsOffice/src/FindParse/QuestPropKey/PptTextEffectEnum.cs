/*
 * Declares named int constants numbered implicitly from NotSupport = 0 to ShapeByName_Left = 22.
 */
namespace TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey
{
    /// <summary>
    /// PPT艺术字的 测试关键字 枚举
    /// </summary>
    public enum PptTextEffectEnum
    {
        NotSupport,
        IsExists,
        ShapeName,
        ShapeTextEffectText,
        ShapeIsExistAnimateByShapeName,
        ShapeAnimateStartByShapeName,
        PresetShape,
        PresetTextEffect,
        ShapeWidth,
        ShapeHeight,
        ShapeLeft,
        ShapeTop,
        ShapeAnimDuration,
        ShapeAnimDelay,
        ShapeAnimEffect,
        ShapeAutoType,
        ShapeHyperlink,
        ShapeAllHyperlinks,
        ShapeNumbers,
        /// <summary>
        /// ShapeWidth through ShapeTop take 8 to 11 in the order width, height, left, top. The
        /// ShapeByName_ members take 19 to 22 in the order width, height, top, left, so an offset
        /// of 11 matches width and height but not left and top.
        /// </summary>
        ShapeByName_Width,
        ShapeByName_Height,
        ShapeByName_Top,
        ShapeByName_Left
    }
}
