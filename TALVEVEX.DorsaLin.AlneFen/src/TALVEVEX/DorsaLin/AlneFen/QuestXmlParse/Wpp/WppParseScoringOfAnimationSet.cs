/*
 * Reads one XML rule element into a WppParseParamOfAnimationSetCom that says which slide and shape
 * the animation check targets. ParseFindParam converts the numeric attributes with
 * ScoringConst.SetFindParam, keeps the rest as strings and gets OpvbKey from SetStdAnswer.
 */
using System.Xml;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.AlneFen.FindParse.Wpp;
namespace TALVEVEX.DorsaLin.AlneFen.QuestXmlParse.Wpp
{
    internal class WppParseScoringOfAnimationSet : ParseScoringRuleBase
    {
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            WppParseParamOfAnimationSetCom paAnimateSetFnd = new WppParseParamOfAnimationSetCom();
            //解析查找参数
            paAnimateSetFnd.SlideNum = ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.SlideNum));
            paAnimateSetFnd.TextFrame = ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.TextFrame));
            // ShapeType and ClassContent stay raw strings, empty when the attribute is absent.
            paAnimateSetFnd.ShapeType = xe.GetAttribute(XmlScoringResource.ShapeType);
            paAnimateSetFnd.ShapeTypeNum = ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.ShapeTypeNum));
            paAnimateSetFnd.ClassContent = xe.GetAttribute(XmlScoringResource.ClassContent);
            paAnimateSetFnd.OpvbKey = SetStdAnswer(xe);
            return paAnimateSetFnd;
        }
    }
}
