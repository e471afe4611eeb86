/*
 * For a text question on an Access database, LinesEqual reads a named text file from the
 * database's folder and returns its lines as a list answer. A missing target file, a missing text
 * file or an unsupported key yields a string answer with ErrInfo, and a non-string target yields
 * null.
 */
using System;
using System.Collections.Generic;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.CommonUtils;
using System.IO;
using System.Data.OleDb;
using TALVEVEX.DorsaLin.Access.FindParse.DBPropKey;

namespace TALVEVEX.DorsaLin.Access.FindParse.ParseParam
{
    public class AccessParseParamOfText : AccessParseParamOfBase
    {
        private ILogger log = LoggerClient.GetLogger("AccessParseParamOfText");

        /// <summary>
        /// Text的文本文件名
        /// </summary>
        public string TextFileName { get; set; }

        public override DorsaLinRule.KsAnswer.IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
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

            AccessTextEnum newQuestType = AccessTextEnum.NotSupport;
            try
            {
                // Ignores case; a null or unknown key falls back to NotSupport.
                newQuestType = (AccessTextEnum)Enum.Parse(typeof(AccessTextEnum), this.PropKey, true);
            }
            catch (Exception ex)
            {
                newQuestType = AccessTextEnum.NotSupport;

            }

            if (newQuestType == AccessTextEnum.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！";
                return ksAnswer;
            }

            if (newQuestType == AccessTextEnum.LinesEqual)
            {
                string path = Path.GetDirectoryName(dbFilePath);
                string file = Path.Combine(path, TextFileName);

                if (!File.Exists(file))
                {
                    ksAnswer.ErrInfo = "文件不存在!";
                    return ksAnswer;
                }

                // Lines are read by ReadFileUtils, which decides how the text is split.
                List<string> txtLines = ReadFileUtils.ReadFileStringList(file);

                // Returns a different answer type, so the string answer built above is discarded
                // on this path.
                return new KsAnswerOfStringList { LstResult = txtLines };


            }

            // Other supported cases return the empty string answer.
            return ksAnswer;
        }

        public override string GetFindParseParamToString()
        {
            return "属性键:'" + PropKey + "';文本文件:'" + TextFileName + "'";
        }
    }
}
