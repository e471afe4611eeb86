/*
 * Builds the Word paragraph-find parameter object from one XML scoring element. The factory picks
 * the concrete type by ParseType. Paragraph, count and section numbers overwrite the object's
 * values only when they are nonzero. The find text, the standard answer and three free-form Define
 * strings are copied as given.
 */
using System;
using System.Xml;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word;
using TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon;


namespace TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Word
{
    public class ParseScoringOfParaFind : ParseScoringRuleBase 
    {
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            AbstractWordParseParamOfParaFind kpOfParaFind = ParseTypeFactory.GetParserOfParaFindByType(this.ParseType);
            int iPara = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.Para));
            // A missing attribute or a value of "0" leaves Para at whatever the factory-made
            // object already holds, while Para="3" sets it to 3.
            if(iPara != 0)
            {
                kpOfParaFind.Para = iPara;
            }
            kpOfParaFind.Find = xe.GetAttribute(XmlScoringResource.Find);            
            // Count follows the same rule as Para: zero or absent keeps the existing value.
            int iCount = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.Count));
            if (iCount != 0)
            {
                kpOfParaFind.Count = iCount;
            }
            // The SectionsNum attribute is read the same way, so a zero section number cannot be
            // set from XML.
            int iSectionNum = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.SectionsNum));
            if (iSectionNum != 0)
            {
                kpOfParaFind.SectionsNum = iSectionNum;
            }
            kpOfParaFind.OpvbKey = this.SetStdAnswer(xe);
            // The Define strings are stored raw; each is an empty string when its attribute is
            // absent.
            kpOfParaFind.Define1 = xe.GetAttribute(XmlScoringResource.Define1);
            kpOfParaFind.Define2 = xe.GetAttribute(XmlScoringResource.Define2);
            kpOfParaFind.Define3 = xe.GetAttribute(XmlScoringResource.Define3);
            return kpOfParaFind;
        }  
    }

}
