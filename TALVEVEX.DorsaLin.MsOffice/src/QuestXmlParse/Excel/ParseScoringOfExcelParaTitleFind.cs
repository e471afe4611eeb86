/*
 * Builds the Excel parameter object for a title/paragraph find from one XML scoring element. The
 * factory picks the concrete type by ParseType, then the sheet selection, cell area, search text,
 * occurrence number and expected result are copied from attributes. The standard answer is
 * attached last.
 */
using System;
using System.Xml;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam;
using TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon;


namespace TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Excel
{
    public class ParseScoringOfExcelParaTitleFind : ParseScoringRuleBase
    {
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            AbstracExcelParamOfParaTitleFind kpOfExcelPageSetup = ExcelParseTypeFactory.GetParserOfExcelParaTitleFind(this.ParseType);
            kpOfExcelPageSetup.SheetName = xe.GetAttribute(XmlScoringResource.SheetName);
            kpOfExcelPageSetup.SheetNameAlias =
                string.IsNullOrEmpty(xe.GetAttribute(XmlScoringResource.SheetNameAlias)) ? 1 :
                    ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.SheetNameAlias));
            // Row and Range are stored as raw strings, and become empty strings when the
            // attributes are absent, since GetAttribute returns "" for a missing attribute.
            kpOfExcelPageSetup.Row = xe.GetAttribute(XmlScoringResource.Row);
            kpOfExcelPageSetup.Range = xe.GetAttribute(XmlScoringResource.Range);
            kpOfExcelPageSetup.Find = xe.GetAttribute(XmlScoringResource.Find);
            // A missing FindNum becomes 0, while non-numeric text throws from Convert.ToInt32.
            kpOfExcelPageSetup.FindNum = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.FindNum));
            // FindResult is passed through unchanged; no conversion or default applies to it.
            kpOfExcelPageSetup.FindResult = xe.GetAttribute(XmlScoringResource.FindResult);
            kpOfExcelPageSetup.OpvbKey = this.SetStdAnswer(xe);
            return kpOfExcelPageSetup;
        }
    }
}
