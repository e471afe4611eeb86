/*
 * Answers a control question on an Access database. The target must be a path string to an
 * existing file, and PropKey picks an AccessControlEnum case. For VBSourceCode, the VB source text
 * between BeginFlag and EndFlag is read through AccessParserUtils into a string answer.
 */
using System;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.CommonUtils;
using System.IO;
using System.Data.OleDb;
using TALVEVEX.DorsaLin.Access.FindParse.DBPropKey;

namespace TALVEVEX.DorsaLin.Access.FindParse.ParseParam
{
    /// <summary>
    /// 控件
    /// </summary>
    public class AccessParseParamOfControl : AccessParseParamOfBase
    {
        private ILogger log = LoggerClient.GetLogger("AccessParseParamOfControl");

        public string BeginFlag { get; set; }

        public string EndFlag { get; set; }


        public override DorsaLinRule.KsAnswer.IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            // A null or non-string target returns null rather than an answer carrying ErrInfo.
            if (obj == null || (obj as string) == null)
            {
                log.Fatal("目标文件为空，程序返回。");
                return null;
            }

            KsAnswerOfString ksAnswer = new KsAnswerOfString();

            string dbFilePath = obj.ToString();
            if (!File.Exists(dbFilePath))
            {
                ksAnswer.ErrInfo = "文件不存在!";
                return ksAnswer;
            }

            AccessControlEnum newQuestType = AccessControlEnum.NotSupport;
            try
            {
                // Matching ignores case; a null or unknown key throws and is mapped to NotSupport.
                newQuestType = (AccessControlEnum)Enum.Parse(typeof(AccessControlEnum), this.PropKey, true);
            }
            catch (Exception ex)
            {
                newQuestType = AccessControlEnum.NotSupport;

            }

            if (newQuestType == AccessControlEnum.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！";
                return ksAnswer;
            }

            AccessParserUtils accessParserUtils = new AccessParserUtils(dbFilePath);

            // Any other supported case falls through and returns the answer with neither text nor
            // error.
            if (newQuestType == AccessControlEnum.VBSourceCode)
            {
                try
                {
                    ksAnswer.KsAnswerTxt = accessParserUtils.GetVBSourceCode(this.BeginFlag, this.EndFlag);
                }
                catch (Exception ex)
                {
                    // A read failure is reported through ErrInfo instead of being thrown.
                    ksAnswer.ErrInfo = ex.Message;
                    
                }
                
            }

            return ksAnswer;
        }

        public override string GetFindParseParamToString()
        {
            // Quotes the key and both flags in single quotes.
            return "属性键:'" + PropKey + "';开始标记:'" + BeginFlag + "';结束标记:'" + EndFlag + "'";
        }
    }
}
