// Stand-in for Microsoft Office's Excel interop assembly (Office is a host program these machines lack):
// only the types, members and enum names the scoring code calls, so that it compiles. Nothing here
// talks to Office; the code reaches these members only after an Office application was started.
namespace Microsoft.Office.Interop.Excel
{
    public interface Application : _Application
    {
    }

    public interface Axis
    {
        dynamic AxisTitle { get; set; }
        dynamic CrossesAt { get; set; }
        dynamic HasTitle { get; set; }
        dynamic MajorTickMark { get; set; }
        dynamic MajorUnit { get; set; }
        dynamic MaximumScale { get; set; }
        dynamic MinimumScale { get; set; }
        dynamic MinorUnit { get; set; }
        dynamic TickLabels { get; set; }
    }

    public interface Borders
    {
        /// <summary>
        /// The second index is optional here; in Excel's interop the Borders indexer takes a single
        /// XlBordersIndex.
        /// </summary>
        dynamic this[object index, object index2 = null] { get; }
        dynamic LineStyle { get; set; }
    }

    public interface Chart
    {
        dynamic Axes(params object[] args);
        dynamic ChartGroups(params object[] args);
        dynamic ChartStyle { get; set; }
        dynamic ChartTitle { get; set; }
        dynamic ChartType { get; set; }
        dynamic HasLegend { get; set; }
        dynamic HasTitle { get; set; }
        dynamic Legend { get; set; }
        dynamic Name { get; set; }
        dynamic PlotArea { get; set; }
        dynamic PlotBy { get; set; }
        dynamic SeriesCollection(params object[] args);
        dynamic Tab { get; set; }
    }

    public interface ChartGroup
    {
        dynamic GapWidth { get; set; }
        dynamic SeriesCollection(params object[] args);
    }

    /// <summary>
    /// No members are declared, so Font members such as Bold, Color or Size can only be reached
    /// through dynamic, unlike Excel's Font interface, which declares them.
    /// </summary>
    public interface Font
    {
    }

    public interface Interior
    {
    }

    public partial interface Range
    {
        dynamic FormatConditions { get; set; }
    }

    public interface Series
    {
        dynamic AxisGroup { get; set; }
        dynamic ChartType { get; set; }
        dynamic MarkerStyle { get; set; }
        dynamic Name { get; set; }
        dynamic Values { get; set; }
        dynamic XValues { get; set; }
    }

    public interface Workbook : _Workbook
    {
    }

    public interface Worksheet : _Worksheet
    {
        dynamic Activate(params object[] args);
        dynamic ChartObjects(params object[] args);
        dynamic ListObjects { get; set; }
        dynamic Name { get; set; }
        dynamic PageSetup { get; set; }
        dynamic PivotTables(params object[] args);
        /// <summary>
        /// Range is a plain dynamic property here, so Range["A1"] indexes the returned value at run
        /// time; in the interop it is a parameterized property with Cell1 and an optional Cell2.
        /// </summary>
        dynamic Range { get; set; }
        dynamic Tab { get; set; }
        dynamic UsedRange { get; set; }
        dynamic Visible { get; set; }
    }

    public enum XlAxisGroup
    {
        xlSecondary = 2,
        xlPrimary = 1,
    }

    public enum XlAxisType
    {
        xlValue = 2,
        xlCategory = 1,
        xlSeriesAxis = 3,
    }

    public enum XlDupeUnique
    {
        xlUnique = 0,
        xlDuplicate = 1,
    }

    public enum XlFormatConditionOperator
    {
        xlBetween = 1,
        xlNotBetween = 2,
        xlEqual = 3,
        xlNotEqual = 4,
        xlGreater = 5,
        xlLess = 6,
        xlGreaterEqual = 7,
        xlLessEqual = 8,
    }

    public enum XlFormatConditionType
    {
        xlUniqueValues = 8,
        xlExpression = 2,
        xlTextString = 9,
        xlColorScale = 3,
        xlIconSets = 6,
        xlCellValue = 1,
        xlDatabar = 4,
        xlTop10 = 5,
    }

    public enum XlSheetVisibility
    {
        xlSheetVisible = -1,
        xlSheetHidden = 0,
        xlSheetVeryHidden = 2,
    }

    public partial interface _Workbook
    {
        dynamic Sheets { get; set; }
        dynamic Windows { get; set; }
    }

    public interface _Worksheet
    {
    }

}
