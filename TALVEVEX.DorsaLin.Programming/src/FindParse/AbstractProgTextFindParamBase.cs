/*
 * Base parameters for taking a candidate's program answer. GetKsAnswer takes the answer file path
 * and reads its text. It passes that text with BeginFlag, EndFlag and SeqOfFind to
 * ProgPublicParser.AnalyticalPrograming. The returned snippet goes through the subclass's
 * FormatKsAnswerBySubject and is wrapped as a KsAnswerOfString. Most other properties are settings
 * carried for the scoring rule and are not read here.
 */
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.Programming.CommonParse;

namespace TALVEVEX.DorsaLin.Programming.FindParse
{
    /// <summary>
    /// 功能说明：编程题抽取的参数
    /// </summary>
    public abstract class AbstractProgTextFindParamBase : IFindParseParam
    {
        /// <summary>
        /// 开始标记符
        /// </summary>
        public string BeginFlag { get; set; }

        /// <summary>
        /// 参数分割符
        /// </summary>
        public string ParaFlag { get; set; }

        /// <summary>
        /// 参数行
        /// </summary>
        public int ParaRow { get; set; }

        /// <summary>
        /// 第几个标记符
        /// </summary>
        public int FlagSeq { get; set; }

        /// <summary>
        /// 结束标记符
        /// </summary>
        public string EndFlag { get; set; }

        /// <summary>
        /// 搜索序号
        /// </summary>
        public int SeqOfFind { get; set; }

        /// <summary>
        /// 对象名称
        /// </summary>
        public string SubjectName { get; set; }

        /// <summary>
        /// 控件名称
        /// </summary>
        public string CtrlName { get; set; }

        /// <summary>
        /// 属性名称
        /// </summary>
        public string PropKey { get; set; }

        /// <summary>
        /// 属性名称
        /// </summary>
        public string AttrName { get; set; }

        /// <summary>
        /// 查找文本
        /// </summary>
        public string FindText { get; set; }

        /// <summary>
        /// 标签
        /// </summary>
        public string Tag { get; set; }

        /// <summary>
        /// 父类控件
        /// </summary>
        public string ParentCtl { get; set; }

        /// <summary>
        /// 标准答案文件，提供数据文件绝对路径，在模式中定义静态SysStdAnswerFilePath，运行时动态处理
        /// </summary>
        public string SysStdFile { get; set; }

        /// <summary>
        /// 匹配类型，给字段MatchType赋值
        /// </summary>
        public string MatchType { get; set; }

        /// <summary>
        /// 格式化考生答案
        /// </summary>
        /// <param name="ksAnswerText"></param>
        /// <returns></returns>
        public abstract string FormatKsAnswerBySubject(string ksAnswerText);

        /// <summary>
        /// 获取考生作答值
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public virtual IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            // Only a string path is accepted. Any other object, and null, is logged and yields
            // null rather than an exception, so callers must handle a null answer.
            if (obj == null || obj as string == null)
            {
                log.Fatal("传入的考生作答为空。程序返回");
                return null;
            }

            string ksAnswerFile = obj.ToString();
            string ksAnswerText = "";
            try
            {
                // A read failure of type IllegalMarkParamException is re-thrown under this
                // parameter class's context name with the original message. Other exception types
                // pass through unchanged.
                ksAnswerText = ReadFileUtils.ReadFileContent(ksAnswerFile);
            }
            catch (IllegalMarkParamException ex)
            {
                throw new IllegalMarkParamException("ProgTextScoringFindParam", ex.Msg);
            }

            ProgPublicParser ppp = new ProgPublicParser();
            string ksAnswer = ppp.AnalyticalPrograming(ksAnswerText, BeginFlag, EndFlag, SeqOfFind);

            // Each subject's override decides how the raw snippet is normalised before comparison.
            return new KsAnswerOfString() { KsAnswerTxt = FormatKsAnswerBySubject(ksAnswer) };
        }

        /// <summary>
        /// 将参数拼接成字符串
        /// </summary>
        /// <returns></returns>
        public string GetFindParseParamToString()
        {
            // Only the three extraction settings appear, with SeqOfFind as a decimal number.
            return "开始标记符:'" + BeginFlag + "';结束标记符:'" + EndFlag + "';查找序号:" + SeqOfFind.ToString();
        }

        /// <summary>
        /// The field initializer runs before any constructor body, so GetKsAnswer always has a
        /// logger.
        /// </summary>
        private ILogger log = LoggerClient.GetLogger("AbstractProgTextFindParamBase");
    }
}
