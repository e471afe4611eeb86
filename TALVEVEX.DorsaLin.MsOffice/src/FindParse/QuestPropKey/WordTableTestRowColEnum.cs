/*
 * Declares named int constants with implicit consecutive values NotSupport = 0 through TableLayout
 * = 72, so each value is the member's zero-based place in the list.
 */
namespace TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey
{
    /// <summary>
    /// Word文档的表格 行列测试 关键字 枚举
    /// </summary>
    public enum WordTableTestRowColEnum
    {
        /// <summary>
        /// Every value is implicit, so inserting a member anywhere but the end renumbers all that
        /// follow. For instance, one new member before RowHeight moves it from 24 to 25.
        /// </summary>
        NotSupport,
        IsExistsTable,
        HasTab_Style,
        IsExistsLinkedOleExcelTable,
        FindTableAlignmentInDoc,
        FindCellText,
        FindCellVerticalAlignment,
        FindCellParagraphFormatAlignment,
        FindCellTextFontName,
        FindCellTextFontSize,
        FindCellTextFontBold,
        HorizontalPositionRelativeToPage,
        HeadingFormat,
        IsRowBorderTopVisible,
        IsRowBorderBottomVisible,
        IsRowBorderLeftVisible,
        IsRowBorderRightVisible,
        RowBorderLeftWidth,
        RowBorderTopWidth,
        RowBorderRightWidth,
        RowBorderBottomWidth,
        FindCellFieldData,
        IsExistsTableWithRowsColumnsCount,
        TableSectionNumber,
        RowHeight,
        Table_Shading_BackColor,
        Table_Shading_Texture,
        Cell_Shading_BackColor,
        Cell_Shading_BackColor_Characters,
        Cell_Shading_Texture,
        CellNotExistMayBeCellIsMerge,
        ParaNumberStyle,
        ParaNumberText,
        ParaNumberStyleAlignment,
        AllowAutoFit,
        PreferredWidth,
        ColumnWidth,
        Tab_Style,
        /// <summary>
        /// OutsideLineStyle (38) through InsideLineColor (43) repeat names from WordTableTestEnum,
        /// where OutsideLineStyle is 4. The types are distinct and their numbers differ.
        /// </summary>
        OutsideLineStyle,
        OutsideLineWidth,
        OutsideLineColor,
        InsideLineStyle,
        InsideLineWidth,
        InsideLineColor,
        LineSpacing,
        CellWidth,
        CellHeight,
        RowBorderBottomStyle,
        RowBorderBottomColor,
        ColumnBorderRightColor,
        ColumnBorderRightStyle,
        ColumnBorderRightWidth,
        Cell_LineStyle,
        Cell_LineWidth,
        Cell_Color,
        Cell_ColorIndex,
        Tab_LineSpacing,
        CellTopPadding,
        CellBottomPadding,
        CellLeftPadding,
        CellRightPadding,
        Tab_AutoFormatType,
        AutoFitContent,
        IsCellWidthEqual,
        TableRowCount,
        TotalColumnsWidth_CM,
        BaseLineAlignment,
        FindTableText,
        FindCellTextOrientation,
        FindTableTextLst,
        FindTableInnerText,
        TableWidth,
        /// <summary>
        /// As the last member, TableLayout sets the top defined value, 72. Casts of larger ints
        /// compile, but Enum.IsDefined returns false for them.
        /// </summary>
        TableLayout
    }
}
