/*
 * Declares named int constants with implicit values NotSupport = 0 through LineSpacingRule = 12.
 */
namespace TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey
{
    /// <summary>
    /// Word文档的排版格式, 段落 测试关键字 枚举
    /// </summary>
    public enum WordFormatParaGraphEnum
    {
        NotSupport,
        LineUnitBefore,
        LineUnitAfter,
        DropCap_LinesToDrop,
        ParaStyle,
        CharacterFirstIndent,
        CharacterLeftIndent,
        CharacterRightIndent,
        Alignment,
        /// <summary>
        /// LineSpacingRule_1 (9) and LineSpacingRule (12) are distinct values, so matching one does
        /// not match the other.
        /// </summary>
        LineSpacingRule_1,
        LineSpacing,
        DropCap_DistanceFromText,
        LineSpacingRule
    }
}
