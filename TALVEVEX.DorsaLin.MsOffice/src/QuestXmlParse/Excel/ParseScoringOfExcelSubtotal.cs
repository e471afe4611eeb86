/*
 * Builds the find parameters for an Excel subtotal scoring rule from one XML element: a factory
 * picks the parser object for the rule's ParseType, then the sheet name, sheet position and
 * standard answer are copied onto it.
 */
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam;
using TALVEVEX.DorsaLin.CommonUtils;
using System.Xml;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel;
using TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon;

namespace TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Excel
{
    class ParseScoringOfExcelSubtotal :ParseScoringRuleBase
    {
        protected override TALVEVEX.DorsaLin.DorsaLinRule.IFindParseParam ParseFindParam(XmlElement xe)
        {
            AbstracExcelParamOfSubtotal excelParseParamObj = ExcelParseTypeFactory.GetParserOfSubtotalByType(base.ParseType);
            excelParseParamObj.SheetName = xe.GetAttribute(XmlScoringResource.SheetName);
            // A missing or empty SheetNameAlias attribute defaults to 1; otherwise the text goes
            // through ScoringConst.SetFindParam.
            excelParseParamObj.SheetNameAlias = string.IsNullOrEmpty(xe.GetAttribute(XmlScoringResource.SheetNameAlias)) ? 1 : ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.SheetNameAlias));
            excelParseParamObj.OpvbKey = base.SetStdAnswer(xe);
            return excelParseParamObj;
        }
    }
}
