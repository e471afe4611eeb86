/*
 * Answers a SmartArt question about a Word document opened through COM. GetKsAnswer turns
 * OpvbKey.PropKey into a WordSmartArtEnum value and, for the eleven listed kinds, hands it to
 * GetSmartArtPropVal, which returns the property text together with an error message.
 */
using System;

using TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.CommonUtils;
using MSWord = Microsoft.Office.Interop.Word;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Word.Com
{
    /// <summary>
    /// 针对Word文件的SmartArt类。
    /// 输入参数：SQuestStdVal的KsProperty值。可以是 1、IsExistsSmartArt。2、SmartArtLayout。3、SmartArtNodeText。
    /// 4、SmartArtQuickStyle。5、SmartArtColor。6、SmartArtNodeCount。7、SmartArtSubNodeCount。8、SmartArtSubNodeFontSize。9、SmartArtNodeFindSubTextColor。
    /// 10、SmartArtSubNodeFontName。11、SmartArtNodeFontName。
    /// </summary>
    public partial class WordParseParamOfSmartArtCom : AbstractWordParseParamOfSmartArt
    {
        /// <summary>
        /// Throws if obj is not a Word Document; otherwise returns a KsAnswerOfString whose ErrInfo
        /// or KsAnswerTxt carries the outcome.
        /// </summary>
        public override TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer.IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            //obj 对Document进行判断
            MSWord.Document doc = obj as MSWord.Document;
            if (doc == null)
            {
                throw new IllegalMarkParamException("WordParseParamOfSmartArtCom", "不是要求的MSWord.Document类型");
            }
            WordSmartArtEnum eType = WordSmartArtEnum.NotSupport;
            #region 判断参数类型
            try
            {
                // The parse ignores case; an unknown key throws, is caught, and leaves NotSupport,
                // so the caller gets an error text rather than an exception.
                eType = (WordSmartArtEnum)Enum.Parse(typeof(WordSmartArtEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                eType = WordSmartArtEnum.NotSupport;
            }
            KsAnswerOfString kp = new KsAnswerOfString();//返回值对象。
            if (eType == WordSmartArtEnum.NotSupport)//判断类型缺失
            {
                kp.ErrInfo = "不支持的属性类型！";
                return kp;
            }
            #endregion


            string findErr = string.Empty;
            // Only these eleven kinds are passed on; any other enum value skips the lookup and
            // returns kp with neither field set.
            if (eType == WordSmartArtEnum.IsExistsSmartArt ||//判断是否存在smartArt
                eType == WordSmartArtEnum.SmartArtLayout||//smartArt类型
                eType == WordSmartArtEnum.SmartArtNodeText|| //节点内容                
                eType == WordSmartArtEnum.SmartArtQuickStyle|| //智能图形样式
                eType == WordSmartArtEnum.SmartArtColor||//是否符合智能图形颜色
                eType == WordSmartArtEnum.SmartArtNodeCount|| //计算智能图形中节点数
                eType == WordSmartArtEnum.SmartArtSubNodeCount|| //计算智能图形中子节点数
                eType == WordSmartArtEnum.SmartArtSubNodeFontSize|| //智能图形某节点的子节点是否符合要求。
                eType == WordSmartArtEnum.SmartArtNodeFindSubTextColor|| //查找节点的子节点是否符合要求。
                eType == WordSmartArtEnum.SmartArtSubNodeFontName|| //查找子节点字体名
                eType == WordSmartArtEnum.SmartArtNodeFontName)//查找节点字体名
            {
                string retVal = GetSmartArtPropVal(doc, eType, out findErr);
                // A non-empty findErr takes precedence: the retrieved value is then discarded and
                // only the error is reported; an empty retVal with no error is still returned as
                // the answer.
                if (!string.IsNullOrEmpty(findErr))
                {
                    kp.ErrInfo = findErr;
                }
                else
                {
                    kp.KsAnswerTxt = retVal;
                }
            }
            return kp;
        }
    }
}
