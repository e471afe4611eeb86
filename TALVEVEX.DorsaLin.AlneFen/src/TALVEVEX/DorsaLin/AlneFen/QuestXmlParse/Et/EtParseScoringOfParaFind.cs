/*
 * Reads one XML rule element into an EtParseParamOfParaFindCom that names the sheet, text and
 * cells to look up. ParseFindParam overrides the base hook, copies most attributes as plain
 * strings and lets SetStdAnswer fill OpvbKey from the same element.
 */
using System.Xml;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.AlneFen.FindParse.Et;

namespace TALVEVEX.DorsaLin.AlneFen.QuestXmlParse.Et
{
    public class EtParseScoringOfParaFind : ParseScoringRuleBase
    {
        /// <summary>
        /// 重写解析单元格的规则
        /// </summary>

        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            EtParseParamOfParaFindCom paParaFind = new EtParseParamOfParaFindCom();
            //解析查找参数
            paParaFind.SheetName = xe.GetAttribute(XmlScoringResource.SheetName);
            // GetAttribute returns an empty string for a missing attribute, so a missing or empty
            // alias becomes 1; any other value goes through ScoringConst.SetFindParam.
            paParaFind.SheetNameAlias = string.IsNullOrEmpty( xe.GetAttribute(XmlScoringResource.SheetNameAlias))?1: ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.SheetNameAlias));
            // Find, Row and Range are stored exactly as written, and are empty strings when
            // absent.
            paParaFind.Find = xe.GetAttribute(XmlScoringResource.Find);
            paParaFind.Row = xe.GetAttribute(XmlScoringResource.Row);
            paParaFind.Range = xe.GetAttribute(XmlScoringResource.Range);
            paParaFind.OpvbKey = SetStdAnswer(xe);
            return paParaFind;
        }
    }
}
