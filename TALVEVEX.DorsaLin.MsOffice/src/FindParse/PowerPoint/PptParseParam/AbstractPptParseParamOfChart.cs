using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam
{
    /// <summary>
    /// 出题人标记实现类，用于解析PowerPoint中的Chart；定义一些出题人标记中的参数
    /// </summary>
    public abstract class AbstractPptParseParamOfChart : AbstractFindParseParam
    {
        /// <summary>
        /// 幻灯片序号
        /// </summary>
        public int SlideNum { get; set; }

        /// <summary>
        /// Chart序号
        /// </summary>
        public int ChartNum { get; set; }

        /// <summary>
        /// 系列的序号
        /// </summary>
        public int SeriesIndex { get; set; }

        /// <summary>
        /// 需要包含的文字
        /// </summary>
        public string Find { get; set; }
    }
}
