/*
 * Builds the Excel page-setup parameter object from one XML scoring element. A factory chooses the
 * concrete type by ParseType, then the sheet selection and Define1 are filled in with defaults for
 * missing attributes, and the standard answer is attached last.
 */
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
    class ParseScoringOfExcelPageSetup:ParseScoringRuleBase
    {
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            AbstracExcelParamOfPageSetup kpOfExcelPageSetup = 
                ExcelParseTypeFactory.GetParserOfPageSetup(this.ParseType);
            kpOfExcelPageSetup.SheetName = xe.GetAttribute(XmlScoringResource.SheetName);
            // An absent or empty SheetNameAlias becomes 1, matching the other Excel loaders.
            kpOfExcelPageSetup.SheetNameAlias =  
                string.IsNullOrEmpty(xe.GetAttribute(XmlScoringResource.SheetNameAlias))? 1 :
                    ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.SheetNameAlias));
            // Define1 is kept as text, but a present value is first converted to an int and back,
            // so it always holds a number's string form, with "0" when absent.
            kpOfExcelPageSetup.Define1 = 
                string.IsNullOrEmpty(xe.GetAttribute(XmlScoringResource.Define1))? "0":
                    ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.Define1)).ToString();
            kpOfExcelPageSetup.OpvbKey = this.SetStdAnswer(xe);
            return kpOfExcelPageSetup;
        }       
    }
}
