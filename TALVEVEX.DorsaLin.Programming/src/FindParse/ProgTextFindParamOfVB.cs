/*
 * Extracts a scoring value from a candidate's VB source file. The whole file is read and DEL
 * characters are removed. PropKey then selects which ProgPublicParser check runs on the text:
 * control existence, control count, a control attribute, nesting, parent control, text search or
 * comparison with a standard file. Any other key falls back to the general VB fragment extraction,
 * and the parser's string result becomes the answer text.
 */
using System;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.Programming.CommonParse;

namespace TALVEVEX.DorsaLin.Programming.FindParse
{
    public class ProgTextFindParamOfVB : AbstractProgTextFindParamBase
    {
        ILogger log = LoggerClient.GetLogger("ProgTextFindParamOfVB");

        #region IFindParam 成员

        /// <summary>
        /// 获取考生作答的表达式
        /// </summary>
        /// <param name="obj">考生作答 based on target file</param>
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            // Only a string file path is accepted; any other object is logged and null is
            // returned.
            if (obj == null || !(obj is string))
            {
                log.Fatal("传入的考生作答为空。程序返回");
                return null;
            }

            string targetFile = obj.ToString();
            string formattedSrc = "";
            try
            {
                formattedSrc = ReadFileUtils.ReadFileContent(targetFile);
            }
            catch (IllegalMarkParamException imp)
            {
                // This exception type is rethrown under the find parameter's name with the
                // original message; other exceptions pass through unchanged.
                throw new IllegalMarkParamException("ProgTextScoringFindParam", imp.Msg);
            }
            ProgPublicParser ppp = new ProgPublicParser();
            string strResult = "";//作答经过平台处理后的结果

            formattedSrc = formattedSrc.Replace(((char)127).ToString(), "");//对作答中的字符0x7F进行处理
            // PropKey is compared case-sensitively, so the keys in the rule must be written
            // exactly as below.
            if (this.PropKey == "IsExistsControl")
            {
                strResult = ppp.IsExistsControl(formattedSrc, this.CtrlName);
            }
            else if (this.PropKey == "CtlDefCount")
            {
                strResult = ppp.CtlDefCount(formattedSrc, this.CtrlName);
            }
            else if (this.PropKey == "GetCtlAttr")
            {
                strResult = ppp.GetCtlAttr(formattedSrc, this.CtrlName, " " + this.AttrName, this.Tag, this.ParentCtl);
            }
            else if (this.PropKey == "IsCtl1IncludeCtl2")
            {
                strResult = ppp.IsCtl1IncludeCtl2(formattedSrc, this.BeginFlag, this.EndFlag);
            }
            else if (this.PropKey == "GetParentCtl")
            {
                strResult = ppp.GetParentCtl(formattedSrc, this.EndFlag);
            }
            else if (this.PropKey == "FindText")
            {
                strResult = ppp.FindText(formattedSrc, this.FindText, this.SeqOfFind);
            }
            else if (this.PropKey == "FileCompare")
            {
                {
                    // The standard file is looked for in the answer file's folder; a path without a
                    // folder gives the bare SysStdFile.
                    string FileCompare_abs = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(obj.ToString()), this.SysStdFile);
                    string srcStrOfStd;
                    // Any exception while reading the standard file or comparing ends in an empty
                    // answer whose ErrInfo names the expected file path.
                    try
                    {
                        srcStrOfStd = ReadFileUtils.ReadFileContent(FileCompare_abs);
                        strResult = ppp.FileCompare(formattedSrc, srcStrOfStd, this.MatchType);
                    }
                    catch
                    {
                        return new KsAnswerOfString() { KsAnswerTxt = "", ErrInfo = FileCompare_abs + " 文件不存在" };
                    }
                }

            }
            else
            {
                strResult = ppp.VBAnalyticalPrograming(formattedSrc, this.BeginFlag, this.ParaFlag, this.FlagSeq, this.ParaRow, this.EndFlag, this.SeqOfFind);
            }

            return new KsAnswerOfString() { KsAnswerTxt = FormatKsAnswerBySubject(strResult) };
        }

        #endregion

        public override string FormatKsAnswerBySubject(string ksAnswerText)
        {
            return ksAnswerText;
        }
    }
}
