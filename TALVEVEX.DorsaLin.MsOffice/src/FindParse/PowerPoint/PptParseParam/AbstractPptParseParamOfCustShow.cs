/*
 * Abstract base for parse parameters that adds a settable custom show name string to
 * AbstractFindParseParam; its protected constructor means it can only be created through a
 * subclass.
 */
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using TALVEVEX.DorsaLin.Log;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam
{
    /// <summary>
    /// AbstractPptParseParamOfCustShow.cs 文件说明。
    /// 2010-8-13
    /// </summary>
    public abstract class AbstractPptParseParamOfCustShow : AbstractFindParseParam
    {
        #region 公共属性
        /// <summary>
        /// 自定义放映名称
        /// </summary>
        public string CustShowName { get; set; }
        #endregion

        #region 构造函数
        protected AbstractPptParseParamOfCustShow() { }
        #endregion

        #region 抽象方法

        #endregion

         
    }
}
