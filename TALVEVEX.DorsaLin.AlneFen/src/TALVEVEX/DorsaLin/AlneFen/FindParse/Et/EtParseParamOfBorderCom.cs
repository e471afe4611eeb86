/*
 * Reads the line style or the weight of one border of a cell range from a spreadsheet workbook
 * reached through COM, and returns it as text for scoring. GetKsAnswer parses the property key,
 * finds the sheet through EtComUtils and picks the range address. It then casts the integer
 * BorderIndex to a BorderEnu member, which GetBorderStyle maps to the XlBordersIndex that
 * Range.Borders expects. The sheet and range settings are plain properties and must be set before
 * GetKsAnswer runs.
 */
using TALVEVEX.DorsaLin.Log;
using System;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using Microsoft.Office.Interop.Excel;
using TALVEVEX.DorsaLin.AlneFen.FindParse.AlneFenQuestPropKey;

namespace TALVEVEX.DorsaLin.AlneFen.FindParse.Et
{
    public class EtParseParamOfBorderCom : AbstractFindParseParam
    {
        ILogger log = LoggerClient.GetLogger("TALVEVEX.DorsaLin.AlneFen.FindParse.Et.EtParseParamOfBorderCom");
        public EtParseParamOfBorderCom()
        {
            // Row starts as A1, so Range is used only after Row is set to null or empty;
            // BorderIndex 8 casts to BorderEnu.xledgetop, which makes the top edge the default
            // border.
            Row = "A1";
            BorderIndex = 8;
        }
        public string SheetName { get; set; }
        public int SheetNameAlias { get; set; }

        public int BorderIndex { get; set; }
        public string Row { get; set; }
        public string Range { get; set; }

        /// <summary>
        /// Members take the ordinal values 0 to 8 in the order listed, and BorderIndex is cast
        /// straight to them, so reordering this enum changes which border every stored index
        /// selects.
        /// </summary>
        public enum BorderEnu
	    {
            XlInBorder,
            xlInsideHorizontal,
            xlinsidevertical,
            xldiagonaldown,
            xldiagonalup,
            xledgebottom,
            xledgeleft,
            xledgeright,
            xledgetop
	    }

        /// <summary>
        /// Converts a border name to the COM border index used by Range.Borders.
        /// </summary>
        /// <summary>
        /// 读取 Row（为空时用 Range）区域中 BorderIndex 所指边框（BorderEnu 的序号）的线型或粗细。
        /// </summary>
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            _Workbook wbk = EtComUtils.GetWorkbook(obj, "EtParseParamOfBorderCom");
            KsEtBorderEnum prop = EtComUtils.ParseKey<KsEtBorderEnum>(OpvbKey.PropKey);
            KsAnswerOfString answer = new KsAnswerOfString();
            if (prop == KsEtBorderEnum.NotSupport)
            {
                answer.ErrInfo = "不支持的属性类型！";
                return answer;
            }
            // When no sheet matches, the answer is returned as FindSheet left it, and no border is
            // read.
            Worksheet ws = EtComUtils.FindSheet(wbk, SheetName, SheetNameAlias, answer);
            if (ws == null)
                return answer;
            dynamic border = ws.Range[string.IsNullOrEmpty(Row) ? Range : Row].Borders[GetBorderStyle((BorderEnu)BorderIndex)];
            // Only the LineStyle key reads the line style; any other supported key reads Weight,
            // and either numeric COM value is converted to its decimal text.
            answer.KsAnswerTxt = Convert.ToString(prop == KsEtBorderEnum.LineStyle ? border.LineStyle : border.Weight);
            return answer;
        }

        public XlBordersIndex GetBorderStyle(EtParseParamOfBorderCom.BorderEnu BEnu)
        {
            // XlInBorder and xlInsideHorizontal both map to xlInsideHorizontal; a value outside
            // the nine members, such as a BorderIndex of 9, matches no case and returns 0.
            XlBordersIndex returnValue = 0;
            switch (BEnu)
            {
                case EtParseParamOfBorderCom.BorderEnu.XlInBorder:
                    returnValue = XlBordersIndex.xlInsideHorizontal;
                    break;
                case EtParseParamOfBorderCom.BorderEnu.xlInsideHorizontal:
                    returnValue = XlBordersIndex.xlInsideHorizontal;
                    break;
                case EtParseParamOfBorderCom.BorderEnu.xlinsidevertical:
                    returnValue = XlBordersIndex.xlInsideVertical;
                    break;
                case EtParseParamOfBorderCom.BorderEnu.xldiagonaldown:
                    returnValue = XlBordersIndex.xlDiagonalDown;
                    break;
                case EtParseParamOfBorderCom.BorderEnu.xldiagonalup:
                    returnValue = XlBordersIndex.xlDiagonalUp;
                    break;
                case EtParseParamOfBorderCom.BorderEnu.xledgebottom:
                    returnValue = XlBordersIndex.xlEdgeBottom;
                    break;
                case EtParseParamOfBorderCom.BorderEnu.xledgeleft:
                    returnValue = XlBordersIndex.xlEdgeLeft;
                    break;
                case EtParseParamOfBorderCom.BorderEnu.xledgeright:
                    returnValue = XlBordersIndex.xlEdgeRight;
                    break;
                case EtParseParamOfBorderCom.BorderEnu.xledgetop:
                    returnValue = XlBordersIndex.xlEdgeTop;
                    break;
            }
            return returnValue;
        }
    }
}
