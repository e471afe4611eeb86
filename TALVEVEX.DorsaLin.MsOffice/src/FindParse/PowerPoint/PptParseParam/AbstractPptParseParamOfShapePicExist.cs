/*
 * Holds the slide number and picture-frame position for checking whether a given picture exists in
 * a PowerPoint file.
 */
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam
{
    /// <summary>
    /// 查找特定图片是否存在
    /// </summary>
    public abstract class AbstractPptParseParamOfShapePicExist : AbstractFindParseParam
    {
	    public int	SlideNum	
	    { get; set; }

	    public int	PicFrame	
	    { get; set; }
    }
}
