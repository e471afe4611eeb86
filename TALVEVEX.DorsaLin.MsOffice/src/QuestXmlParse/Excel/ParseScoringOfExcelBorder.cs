/*
 * Builds the Excel border parameter object from one XML scoring element. The factory picks the
 * concrete parser from ParseType, the sheet, row, range and border attributes are copied onto it,
 * and the standard answer is attached before it is returned.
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
    public class ParseScoringOfExcelBorder : ParseScoringRuleBase
    {
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            AbstractExcelParseParamOfBorder kpOfExcelBorder = ExcelParseTypeFactory.GetParserOfExcelBorderByType(this.ParseType);
            kpOfExcelBorder.SheetName = xe.GetAttribute(XmlScoringResource.SheetName);
            // A missing or empty SheetNameAlias attribute defaults to 1; a present value is
            // converted by ScoringConst.SetFindParam.
            kpOfExcelBorder.SheetNameAlias =
                string.IsNullOrEmpty(xe.GetAttribute(XmlScoringResource.SheetNameAlias)) ? 1 :
                    ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.SheetNameAlias));
            kpOfExcelBorder.Row = xe.GetAttribute(XmlScoringResource.Row);
            kpOfExcelBorder.Range = xe.GetAttribute(XmlScoringResource.Range);
            // Enum.Parse here is case-sensitive and throws on an empty or unknown name, so a
            // missing BorderType attribute makes the whole element fail to load.
            kpOfExcelBorder.BorderType = (BorderEnu)Enum.Parse(typeof(BorderEnu), xe.GetAttribute(XmlScoringResource.BorderType));
            // The standard answer comes from the base class, after every find parameter has been
            // set.
            kpOfExcelBorder.OpvbKey = this.SetStdAnswer(xe);
            return kpOfExcelBorder;
        }       
    }
}
