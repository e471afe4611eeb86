/*
 * Builds an animation-setting find parameter from one scoring XML element. PptParseTypeFactory
 * chooses the concrete parser by ParseType. The slide, text frame and sequence numbers are
 * converted through OfficeParseUtils.SetFindParam, and the three Define attributes are copied as
 * raw strings. SetStdAnswer supplies OpvbKey, whose PropKey the GetKsAnswer overrides shown here
 * parse to choose a branch.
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
    /// 幻灯片中对象的动画设置查找或属性解析
    /// opvb-->animationsetting
    /// </summary>
    public class ParseScoringOfPptAnimationSetting : ParseScoringRuleBase
    {
        /// <summary>
        /// 解析查找参数
        /// </summary>
        /// <param name="xe">xml元素</param>
        /// <returns>解析后的参数</returns>
        protected override IFindParseParam ParseFindParam(System.Xml.XmlElement xe)
        {
            AbstractPptParseParamOfAnimationSetting pptAnimationSetting = PptParseTypeFactory.GetParserOfPptAnimationSettingByType(ParseType);
            
            //在第几张幻灯片中查找
            pptAnimationSetting.SlideNum = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.SlideNum));
            //在第几个文本框中查找
            pptAnimationSetting.TextFrame = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.TextFrame));
            //设置第几个动画效果
            pptAnimationSetting.MainSequenceIndex = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.MainSequenceIndex));
            //在指定文本内容(查找)有动画效果(碰到第一个就跳出)
            pptAnimationSetting.Define1 = xe.GetAttribute(XmlScoringResource.Define1);
            //没有设置动画效果的动画声音
            pptAnimationSetting.Define2 = xe.GetAttribute(XmlScoringResource.Define2);
            //定位的文本框类型
            pptAnimationSetting.Define3 = xe.GetAttribute(XmlScoringResource.Define3);

            //要查找或修改的属性
            pptAnimationSetting.OpvbKey = SetStdAnswer(xe);
            
            return pptAnimationSetting;

        }
    }
}
