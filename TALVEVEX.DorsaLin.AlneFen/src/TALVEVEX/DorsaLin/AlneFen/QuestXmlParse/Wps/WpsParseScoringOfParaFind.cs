/*
 * Builds a WpsParseParamOfParaFindCom from one XML scoring element: the paragraph number and the
 * count go through ScoringConst.SetFindParam, Find is kept as the attribute text, and SetStdAnswer
 * supplies the standard answer and property key.
 */
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.AlneFen.FindParse.Wps.Com;
using TALVEVEX.DorsaLin.CommonUtils;
using System.Xml;

namespace TALVEVEX.DorsaLin.AlneFen.QuestXmlParse.Wps
{
    public class WpsParseScoringOfParaFind : ParseScoringRuleBase
    {
        /// <summary>
        /// fin的类型是：string。
        /// </summary>
        protected override DorsaLinRule.IFindParseParam ParseFindParam(System.Xml.XmlElement xe)
        {
            WpsParseParamOfParaFindCom wpsParseParamOfParaFindCom = new WpsParseParamOfParaFindCom();
            wpsParseParamOfParaFindCom.Para = ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.Para));
            // A missing Find attribute yields an empty string here, not null.
            wpsParseParamOfParaFindCom.Find = xe.GetAttribute(XmlScoringResource.Find);
            wpsParseParamOfParaFindCom.Count = ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.Count));
            wpsParseParamOfParaFindCom.OpvbKey = this.SetStdAnswer(xe);
            return wpsParseParamOfParaFindCom;
        }
    }
}
