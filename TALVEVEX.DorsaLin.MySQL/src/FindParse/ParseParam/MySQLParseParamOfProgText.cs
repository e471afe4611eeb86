/*
 * Reads the candidate's answer file named by SQLFileName and passes its text, with the begin and
 * end flags and a sequence number, to the shared program-text parser. Whatever the parser yields
 * is returned as the answer text. It implements IFindParseParam directly, so it has no PropKey and
 * uses no database connection.
 */
using System;
using System.IO;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.Programming.CommonParse;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.MySQL.MySQLCommon;

namespace TALVEVEX.DorsaLin.MySQL.FindParse.ParseParam
{
    public class MySQLParseParamOfProgText : IFindParseParam
    {
        private ILogger log = LoggerClient.GetLogger("AbstractProgTextFindParamBase");
        /// <summary>
        /// 本次查找的开始标记符
        /// </summary>
        public string BeginFlag { get; set; }
        /// <summary>
        /// 本次查找的结束标记符
        /// </summary>
        public string EndFlag { get; set; }
        /// <summary>
        /// 执行查找的次序号，第0次查找，第1此查找等．．．．
        /// </summary>
        public int SeqOfFind { get; set; }

        /// <summary>
        /// sql文件名。
        /// 当这里使用文件名（并非路径，只是文件名）是为了保持XML文件与路径的无关性,这样可保持相对应用程序路径的相对性，
        /// 而省去了对绝对路径的依赖
        /// </summary>
        public string SQLFileName { get; set; }

        /// <summary>
        /// 科目名称
        /// </summary>
        public string SubjectName { get; set; }

        #region IFindParseParam 成员

        public virtual IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            // A null or non-string argument returns null after logging, rather than an answer
            // carrying ErrInfo.
            if(obj == null || !(obj as string != null))
            {
                log.Fatal("传入的考生作答为空。程序返回");
                return null;
            }

            // Only the folder before the first '|' is used. A string without '|' still works,
            // because Split then returns the whole string as its only element.
            string[] strSplitArray = obj.ToString().Split(MySQLConst.FilePathAndConnStrSplitChar);
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            string questResourcePath = strSplitArray[0];
            string ksFilePath = Path.Combine(questResourcePath, this.SQLFileName);
            string sourceFileContent = string.Empty;
            // Only IllegalMarkParamException is caught, and it is rethrown tagged with this class
            // name; other read errors propagate to the caller.
            try
            {
                sourceFileContent = ReadFileUtils.ReadFileContent(ksFilePath);
            }
            catch (IllegalMarkParamException imex)
            {
                throw new IllegalMarkParamException("MySQLParseParamOfProgText", imex.Msg);
            }
              
            ProgPublicParser ppp = new ProgPublicParser();
            // The parser's result is not checked before it becomes KsAnswerTxt.
            string find = ppp.AnalyticalPrograming(sourceFileContent, BeginFlag, EndFlag, SeqOfFind);
            KsAnswerOfString welsavio12KsAnswer = new KsAnswerOfString();
            welsavio12KsAnswer.KsAnswerTxt = find;
            return welsavio12KsAnswer;    
        }

        public string GetFindParseParamToString()
        {
            // SQLFileName and SubjectName are not part of this summary.
            return "开始标记符:'" + BeginFlag + "';结束标记符:'" + EndFlag + "';查找序号:" + SeqOfFind;      
        }

        #endregion
    }
}
