/*
 * Builds the parameter object for a Word table row/column scoring rule from one XML element, with
 * the class chosen by ParseType through ParseTypeFactory. Numeric attributes go through
 * OfficeParseUtils.SetFindParam, and text attributes are copied as they are.
 */
using System;
using System.Linq;
using TALVEVEX.DorsaLin.DorsaLinRule;
using System.Xml;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam;
using TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word;


namespace TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Word
{
    public class ParseScoringOfTableTestRowCol : ParseScoringRuleBase
    {
        protected override IFindParseParam ParseFindParam(System.Xml.XmlElement xe)
        {
            AbstractWordParseParamOfTableTestRowCol outPut = ParseTypeFactory.GetParserOfTableTestRowColByType( ParseType);
            outPut.Row = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.Row));
            outPut.Col = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.Col));
            outPut.ColsToBeCompared = xe.GetAttribute(XmlScoringResource.ColsToBeCompared);
            // TableNo is clamped to at least 1: a converted value of 0 or -2 becomes 1, while 3
            // stays 3. SetFindParam is called a second time for values that pass the check.
            outPut.TableNo =  OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.TableNo))<1?1: OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.TableNo));
            outPut.CellsType = xe.GetAttribute(XmlScoringResource.CellsType);
            outPut.LinkedExcelName = xe.GetAttribute(XmlScoringResource.LinkedExcelName);
            outPut.OpvbKey = SetStdAnswer(xe);
            outPut.Find = xe.GetAttribute(XmlScoringResource.Find);
            // Unlike TableNo, Row, Col and Count keep whatever SetFindParam returns, with no lower
            // bound.
            outPut.Count = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.Count));
            return outPut;
        }
    }
}
