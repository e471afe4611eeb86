/*
 * Base class for chart grading queries on Word documents, holding which chart and which series a
 * check targets. Both indices default to 1, so a query that leaves them out addresses the first
 * chart and its first series.
 */
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam
{
    public abstract class AbstractWordParseParamOfChart : AbstractFindParseParam
    {

        public AbstractWordParseParamOfChart()
        {
            this.ChartNum = 1;//默认为1
            this.SeriesIndex = 1;//默认为1
        }
        #region 属性
        /// <summary>
        /// 图表号
        /// </summary>
        public int ChartNum { get; set; }

        /// <summary>
        /// 系列索引
        /// </summary>
        public int SeriesIndex { get; set; }

        public string ExtendDefine { get; set;}
        #endregion

        

    }
}
