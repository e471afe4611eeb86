/*
 * Builds the finder for a PowerPoint slide-transition check: the factory chooses the
 * implementation by ParseType, and the rule element supplies the slide number and the standard
 * answer.
 */
using System.Xml;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam;
using TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon;

namespace TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Ppt
{
    /// <summary>
    /// 解析规则配置文件文档： 对Ppt中的幻灯片切换进行判断
    /// </summary>
    public class ParseScoringOfPptTransition : ParseScoringRuleBase
    {
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            AbstractPptParseParamOfTransition ppt = PptParseTypeFactory.GetParserOfPptTransitionByType(ParseType);//评测器初始化
            // Only the slide number is read here; no shape, view or text attribute is taken for a
            // transition.
            ppt.SlideNum = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.SlideNum));//获取页码
            ppt.OpvbKey = this.SetStdAnswer(xe);//获取标准答案
            return ppt;//返回评分器
        }
    }
}
