/*
 * Parses the find parameters of report rules into a VfpParseParamOfReport, copying the shared
 * descriptor and define attributes plus the report file name.
 */
using System.Xml;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.VisualFoxPro.FindParse.ParseParam;

namespace TALVEVEX.DorsaLin.VisualFoxPro.XmlParseOfVfp.ParsingOfQuestType
{
    /// <summary>
    ///  报表分析类
    /// </summary>
    public class ParseScoringRuleOfVfpReport : ParseScoringRuleOfVfpBase
    {
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            // ReportFile is the only report-specific value. Missing attributes come back as empty
            // strings.
            var vParam = new VfpParseParamOfReport();
            vParam.PropKey = xe.GetAttribute(XmlScoringResource.PropKey);
            vParam.PropKeyDesc = xe.GetAttribute(XmlScoringResource.PropKeyDesc);
            vParam.PropKeyParam = xe.GetAttribute(XmlScoringResource.PropKeyParam);
            vParam.ReturnDataType = xe.GetAttribute(XmlScoringResource.ReturnDataType);
            vParam.ReportFile = xe.GetAttribute(XmlScoringResource.ReportFile);
            vParam.Define1 = xe.GetAttribute(XmlScoringResource.Define1);
            vParam.Define2 = xe.GetAttribute(XmlScoringResource.Define2);
            vParam.Define3 = xe.GetAttribute(XmlScoringResource.Define3);
            return vParam;
        }
    }
}
