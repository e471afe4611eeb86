/*
 * Defines one enum of keys numbered implicitly from 0 and led by NotSupport. Numbers follow
 * position only, so the trailing comments stay correct only while no member is inserted or moved.
 * Several names, such as Font, Color and Alignment, also appear in other enums with different
 * numbers.
 */
using TALVEVEX.DorsaLin.AlneFen.FindParse;
using TALVEVEX.DorsaLin.AlneFen.FindParse.AlneFenQuestPropKey;

namespace TALVEVEX.DorsaLin.AlneFen.FindParse.AlneFenQuestPropKey
{
    public enum KsWpsPropKeyEnum
    {
        /// <summary>
        /// Because NotSupport is 0, an unset field or default(KsWpsPropKeyEnum) reads as
        /// NotSupport. Enum.IsDefined returns false for any integer above 67, the value of the last
        /// member.
        /// </summary>
        NotSupport,                         //0
        IsExistsFindContent,                //1
        Points,                             //2
        Color,                              //3
        Font,                               //4
        CharAccent,                         //5
        TextAlignment,                      //6
        Italic,                             //7
        HighlightColor,                     //8
        ColorIndex,                         //9
        Bold,                               //10
        Underline,                          //11
        UnderlineColor,                     //12
        IsExists, 			                //13  
        HorizontalPositionRelativeToPage,   //14
        LineUnitBefore,                     //15
        LineUnitAfter,                      //16
        SpaceBefore,                        //17
        SpaceAfter,                         //18
        LineSpacingRule_Pound,              //19
        LineSpacingRule_Row,                //20
        Alignment,                          //21
        KeepWithNext,                       //22
        CharacterFirstIndent,               //23
        FootnoteNumberStyle,                //24
        SectionNumber,                      //25
        AdjustedPageNumber,                 //26
        IsFieldRefExist,                    //27
        FontColorFromScheme,                //28
        IsBorderBottomVisible,              //29 
        CharacterLeftIndent,                //30
        CharacterRealLeftIndent,            //31
        CharacterRightIndent,               //32
        ParaStyle,                          //33
        SpaceBeforeAuto,                    //34
        SpaceAfterAuto,                     //35
        ParaNumberStyle,                    //36
        ParaNumberFormat,                   //37
        ParaNumberText,                     //38
        FormulaSuperscript,                 //39
        FormulaSubscript,                   //40
        FindColumns,                        //41
        ColumnWidth,                        //42
        FindColumnsEvenlySpaced,            //43
        OutlineLevel,                       //44
        IsFieldSequenceExist,               //45
        FieldIndexEntryCount,                //46
        IsTestExistInIndex,                 //47
        PageBreakBefore,                    //48
        PageNumber,                        //49
        IsTextAndCanvasAtTheSamePage,       //50
        BorderOutsideColor,                 //51
        BorderShadowFlag,                         //52
        BorderLineWidth,                         //53
        FindColumnsSpacing,                      //54
        FontSpacing,                           //55

        /// <summary>
        /// The blank line above does not reset numbering: Shading_Color follows FontSpacing at 55
        /// and so is 56.
        /// </summary>
        Shading_Color,                         //56
        Shading_ColorIndex,                     //57
        Shading_Texture,                         //58
        ShadingForegroundPattern_Color,                     //59
        ShadingForegroundPattern_ColorIndex,                     //60
        ColLine,                                //61
        FootnotesText,                            //62
        /// <summary>
        /// These last members carry no number comment; counting on from FootnotesText at 62 gives
        /// TextShadowStyle 63, FillTextEffect 64, TextGlowStyle 65, Emboss 66 and Shadow 67.
        /// </summary>
        TextShadowStyle,
        FillTextEffect,
        TextGlowStyle,
        Emboss,
        Shadow,
    }
}
