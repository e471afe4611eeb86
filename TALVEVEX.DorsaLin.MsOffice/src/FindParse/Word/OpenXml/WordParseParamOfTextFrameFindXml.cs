/*
 * Answers a Word text-frame query against a main document part that the caller has already opened
 * through Open XML. The rule's property key picks the query kind. Only the preset text wrap kind
 * fills in answer text: it finds the text block that contains Find and reads that block's wrap
 * geometry.
 */
using System;
using System.Linq;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using PresetTextWrap = DocumentFormat.OpenXml.Drawing.PresetTextWrap;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Word.OpenXml
{
    public class WordParseParamOfTextFrameFindXml : AbstractWordParseParamOfTextFrameFind
    {
        public override DorsaLinRule.KsAnswer.IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ksAnswer=  new KsAnswerOfString();
            // The caller passes the main document part itself, not a file path; anything else is
            // rejected with an exception.
            MainDocumentPart mainDocumentPart = obj as MainDocumentPart;
            if (mainDocumentPart == null)
            {
                throw new IllegalMarkParamException("WordParseParamOfTextFrameFindXml", "不是要求的WordprocessingDocument(OpenXml)类型");
            }
            WordTextFrameFindEnum dicOfResultKey = WordTextFrameFindEnum.NotSupport;
            try
            {
                // Key names match ignoring case; a name outside the enum throws inside Enum.Parse
                // and is mapped to NotSupport, which returns an ErrInfo answer.
                dicOfResultKey = (WordTextFrameFindEnum)Enum.Parse(typeof(WordTextFrameFindEnum), this.OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                dicOfResultKey = WordTextFrameFindEnum.NotSupport;
            }
            if (dicOfResultKey == WordTextFrameFindEnum.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！";
                return ksAnswer;
            }
            Document document = mainDocumentPart.Document;
            var result = "";
            if (dicOfResultKey == WordTextFrameFindEnum.PresetTextWrap)
            {
                // Picks the first AlternateContent block in the body that has any Text element
                // containing Find. For example, Find "abc" matches a frame holding "xabcx". The
                // match is case-sensitive.
                var alt =
                    ((OpenXmlElement)mainDocumentPart.Document.Body).Descendants<AlternateContent>()
                                                   .FirstOrDefault(c=>c.Descendants<Text>().FirstOrDefault(t=>t.Text.Contains(this.Find))!=null);
                if (alt != null)
                {
                    // The preset geometry name of the first PresetTextWrap in that block becomes
                    // the answer; with no such element the answer stays an empty string.
                    var presetTextWrap = alt.Descendants<PresetTextWrap>().FirstOrDefault();
                    if (presetTextWrap != null)
                    {
                        result = presetTextWrap.Preset.InnerText;
                    }
                }
                // Other supported kinds return the answer without text.
                ksAnswer.KsAnswerTxt = result;
            }
            return ksAnswer;
        }
       
    }
}
