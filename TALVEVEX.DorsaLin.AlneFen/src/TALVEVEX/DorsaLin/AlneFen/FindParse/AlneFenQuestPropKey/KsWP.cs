/*
 * Defines six enums of keys numbered implicitly from 0, each beginning with NotSupport, which is
 * also the enum's default value. The compiler assigns numbers by position, so the trailing
 * comments stay correct only while members keep their order. KsWppAnimationSetEnum and
 * KsWppBodyEnum each hold a single key beyond NotSupport.
 */
using Microsoft.Office.Core;
using TALVEVEX.DorsaLin.AlneFen.FindParse;
using TALVEVEX.DorsaLin.AlneFen.FindParse.AlneFenQuestPropKey;


namespace TALVEVEX.DorsaLin.AlneFen.FindParse.AlneFenQuestPropKey
{
    public enum KsWppAnimationSetEnum
    {
        NotSupport,                             //0
        AnimEffect,                             //1
    }

    public enum KsWppSlideFindEnum
    {
        NotSupport,                             //0
        IsExistsText,                           //1
        SlideExist,						        //2
        PicFrameExist,                          //3
        Font,                                   //4
        FontFarEast,                            //5
        Points,                                 //6
        Bold,                                   //7
        ShapeHeight,                            //8
        ShapeLeft,                              //9
        ShapeTop,                               //10
        ShapeLockAspectRatio,                   //11
        /// <summary>
        /// Color is 12 here but 3 in KsWpsPropKeyEnum, so values from different enums must not be
        /// compared as plain integers.
        /// </summary>
        Color,							        //12
        SlidePartFontName,                      //13
        SlidePartFontFarEast,                   //14
        SlidePartFontBold,                      //15
        SlideParaIndentLevel,                   //16
        NumberStyle,                            //17
        Alignment,                              //18
    }

    /// <summary>
    /// ToString and Enum.Parse use each name exactly as spelled, so renaming a member changes text
    /// output and name lookups as well as source references.
    /// </summary>
    public enum KsWppTransitioneEnum
    {
        NotSupport,                             //0
        Layout,                                 //1
        Show_EntryEffect,					    //2
        TemplateName,						    //3
        SlideSize,							    //4
    }

    public enum KsWppBodyEnum
    {
        NotSupport,                             //0
        HyperlinkContent,                       //1
    }

    /// <summary>
    /// Values run 0 to 8; adding a key at the end keeps all existing numbers, while adding one
    /// earlier shifts those after it.
    /// </summary>
    public enum KsWppTableEnum
    {
        NotSupport,                             //0
        HasTable,                               //1
        Cell,                                   //2
        Cell_LineStyleVisible,                  //3
        IsExistsLinkedOleExcelTable,            //4
        GetLinkedOLEObjectName,                 //5
        TableCellHorizontalAlign,               //6
        TableCellVerticalAlign,                 //7
        TableStyle,                             //8
    }

    public enum KsWppTextEffectEnum
    {
        NotSupport,                             //0
        TextEffectContent,                      //1
        TextEffectFont,                         //2
        TextEffectPoints,                       //3
    }
}
