/*
 * Checks that the scored object is a Word _Document, parses OpvbKey.PropKey case-insensitively
 * into WordTableSelectRowColEnum and returns a KsAnswerOfString. A key that cannot be parsed
 * yields the NotSupport error, and any recognised key returns the answer with nothing filled in.
 */
using System;
using Microsoft.Office.Interop.Word;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Word.Com
{
    public class WordParseParamOfTableSelectRowColCom: AbstractWordParseParamOfTableSelectRowCol
    {
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            Microsoft.Office.Interop.Word._Document doc = obj as Microsoft.Office.Interop.Word._Document;
            // A wrong or null argument throws instead of producing an error answer.
            if (null == doc) throw new IllegalMarkParamException("WordParseParamOfTableSelectRowColCom", "不是要求的MSWord._Document类型");

            var propKey = WordTableSelectRowColEnum.NotSupport;
            try
            {
                propKey = (WordTableSelectRowColEnum)Enum.Parse(typeof(WordTableSelectRowColEnum),
                    OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                // Any failure of Enum.Parse, such as an unknown name or a null key, is mapped to
                // NotSupport.
                propKey = WordTableSelectRowColEnum.NotSupport;
            }

            KsAnswerOfString res = new KsAnswerOfString();

            if (propKey == WordTableSelectRowColEnum.NotSupport)
            {
                res.ErrInfo = "不支持的属性类型！";
                return res;
            }
            return res;
        }
    }
}
