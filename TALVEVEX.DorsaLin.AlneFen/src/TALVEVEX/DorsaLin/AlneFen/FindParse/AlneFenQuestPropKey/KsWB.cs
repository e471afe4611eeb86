/*
 * Defines three enums of keys, each with NotSupport at 0, which is also its default value. Values
 * are implicit and count up from 0 in declaration order. The trailing comments only restate them,
 * so inserting or moving a member shifts every later number.
 */
using Microsoft.Office.Interop.Excel;


namespace TALVEVEX.DorsaLin.AlneFen.FindParse.AlneFenQuestPropKey
{
    /// <summary>
    /// Names recur across enums with different numbers: Font is 1 here but 4 in KsWppSlideFindEnum.
    /// Casting an integer from one enum type to another therefore maps by number, not by name.
    /// </summary>
    public enum KsEtParaFindEnum
    {
        NotSupport,                             //0
        Font,                                   //1
        Points,                                 //2
        Color,                                  //3
        BackgroundColor,                        //4
        MergeCells,                             //5
        Alignment,                              //6
        V_Alignment,                            //7
        Font_Tag,                               //8
        RowHeight,                              //9
        ColWidth,                               //10
        NumberFormat,                           //11
        Formula,                                //12
        SheetName,                              //13
        FindContent,                            //14
        GetCellValue,                           //15
    }


    /// <summary>
    /// Values run 0 to 14, and default(KsEtChartEnum) reads as NotSupport.
    /// </summary>
    public enum KsEtChartEnum
    {
        NotSupport,                             //0
        ChartType,                              //1
        ChartTitle,                             //2
        HasLegend,                              //3
        ChartRange,                             //4
        PlotBy,                                 //5
        SeriesName,                             //6
        SeriesCatName,                          //7
        SeriesFormula,                          //8
        SeriesValues,                           //9
        SeriesXValues,                          //10
        HasMajorCategory,                       //11
        HasMinorCategory,                       //12
        HasMajorValue,                          //13
        HasMinorValue,                          //14
    }

    /// <summary>
    /// Holds only 0 to 2; a key added at the end takes 3 and leaves existing values unchanged.
    /// </summary>
    public enum KsEtBorderEnum
    {
        NotSupport,                             //0
        LineStyle,                              //1
        LineWeight,                             //2
    }
}
