/*
 * Answers every page-format lookup with a fixed failure instead of reading the Word document: any
 * object and scoring path passed to GetKsAnswer yield a string answer whose ErrInfo reports an
 * unsupported property type.
 */
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using Microsoft.Office.Interop.Word;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.CommonUtils;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Word.Com
{
    /// <summary>
    /// 用来查找Word中页面格式设置。
    /// </summary>
    public class WordParseParamOfPageFormatSetting:TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam.AbstractWordParseParamOfPageFromatSetting
    {
        /// <summary>
        /// 页面格式设置没有可查的属性（工厂中未注册此类型）。
        /// </summary>
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            // Neither argument is read; only ErrInfo is set here, so callers should check it
            // before using any value.
            return new KsAnswerOfString { ErrInfo = "不支持的属性类型！" };
        }
    }
}
