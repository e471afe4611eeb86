/*
 * Builds the find parameters for a spreadsheet border question from the attributes of one XML
 * element. Row and Range are kept as raw strings, and OpvbKey is filled in by the base class.
 */
using System;
using System.Xml;

using TALVEVEX.DorsaLin.DorsaLinRule;

namespace TALVEVEX.DorsaLin.AlneFen.QuestXmlParse.Et
{
    public class EtParseScoringOfBorder : ParseScoringRuleBase
    {
        protected override IFindParseParam ParseFindParam(System.Xml.XmlElement xe)
        {
            FindParse.Et.EtParseParamOfBorderCom findParam = new FindParse.Et.EtParseParamOfBorderCom();
            findParam.SheetName = xe.GetAttribute(XmlScoringResource.SheetName);
            // GetAttribute returns an empty string for a missing attribute, so the alias defaults
            // to 1 when the attribute is absent or empty.
            findParam.SheetNameAlias = String.IsNullOrEmpty(xe.GetAttribute(XmlScoringResource.SheetNameAlias))
                ? 1
                : CommonUtils.ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.SheetNameAlias));
            findParam.BorderIndex = CommonUtils.ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.BorderIndex));
            findParam.Row = xe.GetAttribute(XmlScoringResource.Row);
            findParam.Range = xe.GetAttribute(XmlScoringResource.Range);
            findParam.OpvbKey = base.SetStdAnswer(xe);

            return findParam;
        }
    }
}
