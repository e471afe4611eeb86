using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam
{
    /// <summary>
    /// Ppt中SmartArt对象的模式
    /// </summary>
    public abstract class AbstractPptParseParamOfSmartArt : AbstractFindParseParam
    {
	    /// <summary>
	    /// slide页序号
	    /// </summary>
	    public int	SlideNum	
	    { get; set; }

	    /// <summary>
	    /// SmartArt图形序号
	    /// </summary>
	    public int	SmartArtNum	
	    { get; set; }

	    /// <summary>
	    /// SmartArt节点序号
	    /// </summary>
	    public int	SmartArtNodeNum	
	    { get; set; }

	    /// <summary>
        /// smartArt子节点编号
	    /// </summary>
	    public int	SmartArtSubNodeNum	
	    { get; set; }

	    /// <summary>
	    /// 查找的内容
	    /// </summary>
	    public string	Find	
	    { get; set; }
    }
}
