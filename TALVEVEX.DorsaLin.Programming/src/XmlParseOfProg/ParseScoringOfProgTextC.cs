/*
 * Reads a C text-extraction rule element into a ProgTextFindParamOfC: the begin and end flags are
 * copied as written, and Seq goes through ScoringConst.SetFindParam to become SeqOfFind.
 */
using System.Xml;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.Programming.FindParse;

namespace TALVEVEX.DorsaLin.Programming.XmlParseOfProg
{
    public class ParseScoringOfProgTextC : ParseScoringRuleOfProgram
    {
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            ProgTextFindParamOfC pt = new ProgTextFindParamOfC();
            pt.BeginFlag = xe.GetAttribute(XmlScoringResource.BeginFlag);
            pt.EndFlag = xe.GetAttribute(XmlScoringResource.EndFlag);
            pt.SeqOfFind = ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.Seq));
            return pt;
        }

    }
}
