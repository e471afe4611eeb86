/*
 * Declares eleven enums of keys naming Excel items by area: borders, charts, page setup, cell and
 * range lookups, titles, pivot tables, subtotals, tables, workbooks and conditional formats. Every
 * enum opens with NotSupport, and no member has an explicit value, so NotSupport is 0 and each
 * other member's value is its position. As a result, default(T) and a cast from 0 both give
 * NotSupport, and inserting a member shifts the value of every member after it. The same name
 * recurs in several enums with different numbers, so a value must never be cast from one of these
 * enums to another.
 */
namespace TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey
{
    using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel;
    using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam;

    /// <summary>
    /// BorderSize is 1 here but 27 in ExcelParaFindEnum.
    /// </summary>
    public enum ExcelBorderEnu
    {
        NotSupport,
        BorderSize
    }

    /// <summary>
    /// Values run from NotSupport 0 to MarkerStyle 34, and ChartRange_1 (5) and ChartRange (19) are
    /// separate members with separate values.
    /// </summary>
    public enum ExcelChartsEnu
    {
        NotSupport,
        ChartType,
        SeriesChartType,
        SeriesValue,
        SeriesXValues,
        ChartRange_1,
        HasChart,
        GetChartTitle,
        GetChartTitleFormula,
        GapWidth,
        GetPrimarySecondaryAxis,
        GetMinimumScale,
        GetMaximumScale,
        GerMajorTickMark,
        GetMajorUnit,
        GetMinorUnit,
        GetNumberFormat,
        GetCrossesAt,
        AxisTitle,
        ChartRange,
        GetHasLegend,
        GetPlotBy,
        SeriesName,
        GetChartStyle,
        GetTitleOverlay,
        GetHasDataLabel,
        SeriesPointsHasDataLabel,
        SeriesPointsDataLabelStyle,
        SeriesPointsDataLabelValue,
        SeriesInteriorSolidThemeColor,
        Trendlines,
        Trendlines_DisplayRSquared,
        Trendlines_DisplayEquation,
        GetChartDataRange,
        MarkerStyle
    }

    /// <summary>
    /// Ends at FooterMargin 14; new members appended at the end keep every existing value.
    /// </summary>
    public enum ExcelPageSetupEnum
    {
        NotSupport,
        PaperSize,
        PaperOrientation,
        FitToPagesWide,
        FitToPagesTall,
        CenterHorizontally,
        CenterVertically,
        PrintArea,
        PrintTitleRows,
        PrintTitleColumns,
        Header,
        Footer,
        Zoom,
        HeaderMargin,
        FooterMargin
    }

    /// <summary>
    /// This is the largest list, ending at RowHeight_Compare 62. The Lst members are distinct from
    /// their base names, for example NumberFormat 1 against NumberFormatLst 50 and GetCellValue 28
    /// against GetCellValueLst 52.
    /// </summary>
    public enum ExcelParaFindEnum
    {
        NotSupport,
        NumberFormat,
        RowHeight,
        ColWidth,
        FormulaRange,
        Formula,
        FindSheetName,
        FindContent,
        AutoFillValue,
        Alignment,
        V_Alignment,
        NotFont,
        NotFontColor,
        Points,
        ShapeName,
        FindTextOfRangeExists,
        FindTextFormulaOfRangeExists,
        HasFormula,
        ExcelStyleDesc,
        ExcelCellStyle,
        IsExistTable,
        ExcelTableStyle,
        ExcelTableName,
        ExcelCellFontColor,
        ExcelCellFillColor,
        IsWrapText,
        IsColAutoFilter,
        BorderSize,
        GetCellValue,
        DisplayFontColor,
        GetSparklineGroupSourceData,
        GetSparklineGroupType,
        InteriorThemeColor,
        InteriorTintAndShade,
        GetCellTextAndRemoveAllComma,
        MergeCells,
        IsLocked,
        ExcelProtect,
        GetValueOccurrenceNumber,
        IsShowComment,
        CommentText,
        FreezePanesPosition,
        IsFreezePanes,
        FormulaNames,
        IsFormulaNames,
        IsFormulaNameAndRef,
        IsScenariosNames,
        ScenariosValue,
        FormulaNameCount,
        IsBackgroundPic,
        NumberFormatLst,
        FindNumberFormatLst,
        GetCellValueLst,
        FindCellValueRange,
        GetCellTextLst,
        FindCellTextLst,
        FindCellTextRange,
        ExcelCellFontColorLst,
        CellDisplayFormat_ColorLst,
        CellAlignLst,
        HasFormulaLst,
        FindFormulaLst,
        RowHeight_Compare
    }

