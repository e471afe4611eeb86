/*
 * Abstract parameter holder for an Excel subtotal mark. It adds two plain settable properties to
 * the base find-parse parameters, a worksheet name string and an integer column index, and does no
 * validation.
 */
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using TALVEVEX.DorsaLin.Log;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam
{
    /// <summary>
    /// 出题人标记实现Excel分类汇总标记，出题人标记参数　
    /// </summary>
    public abstract class AbstracExcelParamOfSubtotal : AbstractFindParseParam
    {
        /// <summary>
        /// SheetName工作表名称
        /// </summary>
        public string SheetName 
        {
            get;
            set;
        }
        /// <summary>
        /// 按照关联项排序(因为分类汇总前要求对数据排序的)，这是关联项所在的列索引
        /// </summary>
        public int SheetNameAlias
        {
            get;
            set;
        }
    }
}
