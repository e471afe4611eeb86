/*
 * C++ extraction parameters that normalise numeric literals in the snippet so that equivalent
 * spellings compare equal. GetKsAnswer follows the base sequence: read the answer file, take the
 * code between BeginFlag and EndFlag, then format it. FormatKsAnswerBySubject runs
 * TrimContinueZero before IdentifierAllZero, and both rely on GetLeftRight and the
 * IsAlpha/IsNumberic checks. ReplaceSpecialChar is a separate public rewrite of endl, cout, NULL
 * and null-character spellings that keeps most replacements the same width as the text they
 * replace.
 */
using System;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.Programming.CommonParse;


namespace TALVEVEX.DorsaLin.Programming.FindParse
{
    /// <summary>
    /// 编程题抽取的参数
    /// </summary>
    public class ProgTextFindParamOfCPlus2 : AbstractProgTextFindParamBase
    {
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            // A null or non-string answer is logged and yields null.
            if (obj == null || obj as string == null)
            {
                log.Fatal("传入的考生作答为空。程序返回");
                return null;
            }

            string ksAnswerFile = obj.ToString();
            string ksAnswerText = "";
            try
            {
                ksAnswerText = ReadFileUtils.ReadFileContent(ksAnswerFile);
            }
            catch (IllegalMarkParamException ex)
            {
                // Read errors are re-thrown under the same context name that the base class uses.
                throw new IllegalMarkParamException("ProgTextScoringFindParam", ex.Msg);
            }

            ProgPublicParser ppp = new ProgPublicParser();
            string ksAnswer = ppp.AnalyticalPrograming(ksAnswerText, BeginFlag, EndFlag, SeqOfFind);

            return new KsAnswerOfString() { KsAnswerTxt = FormatKsAnswerBySubject(ksAnswer) };
        }

        public override string FormatKsAnswerBySubject(string ksAnswerText)
        {
            // Order matters: trailing zeros are trimmed first, then all-zero tokens collapse. For
            // example, "x=00.500;" becomes "x=0.5;" after the first step and is unchanged by the
            // second.
            string rep = TrimContinueZero(ksAnswerText);
            rep = IdentifierAllZero(rep);
            return rep;
        }

        public string ReplaceSpecialChar(string inputString)
        {
            if (string.IsNullOrEmpty(inputString))
            {
                return inputString;
            }
            // The single-quoted line-break character becomes the same character between double
            // quotes. The std:: prefixes become space-padded names of the same nine-character
            // length.
            string strTrim = inputString.Replace("\'\n\'", "\"\n\"");

            strTrim = strTrim.Replace("std::endl", "endl     ");
            strTrim = strTrim.Replace("std::cout", "cout     ");

            bool bRes = true;

            string leftChar;
            string rightChar;

            int nBegin = 0;
            int nPos;
            string strFind = "endl";

            while (bRes)
            {
                // Each endl with no letter or digit next to it on either side becomes a
                // double-quoted backslash-n literal. That literal is four characters long like
                // endl, so moving nBegin forward by four stays aligned. Text such as "endline" or
                // "xendl" is left alone.
                nPos = strTrim.IndexOf(strFind, nBegin);
                if (nPos != -1)
                {
                    GetLeftRight(strTrim, strFind, nPos, out leftChar, out rightChar);

                    if (!leftChar.IsAlpha() && !leftChar.IsNumberic() && !rightChar.IsAlpha() && !rightChar.IsNumberic())
                    {
                        strTrim = strTrim.Substring(0, nPos) + "\"\\n\"" + strTrim.Substring(nPos + strFind.Length);
                    }

                    nBegin = nPos + strFind.Length;
                }
                else
                {
                    bRes = false;
                }
            }

            // The quoted null character becomes "0" padded with spaces. Each whole-word NULL
            // becomes "0" plus three spaces, which keeps NULL's four-character width for the scan.
            strTrim = strTrim.Replace("\'\\0\'", "0   ");
            nBegin = 0;
            strFind = "NULL";

            bRes = true;

            while (bRes)
            {
                nPos = strTrim.IndexOf(strFind, nBegin);
                if (nPos != -1)
                {
                    GetLeftRight(strTrim, strFind, nPos, out leftChar, out rightChar);

                    if (!leftChar.IsAlpha() && !leftChar.IsNumberic() && !rightChar.IsAlpha() && !rightChar.IsNumberic())
                    {
                        strTrim = strTrim.Substring(0, nPos) + "0   " + strTrim.Substring(nPos + strFind.Length);
                    }

                    nBegin = nPos + strFind.Length;
                }
                else
                {
                    bRes = false;
                }
            }

            return strTrim;
        }

        private void GetLeftRight(string strResult, string findKey, int nPos, out string pref, out string suff)
        {
            // Returns the single character just before and just after the match, or an empty
            // string at either end of the text.
            if (nPos > 0)
            {
                pref = strResult.Substring(nPos - 1, 1);
            }
            else
            {
                pref = "";
            }

            if (nPos + findKey.Length < strResult.Length)
            {
                suff = strResult.Substring(nPos + findKey.Length, 1);
            }
            else
            {
                suff = "";
            }
        }

