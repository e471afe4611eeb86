/*
 * Builds the find parameters for a presentation text-effect question from one XML element. The
 * slide and shape numbers are converted through SetFindParam, and OpvbKey is filled in by the base
 * class.
 */
using System.Xml;

using TALVEVEX.DorsaLin.DorsaLinRule;

namespace TALVEVEX.DorsaLin.AlneFen.QuestXmlParse.Wpp
{
    public class WppParseSCoringOfTextEffect : ParseScoringRuleBase
    {
        protected override IFindParseParam ParseFindParam(System.Xml.XmlElement xe)
        {
            FindParse.Wpp.WppParseParamOfTextEffectCom findParam = new FindParse.Wpp.WppParseParamOfTextEffectCom(); ;
            findParam.SlideNum = CommonUtils.ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.SlideNum));
            findParam.ShapeNum = CommonUtils.ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.ShapeNum));
            findParam.OpvbKey = base.SetStdAnswer(xe);

            return findParam;
        }
    }
}
