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
    }
}
