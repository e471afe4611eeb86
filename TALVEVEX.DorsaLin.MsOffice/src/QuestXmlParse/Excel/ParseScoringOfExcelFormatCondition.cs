/*
 * Builds the parameter object for an Excel conditional-format scoring rule from one XML element.
 * The factory picks the concrete class by ParseType, and then each attribute is copied or
 * converted onto it.
 */
using System;
using TALVEVEX.DorsaLin.DorsaLinRule;
using System.Xml;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel;
using TALVEVEX.DorsaLin.CommonUtils;

namespace TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Excel
{
    public class ParseScoringOfExcelFormatCondition : ParseScoringRuleBase
    {
        protected override IFindParseParam ParseFindParam(System.Xml.XmlElement xe)
        {
            AbstractExcelParseParamOfFormatCondition outPut = ExcelParseTypeFactory.GetParserOfExcelFormatConditionByType(ParseType);
            outPut.SheetName = xe.GetAttribute(XmlScoringResource.SheetName);
            // A missing or empty alias becomes 1; any other value goes through
            // ScoringConst.SetFindParam.
            outPut.SheetNameAlias = String.IsNullOrEmpty(xe.GetAttribute(XmlScoringResource.SheetNameAlias)) ? 1 : ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.SheetNameAlias));
            outPut.Row = xe.GetAttribute(XmlScoringResource.Row);
            outPut.Range = xe.GetAttribute(XmlScoringResource.Range);
            // GetAttribute returns an empty string for a missing attribute, and Convert.ToInt32
            // throws FormatException on it, so this attribute must be present.
            outPut.Find_FormatConditionsIndex = Convert.ToInt32(xe.GetAttribute(XmlScoringResource.Find_FormatConditionsIndex));
            // An empty border type becomes "0", which Enum.Parse accepts as the numeric value 0;
            // named values must match case exactly.
            outPut.BorderType = (BorderEnu)Enum.Parse(typeof(BorderEnu), xe.GetAttribute(XmlScoringResource.BorderType) == "" ? "0" : xe.GetAttribute(XmlScoringResource.BorderType));
            outPut.OpvbKey = SetStdAnswer(xe);
            return outPut;
        }
    }
}
