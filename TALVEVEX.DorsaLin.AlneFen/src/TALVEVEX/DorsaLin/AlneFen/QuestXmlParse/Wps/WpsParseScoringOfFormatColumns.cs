/*
 * Builds the find parameters for a column-layout question from one XML element. It fills the
 * paragraph number, search text, count and optional unit, then OpvbKey.
 */
using System;
using System.Linq;
using System.Xml;

using TALVEVEX.DorsaLin.DorsaLinRule;

namespace TALVEVEX.DorsaLin.AlneFen.QuestXmlParse.Wps
{
    public class WpsParseScoringOfFormatColumns : ParseScoringRuleBase
    {
        protected override IFindParseParam ParseFindParam(System.Xml.XmlElement xe)
        {
            FindParse.Wps.Com.WpsParseParamOfFormatColumnsCom findParam = new FindParse.Wps.Com.WpsParseParamOfFormatColumnsCom();
            findParam.Para = CommonUtils.ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.Para));
            findParam.Find = xe.GetAttribute(XmlScoringResource.Find);
            // The Count attribute is stored in FndCount.
            findParam.FndCount = CommonUtils.ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.Count));
            // A blank or missing unit attribute leaves the constructor's default unit in place.
            if (!String.IsNullOrWhiteSpace(xe.GetAttribute(XmlScoringResource.ConversionUnit)))
            {
                findParam.ConversionUnit = xe.GetAttribute(XmlScoringResource.ConversionUnit);
            }
            findParam.OpvbKey = base.SetStdAnswer(xe);

            return findParam;
        }
    }
}
