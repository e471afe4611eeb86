/*
 * Declares named int constants with implicit consecutive values NotSupport = 0 through
 * SecondaryPlotCount = 11. Inserting a member before the end shifts all later values.
 */
namespace TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey
{
    /// <summary>
    /// Word文档的 Chart 测试数据 枚举
    /// </summary>
    public enum WordChartEnu
    {
        NotSupport,
        ChartType,
        SeriesValues,
        SeriesXValues,
        DataLabel,
        HasChartTypeContent,
        ChartTitleCaption,
        ChartTitleIncludeInLayout,
        ChartPrimaryAxisMaxScale,
        ChartPrimaryAxisUnit,
        MarkerStyle,
        SecondaryPlotCount
    }
}
