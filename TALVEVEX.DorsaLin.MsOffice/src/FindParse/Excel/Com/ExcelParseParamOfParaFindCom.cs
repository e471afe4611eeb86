/*
 * Part of a partial Excel COM parse-parameter class: it turns the library's own BorderEnu border
 * positions into Excel interop XlBordersIndex values so Excel border collections can be indexed,
 * and gives each instance a logger. The conversion is a static, stateless switch, so it needs no
 * instance and no call order.
 */
using Microsoft.Office.Interop.Excel;
using TALVEVEX.DorsaLin.Log;
namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.Com
{
    /// <summary>
    /// 单个查找-参数
    /// </summary>
    public partial class ExcelParseParamOfParaFindCom :TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam.AbstractExcelParseParamOfParaFind
    {
        #region 公用方法


        /// <summary>
        /// 获取边框线样式
        /// </summary>
        public static  Microsoft.Office.Interop.Excel.XlBordersIndex GetBorderStyle(TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam.BorderEnu BEnu)
        {
            // Temp starts as the enum's zero value; any BorderEnu member without a case below
            // leaves it unchanged and that zero value is returned.
            Microsoft.Office.Interop.Excel.XlBordersIndex Temp = new XlBordersIndex();
            switch (BEnu)
            {
                // XlInBorder and xlInsideHorizontal both give xlInsideHorizontal, so the mapping
                // is many-to-one and the BorderEnu value cannot be recovered from the result.
                case TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam.BorderEnu.XlInBorder:
                    Temp = Microsoft.Office.Interop.Excel.XlBordersIndex.xlInsideHorizontal;
                    break;
                case TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam.BorderEnu.xlInsideHorizontal:
                    Temp = Microsoft.Office.Interop.Excel.XlBordersIndex.xlInsideHorizontal;
                    break;
                // The remaining cases map each BorderEnu member to the interop member with the
                // same name, ignoring letter case, e.g. xledgeleft gives xlEdgeLeft.
                case TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam.BorderEnu.xlinsidevertical:
                    Temp = Microsoft.Office.Interop.Excel.XlBordersIndex.xlInsideVertical;
                    break;
                case TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam.BorderEnu.xldiagonaldown:
                    Temp = Microsoft.Office.Interop.Excel.XlBordersIndex.xlDiagonalDown;
                    break;
                case TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam.BorderEnu.xldiagonalup:
                    Temp = Microsoft.Office.Interop.Excel.XlBordersIndex.xlDiagonalUp;
                    break;
                case TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam.BorderEnu.xledgebottom:
                    Temp = Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom;
                    break;
                case TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam.BorderEnu.xledgeleft:
                    Temp = Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeLeft;
                    break;
                case TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam.BorderEnu.xledgeright:
                    Temp = Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeRight;
                    break;
                case TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam.BorderEnu.xledgetop:
                    Temp = Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeTop;
                    break;
                default:
                    break;
            }
            return Temp;
        }
        #endregion 公用方法

        #region 字段和属性
        /// <summary>
        /// Each instance requests its own logger from LoggerClient under the class name, so its
        /// entries are tagged with that name.
        /// </summary>
        TALVEVEX.DorsaLin.Log.ILogger log = TALVEVEX.DorsaLin.Log.LoggerClient.GetLogger("ExcelParseParamOfParaFindCom");

        #endregion 字段和属性
    }
}
