/*
 * Builds the find parameters for a table row and column question from one XML element. Row, column
 * and table number are converted through SetFindParam.
 */
using System.Xml;

using TALVEVEX.DorsaLin.DorsaLinRule;

namespace TALVEVEX.DorsaLin.AlneFen.QuestXmlParse.Wps
{
    public class WpsParseScoringOfTableSelectRowCol : ParseScoringRuleBase
    {
        protected override IFindParseParam ParseFindParam(System.Xml.XmlElement xe)
        {
            FindParse.Wps.Com.WpsParseParamOfTableSelectRowColCom findParam = new FindParse.Wps.Com.WpsParseParamOfTableSelectRowColCom(); ;
            findParam.Row = CommonUtils.ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.Row));
            findParam.Col = CommonUtils.ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.Col));
            findParam.TableNo = CommonUtils.ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.TableNo));
            // Find is kept as the raw attribute string, which is empty when the attribute is
            // missing.
            findParam.Find = xe.GetAttribute(XmlScoringResource.Find);
            findParam.OpvbKey = base.SetStdAnswer(xe);

            return findParam;
        }
    }
}
