/*
 * Builds the parameter object for an Excel table scoring rule from one XML element, with the
 * concrete class chosen by ParseType through the factory.
 */
using System;
using TALVEVEX.DorsaLin.DorsaLinRule;
using System.Xml;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel;
using TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon;
using TALVEVEX.DorsaLin.CommonUtils;

namespace TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Excel
{
    public class ParseScoringOfExcelTable : ParseScoringRuleBase
    {
        protected override IFindParseParam ParseFindParam(System.Xml.XmlElement xe)
        {
            AbstracExcelParamOfTable outPut = ExcelParseTypeFactory.GetParserOfTableByType(ParseType);
            outPut.SheetName = xe.GetAttribute(XmlScoringResource.SheetName);
            outPut.SheetNameAlias = String.IsNullOrEmpty(xe.GetAttribute(XmlScoringResource.SheetNameAlias)) ? 1 : ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.SheetNameAlias));
            // A missing table index becomes 0, while a missing sheet alias above becomes 1; a
            // non-numeric value makes Convert.ToInt32 throw.
            outPut.FndTableIndex = xe.GetAttribute(XmlScoringResource.FindTableIndex) == "" ? 0 : Convert.ToInt32(xe.GetAttribute(XmlScoringResource.FindTableIndex));
            outPut.OpvbKey = SetStdAnswer(xe);
            return outPut;
        }
    }
}
