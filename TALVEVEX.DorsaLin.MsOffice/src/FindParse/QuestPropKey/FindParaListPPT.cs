/*
 * Declares five enums of keys naming PowerPoint items: animation settings, presentation-wide
 * counts and settings, charts, custom shows and shapes. Each opens with NotSupport at 0 and
 * numbers the rest by position. The exceptions are PptBodyEnum and PptChartEnum, where one
 * explicit value resets the count and every later member continues upward from it.
 */
namespace TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey
{
    /// <summary>
    /// AnimEffect, AnimDuration and AnimTriggerDelayTime are separate keys from their 2-suffixed
    /// forms, for example AnimEffect 12 against AnimEffect2 22.
    /// </summary>
    public enum PptAnimationSettingEnum
    {
        NotSupport,
        HasAnimEffect,
        AnimBuildByLevelEffect,
        IsExistAnimOfTextFrame,
        MainSequence_Direction,
        MainSequence_DisplayName,
        MainSequence_EffectType,
        MainSequence_SoundEffect,
        MainSequence_BuildByLevelEffect,
        MainSequence_TriggerType,
        AnimEffectNum,
        AnimationOrder,
        AnimEffect,
        AnimDirection,
        AnimDuration,
        AnimTriggerType,
        AnimSpeed,
        AnimTriggerDelayTime,
        AnimRotation,
        AnimEffectFilter,
        HasAnimEffectOfFind,
        IsQuitAnimEffectOfFind,
        AnimEffect2,
        AnimDuration2,
        AnimTriggerDelayTime2,
        AnimEffectOption_CombinText
    }

    public enum PptBodyEnum
    {
        NotSupport,
        SlideCountNums,
        TimeLineNums,
        TimeLineNotRepeatNums,
        EntryEffectNums,
        EntryEffectNotRepeatNums,
        SlidesHyperlinkNums,
        LayoutNums,
        TextSchemeColorNums,
        MediaTypeSoundAutoLoopPlayNums,
        PicNums,
        /// <summary>
        /// PicNums is 10, so the explicit 12 leaves 11 without a member. Members after this line
        /// count on from 12, so HyperlinkContent is 13 and SlideSize is 38. Inserting a member
        /// above this line leaves these values alone, but inserting one below it shifts every later
        /// value.
        /// </summary>
        GradientNumRange = 12,
        HyperlinkContent,
        FindSlidesTitle,
        DisplayOnTitleSlide,
        ThemeNotRepeatNums,
        IsExistFile,
        FindSectionName,
        SectionSlidesCount,
        SlideNumberVisible,
        AutoTransitionTime,
        AutoTransitionDuration,
        GetAllMediaFile,
        IsExistsMediaTypeSound,
        MediaVideoName,
        DateAndTimeVisible,
        SectionCount,
        SectionFirstSlideIndex,
        ThemeRepeatNums,
        PicTxtTimeLinesOrder,
        PicTimeLinesOrderShapeLeft,
        HasSlideAnimEffect_In,
        HasSlideAnimEffect_Out,
        SlideAnimEffect_Out_In_Order,
        IsEqualBackground,
        HasBackgroundPr,
        FirstSlideNumber,
        SlideSize
    }

    public enum PptChartEnum
    {
        NotSupport,
        HasChart,
        IsSeriesXValuesContainText,
        /// <summary>
        /// IsSeriesXValuesContainText is 2, so no member has the values 3 to 5. ChartType follows
        /// as 7.
        /// </summary>
        ChartAnimationEffect = 6,
        ChartType
    }

    public enum PptCustShowEnum
    {
        NotSupport,
        IsExists,
        CustShowSlideNum,
        ShowOptions_LoopContinueUntilEsc,
        ShowOptions_ShowWithoutNarr,
        ShowOptions_ShowWithoutAnima,
        UsingTimingIfPresent,
        SlideShowType,
        SlideShowManualAdvance
    }

    public enum PptShapeEnum
    {
        NotSupport,
        ShapeLeft,
        ShapeTop,
        ShapeWidth,
        ShapeHeight,
        AutoShapeType,
        Line_Weight,
        Shape_Fill_TextureType,
        Shape_Fill_PresetTextured,
        Shape_Text,
        Shape_Text_All,
        ShapeGradientTypeByFind,
        ShapeFill_BackColorByFind,
        AutoShapeTypeByFind,
        Shape_Fill_PresetTexturedByFind,
        Shape_FillType
    }
}
