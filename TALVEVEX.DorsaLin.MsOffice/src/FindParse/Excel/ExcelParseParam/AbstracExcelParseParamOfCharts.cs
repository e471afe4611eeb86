using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam
{
    /// <summary>
    /// 解析图表的参数
    /// </summary>
    public abstract class AbstracExcelParseParamOfCharts : AbstractFindParseParam
    {
        /// <summary>
        /// 工作表名
        /// </summary>
        public string SheetName { get; set; }

        /// <summary>
        /// 图表索引
        /// </summary>
        public int FndChartIndex { get; set; }

        /// <summary>
        /// 数据系列序号
        /// </summary>
        public int Find_SeriesIndex { get; set; }

        /// <summary>
        /// 数据点
        /// </summary>
        public int Find_SeriesPoints { get; set; }

        /// <summary>
        /// 点格式
        /// </summary>
        public string Find_SeriesPointsFormat { get; set; }

        /// <summary>
        /// 数据系列别名
        /// </summary>
        public string SeriesName { get; set; }

        /// <summary>
        /// 工作表别名
        /// </summary>
        public int SheetNameAlias { get; set; }

        /// <summary>
        /// 可以的第几个图表
        /// </summary>
        public int SortIndexNum { get; set; }
    }
}
