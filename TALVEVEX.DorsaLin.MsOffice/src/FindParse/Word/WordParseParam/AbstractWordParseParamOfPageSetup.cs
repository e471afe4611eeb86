using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam
{
    /// <summary>
    /// Ms Word  页面设置
    /// </summary>
    public abstract class AbstractWordParseParamOfPageSetup : AbstractFindParseParam
    {
        /// <summary>
        /// Defaults point every lookup at the first section, the primary header/footer and the
        /// first inline shape, since Word collections are 1-based.
        /// </summary>
        public AbstractWordParseParamOfPageSetup()
        {
           SectionsNum = 1;
           HeaderFooterIndex = 1;
           Find_TextFrameNum = 1;
        }

        /// <summary>
        /// 节号
        /// </summary>
        public int SectionsNum { get; set; }

        /// <summary>
        /// 页眉页脚索引   1》 wdHeaderFooterPrimary (主页) 2 》 wdHeaderFooterFirstPage (首页)  3 》wdHeaderFooterEvenPages (偶数页等)
        /// 类型为枚举 Word.WdHeaderFooterIndex ,如果GetKsAnswer方法的obj的类型为MSWord._Document,
        /// </summary>
        public int HeaderFooterIndex { get; set; }

        /// <summary>
        /// 第几个文本框
        /// </summary>
        public int Find_TextFrameNum { get; set; }
    }
}
