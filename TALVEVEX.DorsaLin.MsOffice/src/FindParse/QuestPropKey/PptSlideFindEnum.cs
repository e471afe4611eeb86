/*
 * Lists named int constants with implicit consecutive values, NotSupport = 0 through FooterText =
 * 61, so each member's value is its zero-based place in the list.
 */
namespace TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey
{
    /// <summary>
    /// No member sets a value, so inserting or removing one anywhere but the end shifts every later
    /// value. For example, a new member placed before SlideFontSize would move it from 6 to 7 and
    /// change what any stored or cast number means.
    /// </summary>
    public enum PptSlideFindEnum
    {
        NotSupport,
        HasTextContent,
        HasDateContent,
        IsExistsText,
        IsExistsTextInPpt,
        TextHyperlinkSubAddress,
        SlideFontSize,
        SlideFontName,
        SlideFontName_FarEast,
        FontOrientation,
        SlidesFindTextCharactor,
        SlidePicNums,
        MediaTypeSoundAutoHideWhileNotPlayingNums,
        LoopUntilStopped,
        IsExistMedia,
        MediaLength,
        MediaEndPoint,
        StopAfterSlides,
        PlayOnEntry,
        SlidesFindTextCharactorWithBullet,
        SlidesFindTextCharactorWithBulletPic,
        SlideMasterFindTextCharactorWithBulletPic,
        HasSlideAutoShapeHyperlinkContent,
        HasNotesPageText,
        GetNotePageText,
        SlideParaAlignment,
        SlideParaIndentLevel,
        SmartArtHyperlinkAddress,
        GetSlideNumOfTextCharactor,
        GetAllNotesPageTextByFind,
        TextIsExist,
        TextFrameBackground,
        TextFrameFillType,
        TextFrameFillTransparency,
        SlideFontBold,
        FontBlue,
        FontRed,
        FontGreen,
        SlideFontColor,
        SlidePartFontName,
        SlidePartFontName_FarEast,
        SlidePartFontBold,
        IsEqualPropValue_Font,
        IsEqualPropValue_FontSize,
        IsEqualPropValue_FontColor,
        SlidePartFontSize,
        SlidePartFontColor,
        Spacing,
        ParagraphFormatBulletStyle,
        ParagraphFormatBulletType,
        SlideIsHidden,
        ParagraphColumnCount,
        HasSlideAutoShapeName,
        OutLineSolidThemeColor,
        IsOutLineSolidOfMasterAndSlide,
        FillSolidColor,
        IsFillSolidOfMasterAndSlide,
        SlideAlignment,
        SlidePictureShapeProperties_BlackWhiteMode,
        ThemeColorSchemeRGB_FollowHyperLink,
        GetSlideComments,
        /// <summary>
        /// FooterText here is 61, while WordPageSetupEnum has its own FooterText at 14. The two are
        /// distinct types with no implicit conversion, so only the name matches.
        /// </summary>
        FooterText
    }
}
