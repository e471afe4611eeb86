/*
 * Declares named int constants with implicit consecutive values from NotSupport = 0 to
 * SlideMasterCustomLayoutShapeTopByType = 40.
 */
namespace TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey
{
    public enum PptSlideMasterEffectEnum
    {
        /// <summary>
        /// NotSupport is the zero value, so default(PptSlideMasterEffectEnum) yields it. A cast
        /// such as (PptSlideMasterEffectEnum)41 still compiles and runs but names no member, and
        /// Enum.IsDefined returns false for it.
        /// </summary>
        NotSupport,
        EffectTextCharactor,
        EffectRotation,
        MasterPictureExist,
        FirstIsShowOfHeaderFooter,
        SlideNumberIsShowOfHeaderFooter,
        DateAndTimeIsShowOfHeaderFooter,
        DateAndTimeUseFormatOfHeaderFooter,
        DateAndTimeFormatOfHeaderFooter,
        MasterLayoutName,
        HeaderFooter_FooterText,
        PictureFormat_ColorType,
        SlideMasterCustomLayoutCountByDesignName,
        SlideMasterCustmoLayoutIndexNameByDesinghName,
        PresMasterDesignNameByIndex,
        PresMasterDesignNames,
        MasterBackPictrueVisble,
        PicIsBackInMaster,
        SlideMasterThemeColorSchemeRGB_FollowHyperLinkByIndex,
        SlideMasterThemeColorSchemeRGB_HyperLinkByIndex,
        SlideMasterTitleArtStyle,
        SlideMasterWordArtFormat,
        SlideMasterFontLineForeColor,
        SlideMasterFontLineForeWeight,
        SlideMasterFontLineForeDashStyle,
        SlideMasterTitleFontName,
        SlideMasterTitleFontNameFarEast,
        SlideMasterTitleFontBold,
        SlideMasterFontColor,
        SlideMasterCustomLayoutIsPicBackGrd,
        SlideMasterCustomLayoutIsExistByName,
        FindAllSlideMasterCustomLayoutName,
        SlideMasterCustomLayoutIsExistPicture,
        SlideMasterCustomLayoutPictureLeft,
        SlideMasterCustomLayoutTitleWidth,
        OutLineSolidColor,
        OutLineFillSolidColor,
        /// <summary>
        /// The four ...ByType members take 37 to 40 in list order (width, height, left, top), so
        /// reordering them swaps their numeric values.
        /// </summary>
        SlideMasterCustomLayoutShapeWidthByType,
        SlideMasterCustomLayoutShapeHeightByType,
        SlideMasterCustomLayoutShapeLeftByType,
        SlideMasterCustomLayoutShapeTopByType
    }
}
