/*
 * Builds the WppParseParamOfSlideFindCom that GetKsAnswer later reads, copying one rule element's
 * attributes onto it. The slide, text-frame and picture positions go through
 * ScoringConst.SetFindParam, while Find and the Define strings are copied as raw text. Define1
 * later chooses exact or partial text matching, and the OpvbKey from SetStdAnswer supplies the
 * PropKey that names the property to read.
 */
using System.Xml;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.AlneFen.FindParse.Wpp;
using TALVEVEX.DorsaLin.CommonUtils;

namespace TALVEVEX.DorsaLin.AlneFen.QuestXmlParse.Wpp
{
    public class WppParseScoringOfSlideFind : ParseScoringRuleBase
    {
        #region ParseScoringRuleBase成员
        /// <summary>
        /// 解析SR的外部参数信息
        /// </summary>
        /// <param name="xe">XmlElement</param>
        /// <returns>IFindParseParam</returns>
        protected override TALVEVEX.DorsaLin.DorsaLinRule.IFindParseParam ParseFindParam(XmlElement xe)
        {
            WppParseParamOfSlideFindCom wppara = new WppParseParamOfSlideFindCom();
            wppara.SlideNum = ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.SlideNum));
            wppara.TextFrame = ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.TextFrame));
            wppara.Find = xe.GetAttribute(XmlScoringResource.Find);
            // The picture position is read from the PicFrame attribute.
            wppara.PicFrame = ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.PicFrame));
            wppara.Define1 = xe.GetAttribute(XmlScoringResource.Define1);
            wppara.Define2 = xe.GetAttribute(XmlScoringResource.Define2);
            wppara.Define3 = xe.GetAttribute(XmlScoringResource.Define3);
            wppara.OpvbKey = base.SetStdAnswer(xe);
            return wppara;
        }

        #endregion
    }
}
