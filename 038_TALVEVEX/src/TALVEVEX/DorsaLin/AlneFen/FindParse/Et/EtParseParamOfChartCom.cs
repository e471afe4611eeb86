using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using KingsoftOffice = KINGSOFT.ET.INTEROP.ET;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.Log;

namespace TALVEVEX.DorsaLin.AlneFen.FindParse.Et
{
    /// <summary>
    /// Excel的Chart的参数
    /// </summary>
    public class EtParseParamOfChartCom : AbstractFindParseParam
    {
        #region 属性
        /// <summary>
        /// Holds the chart-search parameters of one spreadsheet rule.
        /// </summary>
        private string _sheetName;
        /// <summary>
        /// 工作表名称
        /// </summary>
        public string SheetName
        {
            get { return _sheetName; }
            set { _sheetName = value; }
        }
        private int _sheetNameAlias;
        /// <summary>
        /// 别名位置
        /// </summary>
        public int SheetNameAlias
        {
            get { return _sheetNameAlias; }
            set { _sheetNameAlias = value; }
        }
        private int _fndChartIndex;
        /// <summary>
        /// 图表索引
        /// </summary>
        public int FndChartIndex
        {
            get { return _fndChartIndex; }
            set { _fndChartIndex = value; }
        }
        private int _find_SeriesIndex;
        /// <summary>
        /// 系列索引
        /// </summary>
        public int Find_SeriesIndex
        {
            get { return _find_SeriesIndex; }
            set { _find_SeriesIndex = value; }
        }
        private int _find_SeriesXValueIndex;
        /// <summary>
        /// X值位置
        /// </summary>
        public int Find_SeriesXValueIndex
        {
            get { return _find_SeriesXValueIndex; }
            set { _find_SeriesXValueIndex = value; }
        }
        #endregion
        /// <summary>
        /// The chart, series and X-value positions all start at 1, so a rule that leaves them unset
        /// addresses the first of each.
        /// </summary>
        public EtParseParamOfChartCom()
        {
            FndChartIndex = 1;
            Find_SeriesXValueIndex = 1;
            Find_SeriesIndex = 1;
        }
        /// <summary>
        /// 日志输出
        /// </summary>
        private ILogger log = LoggerClient.GetLogger("TALVEVEX.DorsaLin.AlneFen.FindParse.Et.EtParseParamOfChartCom");
    }
}
