/*
 * Carries the number of the slide that a slide-transition find looks at, stored in a private
 * backing field with no checks.
 */
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam
{
    /// <summary>
    /// 模式5的参数对象
    /// </summary>
    public abstract class AbstractPptParseParamOfTransition : AbstractFindParseParam
    {
	    #region 此模式添加的属性
	    /// <summary>
	    /// 所查找的幻灯片
	    /// </summary>
	    public int	SlideNum 	{
            get { return slideNum; }
            set { slideNum = value; }
        }

        /// <summary>
        /// Stays 0 until SlideNum is assigned.
        /// </summary>
        private int slideNum;
	    #endregion
    }
}
