/*
 * Judges a candidate's program output file against a standard output file kept in the question's
 * resource directory, either line by line as text or by file length. The outcome is reported as
 * the string "true" or "false" in a KsAnswerOfString. CompareType chooses between text and length,
 * CompareValueType chooses how two text lines are matched, and SysStdFile names the standard file.
 * All three are read by GetKsAnswer, and GetFindParseParamToString turns the settings into a
 * description.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.Programming.CommonUtils;


namespace TALVEVEX.DorsaLin.Programming.FindParse
{
    /// <summary>
    /// 考生目录中的程序编译后的生成文件评分规则--程序输出评分规则
    /// </summary>
    public class ProgOutputScoringFindParam : IFindParseParam
    {
        #region ILogger 成员
        /// <summary>
        /// 获取或设置一个值，该值表示上下文关联的ILogger 对象。
        /// </summary>
        private Log.ILogger log = LoggerClient.GetLogger("ProgOutputScoringFindParam");
        #endregion
        #region 字段及属性访问器
        private string _sysStdFile;
        /// <summary>
        /// 取或设置标准作答输出文件
        /// </summary>
        public string SysStdFile
        {
            get { return _sysStdFile; }
            set { _sysStdFile = value; }
        }

        /// <summary>
        /// Only 0 (text) and 1 (length) are handled. For any other value, GetKsAnswer returns the
        /// answer without setting KsAnswerTxt.
        /// </summary>
        private int _compareType;
        /// <summary>
        /// 取或设置比较类型：0比较文本内容，1比较文件大小
        /// </summary>
        public int CompareType
        {
            get { return _compareType; }
            set { _compareType = value; }
        }

        /// <summary>
        /// Any value other than 0, 1 or 2 runs no check on a line, so every line passes.
        /// </summary>
        private int _compareValueType;
        /// <summary>
        /// 取或设置比较类型：
        /// 0，进行字符大小判断，两字符串相等，即进行'=='判断，返回正确
        /// 1，比较数字，两数字相等，即进行'=='判断，返回正确
        /// 2，比较字符串，两字符串忽略空格判断相等，即进行'=='判断，返回正确
        /// </summary>
        public int CompareValueType
        {
            get { return _compareValueType; }
            set { _compareValueType = value; }
        }
        #endregion

        #region KsAnswerInfo 成员

        /// <summary>
        /// 获取解析要评分文件名中的要评分参数
        /// </summary>
        /// <param name="obj">要评分的文件名</param>
        /// <param name="scoringResourcePath">试题评分资源所在目录</param>
        /// <returns></returns>
        public IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            // Anything other than a non-null string yields null instead of an answer object.
            if ((!(obj is String)) || obj == null)
            {
                return null;
            }
            string inputFile = (String)obj;
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            //以下依据比较类型进行解析
            if (!File.Exists(inputFile))
            {
                // A missing output file is reported as "false" and no comparison is made.
                log.Debug("要评分的文件'" + inputFile + "'不存在。");
                ksAnswer.KsAnswerTxt = "false";
                return ksAnswer;
            }
            //比较文本内容
            if (CompareType == ProgrammingScoreUtils.Compare_Type_Text)
            {
                // Both files are read as lists of lines. The standard file is looked up as
                // SysStdFile under scoringResourcePath, while the candidate file path is used as
                // given.
                List<string> lstStandard = ReadFileUtils.ReadFileStringList(Path.Combine(scoringResourcePath, SysStdFile));
                List<string> lstAnswer = ReadFileUtils.ReadFileStringList(inputFile);
                string txtAnswer = string.Join("\r\n", lstAnswer.ToArray());
                ksAnswer.KsAnswerDescription = "考生作答:'" + txtAnswer + "'";
                log.Debug(ksAnswer.KsAnswerDescription);
                // A null or empty standard list accepts any answer. Otherwise the answer must have
                // exactly as many lines; for example, 5 standard lines against 4 answer lines
                // gives "false" without any content being compared.
                if (lstStandard == null || lstStandard.Count == 0)
                {
                    ksAnswer.KsAnswerTxt = "true";
                    return ksAnswer;
                }
                if (lstAnswer == null || lstAnswer.Count == 0 || lstAnswer.Count != lstStandard.Count)
                {
                    ksAnswer.KsAnswerTxt = "false";
                    return ksAnswer;
                }
                int size = lstStandard.Count;
                bool isRight = true;
                string sLine = "";
                string eLine = "";
                //逐行比较文本
                for (int i = 0; i < size; i++)
                {
                    // Both lines are trimmed first, and a pair that is empty on both sides is
                    // skipped. An empty line against a non-empty one still goes on to the check.
                    sLine = lstAnswer[i].Trim();
                    eLine = lstStandard[i].Trim();
                    if (string.IsNullOrEmpty(sLine) && string.IsNullOrEmpty(eLine))
                    {
                        continue;
                    }
                    // Mode 0 compares exactly and with case, so "Sum=10" differs from "sum=10".
                    if (CompareValueType == ProgrammingScoreUtils.Compare_ValueType_Text)
                    {

                        if (!sLine.Equals(eLine))
                        {
                            isRight = false;
                        }
                    }
                    else if (CompareValueType == ProgrammingScoreUtils.Compare_ValueType_Numeric)
                    {
                        // Mode 1 leaves the decision to StringUtils.IsEqualOfNumberic.
                        if (!StringUtils.IsEqualOfNumberic(sLine, eLine))
                        {
                            isRight = false;
                        }
                    }
                    else if (CompareValueType == ProgrammingScoreUtils.Compare_ValueType_TextNoSpace)
                    {
                        // Mode 2 removes only space characters, so "3 4" matches "34" but a tab
                        // still counts.
                        string noBlankStrS = sLine.Replace(" ", "");
                        string noBlankStrE = eLine.Replace(" ", "");
                        if (!noBlankStrS.Equals(noBlankStrE))
                        {
                            isRight = false;
                        }
                    }
                    if (!isRight)
                    {
                        ksAnswer.ErrInfo = "第" + (i + 1).ToString() + "行和标准作答不符！";
                        break;
                    }
                }
                ksAnswer.KsAnswerTxt = isRight ? "true" : "false";
            }
            //比较文件大小
            else if (CompareType == ProgrammingScoreUtils.Compare_Type_FileSize)
            {
                // Length mode compares only the two lengths from ReadFileUtils.GetFileStreamLen
                // and never the content. Equal lengths give "true".
                long stdLen = ReadFileUtils.GetFileStreamLen(Path.Combine(scoringResourcePath, SysStdFile));
                long answerLen = ReadFileUtils.GetFileStreamLen(inputFile);
                ksAnswer.KsAnswerDescription = "考生作答文件长度为'" + answerLen + "';标准答案文件长度为'" + stdLen + "'";
                log.Debug(ksAnswer.KsAnswerDescription);
                if (stdLen == answerLen)
                {
                    ksAnswer.KsAnswerTxt = "true";
                }
                else
                {
                    ksAnswer.KsAnswerTxt = "false";
                }
            }
            return ksAnswer;
        }

        #endregion

        #region IFindParseParam 成员

        /// <summary>
        /// 获取当前实例的ToString命令串
        /// </summary>
        public string GetFindParseParamToString()
        {
            // A compare type other than 0 or 1 is described as an empty string.
            string compareDesc = GetCompareDescByType(CompareType);
            return "标准作答输出文件'" + SysStdFile + "' 比较类型为:'" + compareDesc + "'";
        }

        /// <summary>
        /// 获取比较描述，依据比较类型
        /// </summary>
        /// <param name="compType">比较类型</param>
        /// <returns></returns>
        private string GetCompareDescByType(int compType)
        {
            if (compType == ProgrammingScoreUtils.Compare_Type_Text)
            {
                return "比较文本内容";
            }
            else if (compType == ProgrammingScoreUtils.Compare_Type_FileSize)
            {
                return "比较文件大小";
            }
            return string.Empty;
        }

        #endregion
    }
}
