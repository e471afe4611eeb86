/*
 * Declares named int constants with implicit values NotSupport = 0 through BackgroundStyle = 11.
 */
namespace TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey
{
    /// <summary>
    /// PPT文档的 母版 测试关键字 枚举
    /// </summary>
    public enum PptTransitionEnum
    {
        NotSupport,
        Layout,
        CustomLayout,
        TemplateName,
        FillType,
        FillTransparency,
        GradientColorType,
        Show_EntryEffect,
        PresetTexture,
        /// <summary>
        /// PresetGradientType is 9 here and 43 in WordDocumentEnum, so the same name does not mean
        /// the same number.
        /// </summary>
        PresetGradientType,
        GradientPath,
        BackgroundStyle
    }
}
