namespace TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey
{
    /// <summary>
    /// Word文档的排版格式, 图片 测试关键字 枚举
    /// </summary>
    public enum WordFormatPictureEnum
    {
        /// <summary>
        /// Zero and the default value for an unhandled picture key.
        /// </summary>
        NotSupport,
        WrapFormat,
        ReflectionType,
        PicVisible,
        ParaStyle,

    }
}
