/*
 * Builds a slide-text find parameter from one scoring XML element. The factory picks the concrete
 * parser by ParseType, and the slide and text frame numbers pass through
 * OfficeParseUtils.SetFindParam. The three Define attributes are copied as strings, and
 * SetStdAnswer supplies OpvbKey.
 */
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon;
using TALVEVEX.DorsaLin.DorsaLinRule;
using System.Xml;


namespace TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Ppt
{
    /// <summary>
    /// 幻灯片正文文本中的查找或属性解析
    /// opvb-->slidefind
    /// </summary>
    public class ParseScoringOfPptSlideFind : ParseScoringRuleBase
    {
        /// <summary>
        /// 解析查找参数
        /// </summary>
        /// <param name="xe">xml元素</param>
        /// <returns>解析后的参数</returns>
        protected override IFindParseParam ParseFindParam(System.Xml.XmlElement xe)
        {
            AbstractPptParseParamOfSlideFind pptSlideFind = PptParseTypeFactory.GetParserOfPptSlideFindByType(ParseType);
            
            //在第几张幻灯片中查找
            pptSlideFind.SlideNum = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.SlideNum));
            //在第几个文本框中查找
            pptSlideFind.TextFrame = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.TextFrame));
            //查找
            pptSlideFind.Find = xe.GetAttribute(XmlScoringResource.TextCharactor);
            //在第几段(\n)中查找
            pptSlideFind.Define1 = xe.GetAttribute(XmlScoringResource.Define1);
            //定位的文本框类型
            pptSlideFind.Define2 = xe.GetAttribute(XmlScoringResource.Define2);
            //定位的文本框包含的位置属性类型
            pptSlideFind.Define3 = xe.GetAttribute(XmlScoringResource.Define3);

            //要查找或修改的属性
            pptSlideFind.OpvbKey = SetStdAnswer(xe);
            
            return pptSlideFind;
        }
    }

}
