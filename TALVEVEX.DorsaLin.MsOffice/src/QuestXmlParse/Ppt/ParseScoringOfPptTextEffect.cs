/*
 * Builds the finder for a PowerPoint text-effect check from one rule XML element. The factory
 * picks the implementation by ParseType, and the element's attributes give the slide, shape, view
 * and text to look at, plus the standard answer.
 */
using System.Xml;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam;
using TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon;

namespace TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Ppt
{
    /// <summary>
    /// 解析规则配置文件文档： 对Ppt中的幻灯片中的文本效果进行判断
    /// </summary>
    public class ParseScoringOfPptTextEffect : ParseScoringRuleBase
    {
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            AbstractPptParseParamOfTextEffect pptt = PptParseTypeFactory.GetParserOfPptTextEffectByType(ParseType);//评测器初始化
            // SlideNum and ShapeNum pass through OfficeParseUtils.SetFindParam, while ViewType and
            // TextCharactor are copied as raw attribute strings; GetAttribute yields an empty
            // string when an attribute is absent.
            pptt.SlideNum = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.SlideNum));//获取页码
            pptt.ShapeNum = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.ShapeNum));//获取文本框序号
            pptt.ViewType = xe.GetAttribute(XmlScoringResource.ViewType);//视图
            pptt.TextCharactor = xe.GetAttribute(XmlScoringResource.TextCharactor);
            pptt.OpvbKey = this.SetStdAnswer(xe);//获取标准答案
            return pptt;//返回评分器
        }
    }
}
