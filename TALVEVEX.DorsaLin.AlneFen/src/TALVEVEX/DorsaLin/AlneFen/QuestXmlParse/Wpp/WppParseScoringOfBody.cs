/*
 * Builds a WppParseParamOfBodyCom from one XML scoring element: the slide number goes through
 * ScoringConst.SetFindParam, Find is kept as the raw attribute string, and SetStdAnswer supplies
 * the standard answer.
 */
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.AlneFen.FindParse.Wpp;
using System.Xml;
using TALVEVEX.DorsaLin.CommonUtils;

namespace TALVEVEX.DorsaLin.AlneFen.QuestXmlParse.Wpp
{
    public class WppParseScoringOfBody : ParseScoringRuleBase
    {
        protected override DorsaLinRule.IFindParseParam ParseFindParam(System.Xml.XmlElement xe)
        {
            WppParseParamOfBodyCom BodyParamCom = new WppParseParamOfBodyCom();
            BodyParamCom.SlideNum = ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.SlideNum));
            BodyParamCom.Find = xe.GetAttribute(XmlScoringResource.Find);
            BodyParamCom.OpvbKey = this.SetStdAnswer(xe);
            return BodyParamCom;
        }
    }
}
