using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam
{
    /// <summary>
    /// Ppt中文本效果的模式
    /// </summary>
    public abstract class AbstractPptParseParamOfTextEffect : AbstractFindParseParam
    {
	    /// <summary>
        /// slide序号
	    /// </summary>
	    public int	SlideNum  	{ get; set; }

	    /// <summary>
	    /// 视图类型
	    /// </summary>
	    public string	ViewType	{ get; set; } //空字符或者为幻灯片面板、大纲面板、幻灯片浏览、阅读、幻灯片放映、备用面板的任何一个：	 null/Outline/SlideSorter/Reading/SlideShow/NotePlane

	    /// <summary>
	    /// 形状编号
	    /// </summary>
	    public int	ShapeNum	{ get; set; }

	    /// <summary>
	    /// 所查找的字符
	    /// </summary>
	    public string	TextCharactor	{ get; set; }
    }
}
