using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam
{
    /// <summary>
    /// 幻灯片正文中的文本内容
    /// 查找Ppt文件中的Xml的字符串
    /// 获取Ppt文件的属性
    /// 
    /// 备注:
    /// PowerPoint 2007文件的压缩文件--->Theme--->Name 属性设置的问题
    /// 原来
    /// 是文件名，之前的版本好像有这个属性，没有细查
    /// 现在
    /// 是主题配色的名称，文本样式中有该属性
    /// </summary>
    public abstract class AbstractPptParseParamOfBody : AbstractFindParseParam
    {
        /// <summary>
        /// 要查找的幻灯片编号
        /// </summary>
        private int slideNum ;
        /// <summary>
        /// 要查找的文本
        /// </summary>
        private string find;
        /// <summary>
        /// 要查找犯段落编号
        /// </summary>
        private int sectionNum ;

        /// <summary>
        /// 构造函数
        /// </summary>
        public AbstractPptParseParamOfBody()
        {
            // Slide and paragraph numbers are 1-based and default to the first slide and first
            // paragraph.
            this.SlideNum = 1;
            this.SectionNum = 1;
        }

        /// <summary>
        /// 要查找的幻灯片编号
        /// </summary>
        public int SlideNum
        {
            get { return slideNum; }
            set { slideNum = value; }
        }

        /// <summary>
        /// 要查找的文本
        /// </summary>
        public string Find
        {
            get { return find; }
            set { find = value; }
        }

        /// <summary>
        /// 要查找犯段落编号
        /// </summary>
        public int SectionNum
        {
            get { return sectionNum; }
            set { sectionNum = value; }
        }
    }
}
