using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using KingsoftOffice = KINGSOFT.ET.INTEROP.ET;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.AlneFen.FindParse.AlneFenQuestPropKey;
using TALVEVEX.DorsaLin.Log;

namespace TALVEVEX.DorsaLin.AlneFen.FindParse.Et
{
    /// <summary>
    /// Excel单元格查找参数
    /// </summary>
    public class EtParseParamOfParaFindCom : AbstractFindParseParam
    {
        #region 属性
        /// <summary>
        /// Holds the cell-search parameters of one spreadsheet rule; EtParseScoringOfParaFind fills
        /// them from the rule's XML attributes.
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
        /// <summary>
        /// When the attribute is absent EtParseScoringOfParaFind sets this to 1.
        /// </summary>
        private int _sheetNameAlias;
        /// <summary>
        /// 别名位置
        /// </summary>
        public int SheetNameAlias
        {
            get { return _sheetNameAlias; }
            set { _sheetNameAlias = value; }
        }
        private string _Find;
        /// <summary>
        /// 按条件查找
        /// </summary>
        public string Find
        {
            get { return _Find; }
            set { _Find = value; }
        }
        private string _Row;
        /// <summary>
        /// 行范围
        /// </summary>
        public string Row
        {
            get { return _Row; }
            set { _Row = value; }
        }
        private string _Range;
        /// <summary>
        /// 单元格范围
        /// </summary>
        public string Range
        {
            get { return _Range; }
            set { _Range = value; }
        }
        #endregion
        /// <summary>
        /// 初始化
        /// </summary>
        public EtParseParamOfParaFindCom()
        {
            // The "A1" default only lasts until EtParseScoringOfParaFind runs, because it always
            // assigns the Row attribute, and an absent attribute gives an empty string.
            Row = "A1";//默认为A1
        }
        //日志输出
        private ILogger log = LoggerClient.GetLogger("TALVEVEX.DorsaLin.AlneFen.FindParse.Et.EtParseParamOfParaFindCom");
    }
}
