/*
 * Builds the Word picture-format parameter object from one XML scoring element. The factory picks
 * the concrete type by ParseType, then the paragraph, table row and column, and picture name are
 * copied in, followed by the standard answer.
 */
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
    public class ParseScoringOfFormatPicture : ParseScoringRuleBase
    {
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            AbstractWordParseParamOfFormatPicture kpOfWord = ParseTypeFactory.GetParserOfFormatPictureByType(this.ParseType);

            // Para, Row and Col become 0 when their attributes are missing, and non-numeric text
            // throws.
            kpOfWord.Para = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.Para));
            kpOfWord.Row = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.Row));
            kpOfWord.Col = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.Col));
            // The PictureName attribute feeds the Pic_Name property, and becomes an empty string
            // when absent.
            kpOfWord.Pic_Name = xe.GetAttribute(XmlScoringResource.PictureName);
            kpOfWord.OpvbKey = this.SetStdAnswer(xe);            
            return kpOfWord;
        }       
    }
}
