/*
 * Defines two enums of keys numbered implicitly from 0, each led by NotSupport, the default value.
 */
namespace TALVEVEX.DorsaLin.AlneFen.FindParse.AlneFenQuestPropKey
{
    public enum KsWpsFormatColumnsEnum
    {
        NotSupport,                             //0
        Columns,                                //1
        ColumnWidth,                            //2
        ColLine,                                //3
    }
    /// <summary>
    /// Values run 0 to 11; Alignment is 1 here, while in KsWpsPropKeyEnum it is 21.
    /// </summary>
    public enum KsWpsFormatParaGraphEnum
    {
        NotSupport,                             //0
        Alignment,                             //1
        CharacterFirstIndent,                   //2
        LineUnitBefore,                         //3
        LineSpacingRule,                        //4
        CharacterLeftIndent,                    //5
        CharacterRightIndent,                   //6
        LineUnitAfter,                          //7
        DropCap_Position,                      //8
        DropCap_FontName,                       //9
        DropCap_LinesToDrop,                  //10
        DropCap_DistanceFromText,               //11
    }
}
