/*
 * Declares named int constants numbered from NotSupport = 0 to IsExists = 8, then from an explicit
 * 11 up to Content = 29.
 */
namespace TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey
{
    /// <summary>
    /// Word文档的 文本框的 测试关键字 枚举
    /// </summary>
    public enum WordTextFrameFindEnum
    {
        NotSupport,
        Points,
        Font,
        FontColor,
        ColorIndex,
        Bold,
        Italic,
        Underline,
        IsExists,
        /// <summary>
        /// Starting at 11 leaves 9 and 10 unnamed. Alignment is 16 here but 8 in
        /// WordFormatParaGraphEnum, so same-named members do not share numbers.
        /// </summary>
        LineUnitBefore = 11,
        LineUnitAfter,
        DropCap_LinesToDrop,
        ParaStyle,
        CharacterFirstIndent,
        Alignment,
        LineSpacingRule_1,
        HorizontalPositionRelativeToPage,
        MarginAll,
        TextPositionRelativeToPage,
        TextOrientation,
        ShapeFillForeColor,
        AutoShapeType,
        PresetTextWrap,
        ParaNumberStyle,
        WrapFormat,
        SectionNumber,
        Height,
        Content

    }
}
