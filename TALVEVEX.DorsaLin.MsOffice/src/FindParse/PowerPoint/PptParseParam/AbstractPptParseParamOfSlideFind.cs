/*
 * Holds where to look in a PowerPoint file, a slide number and a text-frame position, plus the
 * string to find. The concrete subclass decides which slide object that string is matched against.
 */
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam
{
    /// <summary>
    /// Ppt中找某个幻灯片
    /// </summary>
    public abstract class AbstractPptParseParamOfSlideFind : AbstractFindParseParam
    {
	    /// <summary>
	    /// Both positions start at 1, so the first slide and first text frame are used unless the
	    /// caller sets other values.
	    /// </summary>
	    public AbstractPptParseParamOfSlideFind()
        {
            SlideNum = 1;
            TextFrame = 1;
        }

        /// <summary>
        /// 幻灯片编号
        /// </summary>
	    public int	SlideNum { get; set; }

        /// <summary>
        /// 第几个文本框
        /// </summary>
        public int TextFrame { get; set; }

        #region 其他模式在此类之上添加属性

        /// <summary>
        /// 所查询的内容（查询类型不同解析的Ppt对象不同）
        /// </summary>
        public string	Find	{ get; set; }
        #endregion
    }
}
