/*
 * Turns the attributes of one mark-rule element into a ProgOutputScoringFindParam for output
 * comparison rules, through the ParseFindParam hook of ParseScoringRuleOfProgram.
 */
using System.Xml;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.Programming.CommonParse;
using TALVEVEX.DorsaLin.Programming.FindParse;

namespace TALVEVEX.DorsaLin.Programming.XmlParseOfProg
{
    public class ParseScoringOfOutput : ParseScoringRuleOfProgram
    {

        #region IParseScoringRuleXml 成员

        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            ProgOutputScoringFindParam pf = new ProgOutputScoringFindParam();
            // XmlElement.GetAttribute returns an empty string for a missing attribute, so absent
            // settings arrive as "" rather than null.
            pf.SysStdFile = xe.GetAttribute(XmlScoringResource.SysStdFile);
            pf.CompareType = ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.CompareType));
            pf.CompareValueType = ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.CompareValueType));
            return pf;
        }

        #endregion

    }
}
