/*
 * Declares named int constants with implicit values NotSupport = 0 through IsSameOfCellStyle_Bevel
 * = 17.
 */
namespace TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey
{
    public enum PptTableEnum
    {
        NotSupport,
        HasTable,
        Cell,
        Cell_LineStyleVisible,
        IsExistsLinkedOleExcelTable,
        GetLinkedOLEObjectName,
        TableCellHorizontalAlign,
        TableCellVerticalAlign,
        TableStyle,
        CellSize,
        /// <summary>
        /// RowHeight is 10 here but 24 in WordTableTestRowColEnum. Casting 10 to that type gives
        /// FindCellTextFontBold instead.
        /// </summary>
        RowHeight,
        TableStyleOptions_BandedRows,
        TableStyleOptions_BandedColumns,
        TableStyleOptions_HeaderRow,
        TableBackgroundFillType,
        TableCellBevelTopStyle,
        TableCellBevelBottomStyle,
        IsSameOfCellStyle_Bevel
    }
}
