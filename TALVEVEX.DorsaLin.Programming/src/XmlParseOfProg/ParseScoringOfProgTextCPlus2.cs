/*
 * Reads a C++ text-extraction rule element into a ProgTextFindParamOfCPlus2: the begin and end
 * flags are copied as written, and the Seq attribute is converted by ScoringConst.SetFindParam
 * into SeqOfFind.
 */
using System.Xml;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.Programming.FindParse;

namespace TALVEVEX.DorsaLin.Programming.XmlParseOfProg
{
    public class ParseScoringOfProgTextCPlus2 : ParseScoringRuleOfProgram
    {
        #region IParseScoringRuleXml 成员

        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            ProgTextFindParamOfCPlus2 pt = new ProgTextFindParamOfCPlus2();
            pt.BeginFlag = xe.GetAttribute(XmlScoringResource.BeginFlag);
            pt.EndFlag = xe.GetAttribute(XmlScoringResource.EndFlag);
            pt.SeqOfFind = ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.Seq));
            return pt;
        }

        #endregion
    }
}