    /// <summary>
    /// HasFormula, Alignment and V_Alignment are 3, 4 and 5 here but 17, 9 and 10 in
    /// ExcelParaFindEnum.
    /// </summary>
    public enum ExcelParaFontEnu
    {
        NotSupport,
        FindFormula,
        FindNumberFormat,
        HasFormula,
        Alignment,
        V_Alignment,
        SortFieldKey,
        SortFieldOrder,
        LabelRange,
        DataRange,
        DataItems,
        AdvancedFiltCriteria,
        FiltCriteria,
        FilterDatabaseRange,
        CriteriaRange,
        DataValidationType,
        DataValidationFormula,
        DataValidationShowDropDown,
        DataValidationContent,
        DataValidationDesc
    }

    public enum ExcelParaTitleFindEnu
    {
        NotSupport,
        FindHasTitleFormula,
        Find_Value
    }

    /// <summary>
    /// LabelRange, DataRange and DataItems are 6, 7 and 8 here but 8, 9 and 10 in ExcelParaFontEnu.
    /// The list ends at DataRangeNumberFormat 19.
    /// </summary>
    public enum ExcelPivoTableEnu
    {
        NotSupport,
        HasPivotTable,
        PivoTableRow,
        PivoTableCol,
        PivoTableData,
        PivoTablePage,
        LabelRange,
        DataRange,
        DataItems,
        PivotFiltersDataField,
        PivotFiltersValue,
        PivotSortOrder,
        PivotSortField,
        IsExistRowField,
        IsExistColField,
        IsExistDataField,
        PivotTableStyle,
        DataRangeAlignment,
        LabelRangeAlignment,
        DataRangeNumberFormat
    }

    public enum ExcelSubtotalEnu
    {
        NotSupport,
        SummaryItem,
        SummaryWay,
        CategoryField,
        SubTotalDataShowPosition
    }

    /// <summary>
    /// ExcelTableStyle and ExcelTableName are 2 and 4 here but 21 and 22 in ExcelParaFindEnum.
    /// </summary>
    public enum ExcelTableEnu
    {
        NotSupport,
        FndTable,
        ExcelTableStyle,
        ColAutoFilter,
        ExcelTableName,
        ExcelTableRange,
        ExcelTableShowHeaders
    }

    public enum ExcelWorkbookEnum
    {
        NotSupport,
        IsExistFile,
        IsExistSheet,
        Theme
    }

    /// <summary>
    /// FormatConditionsFormula (1) and IsFormatConditionsFormula (10) are distinct keys. The list
    /// ends at FormatConditionsBorderColor 14.
    /// </summary>
    public enum FormatConditionEnu
    {
        NotSupport,
        FormatConditionsFormula,
        FormatConditionsInteriorColor,
        FormatConditionsInteriorTintAndShade,
        FormatConditionsColor,
        FormatConditionsBold,
        FormatConditionsRank,
        FormatConditionsRange,
        FormatConditionsBarFillType,
        FormatConditionsColorScaleType,
        IsFormatConditionsFormula,
        FormatConditionsBarColor,
        FormatConditionsIconSetType,
        FormatConditionsIconSetIcon,
        FormatConditionsBorderColor
    }
}
