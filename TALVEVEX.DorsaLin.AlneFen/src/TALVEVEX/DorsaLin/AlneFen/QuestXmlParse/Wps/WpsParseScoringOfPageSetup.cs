/*
 * Holds two XML scoring-rule parsers for documents. One builds a page-setup parameter from the
 * section number, the Find text and the standard answer; the other builds a picture-format
 * parameter from the standard answer alone.
 */
using TALVEVEX.DorsaLin.DorsaLinRule;
using System.Xml;
using TALVEVEX.DorsaLin.AlneFen.FindParse.Wps.Com;
using TALVEVEX.DorsaLin.CommonUtils;

namespace TALVEVEX.DorsaLin.AlneFen.QuestXmlParse.Wps
{
    #region 页面设置

    public class WpsParseScoringOfPageSetup : ParseScoringRuleBase
    {
        protected override DorsaLinRule.IFindParseParam ParseFindParam(System.Xml.XmlElement xe)
        {
            WpsParseParamOfPageSetupCom WpsParseParamOfPageSetupCom = new WpsParseParamOfPageSetupCom();
            // SectionsNum goes through ScoringConst.SetFindParam, while Find stays the raw
            // attribute string, which is empty when the attribute is missing.
            WpsParseParamOfPageSetupCom.SectionsNum = ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.SectionsNum));
            WpsParseParamOfPageSetupCom.Find = xe.GetAttribute(XmlScoringResource.Find);
            WpsParseParamOfPageSetupCom.OpvbKey = this.SetStdAnswer(xe);
            return WpsParseParamOfPageSetupCom;
        }
    } 

    #endregion

    #region 图片功能

    public class WpsParseScoringOfFormatPicture : ParseScoringRuleBase
    {
        protected override DorsaLinRule.IFindParseParam ParseFindParam(System.Xml.XmlElement xe)
        {
            WpsParseParamOfFormatPictureCom WpsParseParamOfFormatPictureCom = new WpsParseParamOfFormatPictureCom();
            // No location attributes are read; the picture parameter keeps whatever defaults its
            // own constructor sets.
            WpsParseParamOfFormatPictureCom.OpvbKey = this.SetStdAnswer(xe);
            return WpsParseParamOfFormatPictureCom;
        }
    } 
    #endregion
}
