/*
 * Fills a WpsParseParamOfFormatParaGraphCom from one rule element's attributes. Para and
 * DropCapNum go through ScoringConst.SetFindParam, FindWordString is copied as text, and OpvbKey
 * comes from the base class's SetStdAnswer.
 */
using System.Xml;
using TALVEVEX.DorsaLin.AlneFen.FindParse.Wps.Com;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.CommonUtils;

namespace TALVEVEX.DorsaLin.AlneFen.QuestXmlParse.Wps
{
    public class WpsParseScoringOfFormatParaGraph : ParseScoringRuleBase
    {
        #region ParseScoringRuleBase成员
        /// <summary>
        /// 解析SR的外部参数信息
        /// </summary>
        /// <param name="xe">XmlElement</param>
        /// <returns>IFindParseParam</returns>
        protected override TALVEVEX.DorsaLin.DorsaLinRule.IFindParseParam ParseFindParam(XmlElement xe)
        {
            WpsParseParamOfFormatParaGraphCom wppara = new WpsParseParamOfFormatParaGraphCom();
            wppara.Para = ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.Para));
            wppara.FindWordString = xe.GetAttribute(XmlScoringResource.FindWordString);
            wppara.DropCapNum = ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.DropCapNum));
            // ConversionUnit is assigned only when the attribute has non-whitespace text, so a
            // missing or blank attribute leaves the value the parameter object already holds.
            if (!string.IsNullOrWhiteSpace(xe.GetAttribute(XmlScoringResource.ConversionUnit)))
            {
                wppara.ConversionUnit = xe.GetAttribute(XmlScoringResource.ConversionUnit);
            }
            wppara.OpvbKey = base.SetStdAnswer(xe);
            return wppara;
        }

        #endregion
    }
}
