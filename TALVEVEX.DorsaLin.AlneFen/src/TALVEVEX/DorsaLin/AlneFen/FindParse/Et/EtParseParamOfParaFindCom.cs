/*
 * Reads one formatting or content property of a cell or range on a worksheet and returns it as a
 * string answer. GetKsAnswer opens the workbook and parses OpvbKey.PropKey into a
 * KsEtParaFindEnum. It then finds the sheet by SheetName and SheetNameAlias and addresses the
 * range named by Row, or by Range when Row is empty. Each supported key reads one late-bound
 * property of that range, and a failure at any step is reported through ErrInfo.
 */
using System;
using Microsoft.Office.Interop.Excel;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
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

        /// <summary>
        /// 读取 Row 指定单元格（Row 为空时用 Range）的内容或格式。
        /// </summary>
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            _Workbook wbk = EtComUtils.GetWorkbook(obj, "EtParseParamOfParaFindCom");
            KsEtParaFindEnum prop = EtComUtils.ParseKey<KsEtParaFindEnum>(OpvbKey.PropKey);
            KsAnswerOfString answer = new KsAnswerOfString();
            // The key is checked before the workbook's sheets are searched.
            if (prop == KsEtParaFindEnum.NotSupport)
            {
                answer.ErrInfo = "不支持的属性类型！";
                return answer;
            }
            Worksheet ws = EtComUtils.FindSheet(wbk, SheetName, SheetNameAlias, answer);
            // When FindSheet returns null, the answer goes back as FindSheet left it.
            if (ws == null)
                return answer;
            // Row wins whenever it is non-empty: Row "A3" reads A3 whatever Range holds, while Row
            // "" with Range "B2:C3" reads B2:C3.
            dynamic cell = ws.Range[string.IsNullOrEmpty(Row) ? Range : Row];
            switch (prop)
            {
                case KsEtParaFindEnum.Font:
                    answer.KsAnswerTxt = Convert.ToString(cell.Font.Name);
                    break;
                case KsEtParaFindEnum.Points:
                    answer.KsAnswerTxt = Convert.ToString(cell.Font.Size);
                    break;
                case KsEtParaFindEnum.Color:
                    // The colour is reported as the number Excel returns, not as a name.
                    answer.KsAnswerTxt = Convert.ToString(cell.Font.Color);
                    break;
                case KsEtParaFindEnum.BackgroundColor:
                    answer.KsAnswerTxt = Convert.ToString(cell.Interior.Color);
                    break;
                case KsEtParaFindEnum.MergeCells:
                    // Lowering the case turns "True" or "False" into "true" or "false".
                    answer.KsAnswerTxt = Convert.ToString(cell.MergeCells).ToLower();
                    break;
                case KsEtParaFindEnum.Alignment:
                    // The alignment is reported as the numeric value of the Excel alignment
                    // constant.
                    answer.KsAnswerTxt = Convert.ToString(cell.HorizontalAlignment);
                    break;
                case KsEtParaFindEnum.V_Alignment:
                    answer.KsAnswerTxt = Convert.ToString(cell.VerticalAlignment);
                    break;
                case KsEtParaFindEnum.RowHeight:
                    answer.KsAnswerTxt = Convert.ToString(cell.RowHeight);
                    break;
                case KsEtParaFindEnum.ColWidth:
                    answer.KsAnswerTxt = Convert.ToString(cell.ColumnWidth);
                    break;
                case KsEtParaFindEnum.NumberFormat:
                    answer.KsAnswerTxt = Convert.ToString(cell.NumberFormat);
                    break;
                case KsEtParaFindEnum.Formula:
                    // Absolute markers are stripped, so "=SUM($A$1:$A$3)" becomes "=SUM(A1:A3)"
                    // and matches a formula written either way.
                    answer.KsAnswerTxt = Convert.ToString(cell.Formula).Replace("$", "");
                    break;
                case KsEtParaFindEnum.SheetName:
                    // The name comes from the sheet that was found, not from the cell.
                    answer.KsAnswerTxt = ws.Name;
                    break;
                case KsEtParaFindEnum.FindContent:
                    // A null Find is treated as "", and Contains("") is true, so an unset Find
                    // always answers "true". A cell showing "Total 100" with Find "100" also gives
                    // "true".
                    answer.KsAnswerTxt = Convert.ToString(cell.Text).Contains(Find ?? "") ? "true" : "false";
                    break;
                case KsEtParaFindEnum.GetCellValue:
                    // Text is the displayed string, so a value of 0.5 formatted as a percentage
                    // returns "50%", not "0.5".
                    answer.KsAnswerTxt = Convert.ToString(cell.Text);
                    break;
                default:
                    // A key that parses but has no case here is reported as unsupported, the same
                    // as NotSupport.
                    answer.ErrInfo = "不支持的属性类型！";
                    break;
            }
            return answer;
        }
    }
}
