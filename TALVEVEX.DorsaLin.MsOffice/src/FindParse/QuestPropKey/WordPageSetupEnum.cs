/*
 * Declares named int constants, implicitly numbered from NotSupport = 0 to IsFooterExist = 27.
 * Numbering then restarts at an explicit 29 and counts on to textpathTotalInfo = 60.
 */
namespace TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey
{
    /// <summary>
    /// Word文档的排版格式, 页面设置 测试关键字 枚举
    /// </summary>
    public enum WordPageSetupEnum
    {
        NotSupport,
        PaperWidth,
        PaperHeight,
        Page_TopMargin,
        Page_BottomMargin,
        Page_LeftMargin,
        Page_RightMargin,
        Page_Margin,
        PaperSize,
        PageNums,
        OddAndEvenPagesHeaderFooter,
        PaperOrientation,
        BackgroundFrameTitle,
        HeaderText,
        FooterText,
        FooterTextAlignment,
        textpath,
        textpathPos,
        TextBoxContent,
        TextBoxRotation,
        TextBoxInSertMERGEFORMAT,
        TextBoxTop,
        Page_MarginCm,
        Page_GutterCm,
        Page_HeaderDistanceCm,
        Page_FooterDistanceCm,
        IsHeaderExist,
        IsFooterExist,

        /// <summary>
        /// Setting 29 leaves 28 unassigned, so (WordPageSetupEnum)28 has no name and Enum.IsDefined
        /// is false for it. Later members count up from here, for example MirrorMargins = 30 and
        /// HeaderStartingNumber = 37, and additions above this line do not move them. Adding one
        /// member above takes 28, while adding two would give the second the value 29, equal to
        /// FooterPageNumbersStyle.
        /// </summary>
        FooterPageNumbersStyle = 29,
        MirrorMargins,
        StartingNumber,
        FooterPageShapeStyle,
        FooterPageShapeStyleNum,
        LinesPage,
        FooterPageNumbersCount,
        FooterShowFirstPageNumber,
        HeaderStartingNumber,
        HeaderPageNumberStyle,
        FooterStartingNumber,
        DifferentFirstPageHeaderFooter,
        RestartNumberingAtSection,
        textpathOfPic,
        TwoPagesOnOne,
        HeaderShapeWidth,
        HeaderShapeHeight,
        HeaderBorderBottomWidth,
        HeaderBorderBottomColor,
        HeaderBorderBottomStyle,
        Page_BorderOutsideLineStyle,
        Page_BorderOutsideLineWidth,
        Page_BorderOutsideColor,
        Page_BorderShadow,
        HeaderStyle,
        FooterStyleAndContent,
        Page_GutterPos,
        PageVerticalAlignment,
        HeaderPoints,
        HeaderFont,
        HeaderTextAlignment,
        textpathTotalInfo
    }
}
