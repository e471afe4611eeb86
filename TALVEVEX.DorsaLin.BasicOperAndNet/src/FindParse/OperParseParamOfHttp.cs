/*
 * Answers, as "true" or "false", whether a browsing history file in the candidate's folder records
 * the URL given in PropKeyParam.
 */
using System;
using System.IO;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;

namespace TALVEVEX.DorsaLin.BasicOperAndNet.FindParse
{
    /// <summary>
    /// 网页浏览题：考生文件夹下的浏览记录文件(FileName)里是否有PropKeyParam给出的网址
    /// </summary>
    public class OperParseParamOfHttp : OperAndNetParseParamOfBase
    {
        /// <summary>
        /// 浏览记录文件名，相对考生文件夹
        /// </summary>
        public string FileName { get; set; }

        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            var returnObj = new KsAnswerOfString();
            OperAndNetEnum propKeyEnum;
            // UrlIsVisited is the only key handled; any other parsed key, or one that does not
            // parse, gets the same error.
            if (!Enum.TryParse(PropKey, true, out propKeyEnum) || propKeyEnum != OperAndNetEnum.UrlIsVisited)
            {
                returnObj.ErrInfo = "不支持的属性类型！";
                return returnObj;
            }
            // obj is the candidate folder. A null obj becomes an empty string, which leaves
            // FileName as a path relative to the working directory.
            string historyFile = Path.Combine(Convert.ToString(obj), FileName);
            if (!File.Exists(historyFile))
            {
                returnObj.ErrInfo = "浏览记录文件不存在";
                return returnObj;
            }
            returnObj.KsAnswerTxt = IeUtils.IsURLVisited(historyFile, PropKeyParam) ? "true" : "false";
            return returnObj;
        }

        public override string GetFindParseParamToString()
        {
            return "属性键:'" + PropKey + "';网址:'" + PropKeyParam + "';文件名:'" + FileName + "'";
        }
    }
}
