/*
 * Defines two enums of keys numbered implicitly from 0, each led by NotSupport, the default value.
 */
using TALVEVEX.DorsaLin.AlneFen.FindParse;
using TALVEVEX.DorsaLin.AlneFen.FindParse.AlneFenQuestPropKey;

namespace TALVEVEX.DorsaLin.AlneFen.FindParse.AlneFenQuestPropKey
{
    public enum KsWpsTableTestEnum    //关键要素测评项枚举类型
    {
        NotSupport,                                //0
        IsExistsTable, 			                  //1   
        IsExistsTableWithRowsColumnsCount,	      //2
        Table_InsideLineStyle,      		      //3
        Table_InsideLineWidth,				      //4
        Table_InsideColor, 			              //5
        CellWidth,					              //6
        RowHeight,					              //7
        ColumnWidth,					          //8
        CellHeight, 				              //9
        Table_OutsideLineStyle,				     //10								
        Table_OutsideLineWidth,				     //11 
        Table_OutsideColor,					    //12
        Cell_Shading_BackColor,				    //13
        Cell_Alignment,			                //14
        Table_Alignment,					    //15
        Cell_VAlignment,				        //16
        /// <summary>
        /// The number comments are not checked by the compiler; this member is 17 because seventeen
        /// members come before it.
        /// </summary>
        CellNotExistMayBeCellIsMerge, 		   //17
        Bold,							       //18
        Points,							      //19
        Font,                               //20
        FindCellText,                       //21
        Color,                              //22
    }

    /// <summary>
    /// FindCellText, Bold and Cell_Alignment are 21, 18 and 14 in KsWpsTableTestEnum but 1, 2 and 3
    /// here, so a value only has meaning together with its enum type.
    /// </summary>
    public enum KsWpsTableSelectRowColEnum
    {
        NotSupport,                         //0
        FindCellText,				     //1
        Bold,						     //2
        Cell_Alignment,					//3
    }
}
