/*
 * Extracts a fragment of a candidate's C source file and normalises it for comparison. GetKsAnswer
 * reads the file through TrimProgramComment, which rewrites every marker line into one form, then
 * passes the text with BeginFlag, EndFlag and SeqOfFind to ProgPublicParser.AnalyticalPrograming.
 * FormatKsAnswerBySubject then rewrites decimal literals in TrimContinueZero and collapses
 * all-zero tokens in IdentifierAllZero. ReplaceSpecialChar separately swaps stream and null
 * constants for same-length text, and GetLeftRight supplies the neighbouring characters both
 * routines use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.Programming.CommonParse;

namespace TALVEVEX.DorsaLin.Programming.FindParse
{
    public class ProgTextFindParamOfC : AbstractProgTextFindParamBase
    {
        private ILogger log = LoggerClient.GetLogger("ProgTextFindParamOfC");

        /// <summary>
        /// 获取考生作答的表达式
        /// </summary>
        /// <param name="obj">考生作答 based on target file</param>
        /// <param name="scoringResourcePath">评分资源根目录</param>
        /// <returns>考生作答</returns>
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            // The answer object must be the source file path as a string; anything else is logged
            // and null is returned.
            if (obj == null || !(obj is string))
            {
                log.Fatal("传入的考生作答为空。程序返回");
                return null;
            }
            string targetFile = obj.ToString();
            string formattedSrc = "";
            try
            {
                formattedSrc = TrimProgramComment(targetFile);
            }
            catch (IllegalMarkParamException imp)
            {
                // Only this exception type is rewrapped, keeping its message under the find
                // parameter's name; other read errors propagate.
                throw new IllegalMarkParamException("ProgTextScoringFindParam", imp.Msg);
            }
            ProgPublicParser ppp = new ProgPublicParser();
            string ksAnswerStr = ppp.AnalyticalPrograming(formattedSrc, BeginFlag, EndFlag, SeqOfFind);
            return new KsAnswerOfString() { KsAnswerTxt = FormatKsAnswerBySubject(ksAnswerStr) };
        }

        public override string FormatKsAnswerBySubject(string ksAnswerText)
        {
            // Decimals are shortened first and all-zero tokens collapsed after, e.g. "a[000]=0.50"
            // becomes "a[000]=0.5" and then "a[0]=0.5".
            string ksAnswerTextTrimmedZero = TrimContinueZero(ksAnswerText);
            return IdentifierAllZero(ksAnswerTextTrimmedZero);
        }

        private string TrimProgramComment(string targetFile)
        {
            List<string> lins = ReadFileUtils.ReadFileStringList(targetFile);

            for (int i = 0; i < lins.Count; i++)
            {
                string tr = lins.ElementAt(i);
                if (string.IsNullOrEmpty(tr)) { continue; }
                if (tr.ToLower().IndexOf("*****found*****") != -1)
                {
                    lins[i] = "/**********found**********/";
                }
          
            }
            return string.Join("\r\n",lins.ToArray());
        }

        #region 替换字符常量

        /// <summary>
        /// 替换字符常量
        /// </summary>
        public string ReplaceSpecialChar(String inputString)
        {
            if (String.IsNullOrEmpty(inputString))
            {
                return inputString;
            }

            String strResult = inputString.Replace("'\n'", "\"\n\"");

            // Both replacements are padded to the nine characters of the original, so the text
            // keeps its length; the bare endl is then handled by the loop below.
            strResult = strResult.Replace("std::endl", "endl     ");
            strResult = strResult.Replace("std::cout", "cout     ");

            bool pdn = true;
            int nPos;
            int nStart = 0;
            string findKey = "endl";
            string pref, suff;
            // Each endl standing as a whole word, with neither neighbour a letter or digit,
            // becomes a quoted \n of four characters, the same length as endl, so nStart = nPos +
            // 4 stays in step. "cout<<endl;" is rewritten, while "endless" is kept because the
            // next character is 'e'.
            while (pdn)
            {
                nPos = strResult.IndexOf(findKey, nStart);
                if (nPos != -1)
                {
                    this.GetLeftRight(strResult, findKey, nPos, out pref, out suff);
                    if (!StringUtils.IsAlpha(pref) && !StringUtils.IsNumberic(pref) && !StringUtils.IsAlpha(suff) && !StringUtils.IsNumberic(suff))
                    {
                        strResult = strResult.Substring(0, nPos) + "\"\\n\"" + strResult.Substring(nPos + findKey.Length);
                    }
                    nStart = nPos + findKey.Length;
                }
                else
                {
                    pdn = false;
                }
            }

            strResult = strResult.Replace("'\\0'", "0   ");

            nStart = 0;
            findKey = "NULL";
            pdn = true;
            // The same whole-word rule turns NULL into "0   ", padded to NULL's four characters,
            // e.g. "p==NULL)" becomes "p==0   )"; "NULLABLE" is kept.
            while (pdn)
            {
                nPos = strResult.IndexOf(findKey, nStart);
                if (nPos != -1)
                {
                    this.GetLeftRight(strResult, findKey, nPos, out pref, out suff);
                    if (!StringUtils.IsAlpha(pref) && !StringUtils.IsNumberic(pref) && !StringUtils.IsAlpha(suff) && !StringUtils.IsNumberic(suff))
                    {
                        strResult = strResult.Substring(0, nPos) + "0   " + strResult.Substring(nPos + findKey.Length);
                    }
                    nStart = nPos + findKey.Length;
                }
                else
                {
                    pdn = false;
                }
            }

            return strResult;
        }

        //取得要查找字符串前后各一个字符
        private void GetLeftRight(string strResult, string findKey, int nPos, out string pref, out string suff)
        {
            // A match at the start or end of the string gets an empty neighbour instead of an
            // out-of-range read.
            if (nPos <= 0)
            {
                pref = "";
            }
            else
            {
                pref = strResult.Substring(nPos - 1, 1);
            }

            if ((nPos + findKey.Length) >= strResult.Length)
            {
                suff = "";
            }
            else
            {
                suff = strResult.Substring(nPos + findKey.Length, 1);
            }
        }

        #endregion

        #region 去掉连续多个‘0’

        /// <summary>
        /// 去掉连续多个‘0’
        /// </summary>
        public string TrimContinueZero(string srcStr)
        {
            string resStr = string.Empty;
            string strPoint = ".";
            int nFindStart = 0;
            int nPos, tmpPos;
            string tmpStr, strHold, strTmp;
            string tmpResult = "";
            string strResult = srcStr;

            tmpStr = srcStr;
            nPos = srcStr.IndexOf(strPoint, nFindStart);
            if (nPos == -1) { return strResult; }

            string pref, suff;
            GetLeftRight(srcStr, strPoint, nPos, out pref, out suff);
            // Only the first '.' is tested here: if a letter touches it on either side, the whole
            // string is returned unchanged, even if later decimals occur.
            if (StringUtils.IsAlpha(pref) || StringUtils.IsAlpha(suff))//.前后为字母时不做处理
            {
                return srcStr;
            }
            // The loop consumes tmpStr from the front; nFindStart stays 0, so each search starts
            // at the beginning of the unprocessed remainder.
            while (tmpStr.Length > 0)
            {
                nPos = tmpStr.IndexOf(strPoint, nFindStart);
                if (nPos == -1)
                {
                    tmpResult += tmpStr;
                    tmpStr = "";
                }
                else
                {
                    bool bAlpha = true;
                    if (nPos > 0)
                    {
                        tmpPos = nPos;
                        strHold = "";
                        // Walks left from the dot collecting digits into strHold; a letter or '_'
                        // marks the dot as following an identifier (bAlpha false), and any other
                        // non-digit just ends the number.
                        while (bAlpha && tmpPos > 0)
                        {
                            tmpPos--;
                            strTmp = tmpStr.Substring(tmpPos, 1);
                            if (StringUtils.IsAlpha(strTmp) || strTmp.Equals("_"))
                            {
                                bAlpha = false;
                            }
                            if (StringUtils.IsNumberic(strTmp) == false)
                            {
                                break;
                            }

                            strHold = strTmp + strHold;
                        }
                        // An all-zero integer part becomes "0"; an empty one is left empty, so the
                        // dot in "%.2f" gets no "0" before it.
                        if (strHold.Length > 0 && new String('0', strHold.Length).Equals(strHold))
                        {
                            strHold = "0";
                        }

                        if (bAlpha == false)
                        {
                            // Where the dot follows an identifier, as in the second dot of
                            // "1.5+s1.x", the text up to and including it is copied untouched.
                            tmpResult += tmpStr.Substring(0, nPos + 1);
                            tmpStr = tmpStr.Substring(nPos + 1);
                        }
                        else
                        {
                            // The prefix ends just after the non-digit that stopped the walk, or
                            // is empty when the digits reach the start of the remainder, so the
                            // original integer digits are replaced by strHold.
                            tmpResult += tmpStr.Substring(0, StringUtils.IsNumberic(tmpStr.Substring(tmpPos, 1)) ? tmpPos : tmpPos + 1) + strHold + ".";
                            tmpStr = tmpStr.Substring(nPos + 1);
                            strHold = "";
                            tmpPos = 0;
                            while (tmpPos < tmpStr.Length && StringUtils.IsNumberic(tmpStr.Substring(tmpPos, 1)))
                            {
                                strHold += tmpStr.Substring(tmpPos, 1);
                                tmpPos++;
                            }
                            // Trailing zeros of the fraction are dropped: "y=000.500;" becomes
                            // "y=0.5;", "1.0" becomes "1.", and "003.10" becomes "003.1", since
                            // leading zeros stay unless all are zero.
                            while (strHold.Length > 0 && strHold.Substring(strHold.Length - 1, 1) == "0")
                            {
                                strHold = strHold.Substring(0, strHold.Length - 1);
                            }
                            tmpResult += strHold;
                            tmpStr = tmpStr.Substring(tmpPos);
                        }
                    }
                    else
                    {
                        tmpResult += ".";
                        tmpStr = tmpStr.Substring(1);
                    }
                }
            }

            strResult = tmpResult;
            resStr = tmpResult;
            return resStr;
        }
        /// <summary>
        /// 将全为‘0’的数字替换为单个‘0’
        /// </summary>
        private String IdentifierAllZero(String srcStr)
        {
            string resStr = string.Empty;
            String tmpChar;
            String tmpStr, tmpResult;
            int i = 0;

            string strResult = srcStr;
            tmpStr = srcStr;
            tmpResult = "";
            i = 0;

            string tmpStrOfZero = string.Empty;
            while (tmpStr.Length > 0)
            {
                tmpChar = tmpStr.Substring(0, 1);
                if (!StringUtils.IsAlpha(tmpChar) && !tmpChar.Equals("_") && !StringUtils.IsNumberic(tmpChar))
                {
                    tmpResult += tmpChar;
                    tmpStr = tmpStr.Substring(1);
                }
                else
                {
                    tmpStrOfZero = "";
                    // Collects a maximal run of letters, digits and '_', with i counting into
                    // tmpStr; the break keeps the last character when the run reaches the end.
                    while (StringUtils.IsAlpha(tmpChar) || tmpChar.Equals("_") || StringUtils.IsNumberic(tmpChar))
                    {
                        tmpStrOfZero += tmpChar;
                        i++;
                        if (i >= tmpStr.Length)
                        {
                            break;
                        }
                        tmpChar = tmpStr.Substring(i, 1);
                    }
                    // A run made only of zeros becomes one "0", e.g. "a=000+b" gives "a=0+b",
                    // while "x00" or "100" stay as they are.
                    if (new String('0', tmpStrOfZero.Length).Equals(tmpStrOfZero))
                    {
                        tmpStrOfZero = "0";
                    }
                    tmpResult += tmpStrOfZero;
                    // The consumed run is dropped and i reset, since i indexes the new remainder.
                    tmpStr = tmpStr.Substring(i);
                    i = 0;
                }
            }
            resStr = tmpResult;
            return resStr;
        }

        #endregion
    }
}