        public string TrimContinueZero(string srcStr)
        {
            string resultString = String.Empty;
            string findSep = ".";
            string matchSeq;

            int endPos;
            int beginInd = 0;

            string tmpChar;
            string lstRet = "";
            string last1;
            string toStrip = srcStr;
            string last = "";

            // Only the first dot decides whether anything is processed. If a letter touches it on
            // either side, as in member access "a.b", the text is returned untouched even if later
            // numbers carry zeros.
            endPos = srcStr.IndexOf(findSep, beginInd);
            if (endPos == -1)
            {
                return toStrip;
            }

            string strLeft, strRight;
            GetLeftRight(srcStr, findSep, endPos, out strLeft, out strRight);
            if (strLeft.IsAlpha() || strRight.IsAlpha())
            {
                return srcStr;
            }

            // Each pass copies the text up to the next dot, rewrites the number around it and
            // continues on the remainder. Text with no further dot is appended as is.
            while (toStrip.Length > 0)
            {
                endPos = toStrip.IndexOf(findSep, beginInd);
                if (endPos == -1)
                {
                    lstRet = lstRet + toStrip;
                    toStrip = "";
                    continue;

                }

                bool letter = true;
                if (endPos > 0)
                {
                    int leftPoint = endPos;
                    matchSeq = "";
                    // Walks left over digits to collect the integer part. Meeting a letter or
                    // underscore marks the number as part of an identifier.
                    while (letter && leftPoint > 0)
                    {
                        leftPoint--;

                        tmpChar = toStrip.Substring(leftPoint, 1);
                        if (tmpChar.IsAlpha() || tmpChar.Equals("_"))
                        {
                            letter = false;
                        }

                        if (!tmpChar.IsNumberic())
                        {
                            break;
                        }

                        matchSeq = tmpChar + matchSeq;
                    }

                    int prefixLen = endPos - matchSeq.Length;

                    // An integer part made only of zeros collapses to one "0". Other leading zeros
                    // stay, so "00.5" becomes "0.5" but "007.5" keeps "007".
                    if (matchSeq.Length > 0 && new string('0', matchSeq.Length).Equals(matchSeq))
                    {
                        matchSeq = "0";
                    }


                    // Digits preceded by a letter or underscore, as in "x1.50", are copied through
                    // the dot unchanged.
                    if (!letter)
                    {
                        lstRet = lstRet + toStrip.Substring(0, endPos + 1);
                        toStrip = toStrip.Substring(endPos + 1);
                        continue;
                    }

                    lstRet = lstRet + toStrip.Substring(0, prefixLen) + matchSeq + ".";
                    toStrip = toStrip.Substring(endPos + 1);
                    matchSeq = "";

                    endPos = 0;
                    // Collects the fractional digits, and the next loop strips all trailing zeros,
                    // so "1.000" becomes "1." and "2.50" becomes "2.5".
                    while (endPos < toStrip.Length && toStrip.Substring(endPos, 1).IsNumberic())
                    {
                        matchSeq = matchSeq + toStrip.Substring(endPos, 1);
                        endPos++;
                    }

                    last1 = matchSeq;
                    while (last1.Length > 0 && last1.Substring(last1.Length - 1, 1) == "0")
                    {
                        last1 = last1.Substring(0, last1.Length - 1);
                    }

                    lstRet = lstRet + last1;
                    toStrip = toStrip.Substring(endPos);

                }
                else
                {
                    lstRet = lstRet + ".";
                    toStrip = toStrip.Substring(1);
                }
            }

            last = lstRet;

            resultString = last;
            return resultString;
        }

        private string IdentifierAllZero(string srcStr)
        {
            string resultString = String.Empty;
            string checkStr;
            string last;
            int i = 0;

            string toStrip = srcStr;
            last = "";
            i = 0;
            string tmpNum = string.Empty;
            // Splits the text into runs of letters, digits and underscores, and copies other
            // characters one at a time. A run made only of zeros becomes "0", so "a=000;" becomes
            // "a=0;", while "x00" and "100" are kept.
            while (toStrip.Length > 0)
            {
                checkStr = toStrip.Substring(0, 1);
                if (!checkStr.IsAlpha() && !checkStr.Equals("_") && !checkStr.IsNumberic())
                {
                    last = last + checkStr;
                    toStrip = toStrip.Substring(1);
                }
                else
                {
                    tmpNum = "";
                    while (checkStr.IsAlpha() || checkStr.Equals("_") || checkStr.IsNumberic())
                    {
                        tmpNum = tmpNum + checkStr;
                        i++;
                        if (i < toStrip.Length)
                        {
                            checkStr = toStrip.Substring(i, 1);
                        }
                        else
                        {
                            break;
                        }
                    }

                    if (new string('0', tmpNum.Length).Equals(tmpNum))
                    {
                        tmpNum = "0";
                    }

                    last = last + tmpNum;
                    toStrip = toStrip.Substring(i);
                    // i counts within the current remainder. It is reset because toStrip has just
                    // been cut to start after the run.
                    i = 0;
                }
            }
            resultString = last;
            return resultString;
        }

        private ILogger log = LoggerClient.GetLogger("ProgTextFindParamOfCPlus2");
    }
}
