/*
 * Builds the find parameters for a slide transition question from one XML element. Only the slide
 * number is read, and OpvbKey is filled in by the base class.
 */
using System.Xml;

using TALVEVEX.DorsaLin.DorsaLinRule;

namespace TALVEVEX.DorsaLin.AlneFen.QuestXmlParse.Wpp
{
    public class WppParseScoringOfTransition : ParseScoringRuleBase
    {
        protected override IFindParseParam ParseFindParam(System.Xml.XmlElement xe)
        {
            FindParse.Wpp.WppParseParamOfTransitionCom findParam = new FindParse.Wpp.WppParseParamOfTransitionCom(); ;
            findParam.SlideNum = CommonUtils.ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.SlideNum));

            findParam.OpvbKey = base.SetStdAnswer(xe);

            return findParam;
        }
    }
}
