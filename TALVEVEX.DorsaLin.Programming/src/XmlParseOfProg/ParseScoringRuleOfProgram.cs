/*
 * Parses a standard-answer list from the scoring rule XML and expands templated answer values into
 * every accepted spelling. Each Value child goes through one of two expanders. FormatExpOfTemp
 * turns a #{+var~n}! or #{-var~n}! marker into the C++ increment and decrement forms built by
 * cppAutoAdd and cppAutoSub. FormatExpVBOfTemp, chosen when ValType is "1", expands
 * comma-separated alternatives inside bracket pairs. All expansions of all Value elements go into
 * one flat list in document order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.DorsaLinRule.StdAnswer;


namespace TALVEVEX.DorsaLin.Programming.XmlParseOfProg
{
    /// <summary>
    /// 功能说明：编程题解析
    /// </summary>
    public abstract class ParseScoringRuleOfProgram : ParseScoringRuleBase
    {
        #region ParseScoringRuleBase

        /// <summary>
        /// 解析标准答案列表
        /// </summary>
        /// <param name="xes"></param>
        /// <returns></returns>
        protected override StringListStdAnswer ParseStdAnswerList(XmlElement xes)
        {
            StringListStdAnswer slStdAnswer = new StringListStdAnswer();
            List<string> lstTemp = new List<string>();

            // Non-element children such as text or comments are skipped. Element names are matched
            // ignoring case.
            foreach (XmlNode xnChildLst in xes.ChildNodes)
            {
                XmlElement xeValue = xnChildLst as XmlElement;
                if (xeValue == null)
                    continue;

                //value
                if (xnChildLst.Name.Equals(XmlScoringResource.Value, StringComparison.OrdinalIgnoreCase))
                {
                    List<String> lstResultTemp = FormatExpOfTemp(xnChildLst.InnerText);
                    // ValType "1" selects the alternative-list expander. Otherwise a value without
                    // a valid increment marker is kept verbatim as one accepted answer.
                    if (xnChildLst.Attributes["ValType"] != null && xnChildLst.Attributes["ValType"].InnerText.ToString() == "1")
                    {
                        lstTemp.AddRange(FormatExpVBOfTemp(xnChildLst.InnerText));
                    }
                    else
                    {
                        if (lstResultTemp.Count == 0)
                        {
                            lstTemp.Add(xnChildLst.InnerText);
                        }
                        else
                        {
                            lstTemp.AddRange(FormatExpOfTemp(xnChildLst.InnerText));
                        }
                    }
                }
                //value_desc
                else if (xnChildLst.Name.Equals(XmlScoringResource.ValueDesc, StringComparison.OrdinalIgnoreCase))
                {
                    // Only one description is kept; a later ValueDesc element overwrites an
                    // earlier one.
                    slStdAnswer.StdAnswerValueDesc = xnChildLst.InnerText;
                }
            }

            slStdAnswer.StdAnswerLst = lstTemp;

            return slStdAnswer;
        }

        /// <summary>
        /// 解析标准答案
        /// </summary>
        /// <param name="strTemExp"></param>
        /// <returns></returns>
        private List<string> FormatExpOfTemp(string strTemExp)
        {
            String strTagBegin = "#{+i~1}!";
            List<string> lstResult = new List<string>();

            // Text shorter than the smallest template (eight characters) cannot hold a marker and
            // yields an empty list.
            if (string.IsNullOrEmpty(strTemExp) || strTemExp.Length < strTagBegin.Length)
            {
                return lstResult;
            }

            string BeginFlag = "#{";
            string EndFlag = "}!";
            string SplitFlag = "~";

            // Only the first "#{" and the first "}!" are used, so a value can expand only one
            // marker. Any later marker stays literal inside the suffix.
            int nBegin = strTemExp.IndexOf(BeginFlag);
            int nEnd = strTemExp.IndexOf(EndFlag);

            //处理
            if (nBegin >= 0 && nEnd > nBegin)
            {
                string strTempExpOfData = strTemExp.Substring(nBegin + BeginFlag.Length, nEnd - nBegin - BeginFlag.Length);
                string preFix = strTemExp.Substring(0, nBegin);
                string suffix = strTemExp.Substring(nEnd + EndFlag.Length);

                //自动处理++ --##
                string prePara = strTempExpOfData.Length > 0 ? strTempExpOfData.Substring(0, 1) : "";
                // The marker content must be a sign, a variable name, "~" and a count. For
                // example, "#{+i~1}!;" gives variable "i", count "1", an empty prefix and suffix
                // ";", and expands to "i++;", "++i;", "i+=1;", "i=i+1;" and "i=1+i;". Any other
                // leading character leaves the list empty, so the caller keeps the raw text.
                if (("+".Equals(prePara) || "-".Equals(prePara)) && strTempExpOfData.IndexOf(SplitFlag) > 0)
                {
                    int nSepPos = strTempExpOfData.IndexOf(SplitFlag);
                    string strCount = strTempExpOfData.Substring(nSepPos + SplitFlag.Length);
                    string strVar = strTempExpOfData.Substring(1, nSepPos - 1);

                    if ("+".Equals(prePara))
                    {
                        lstResult = cppAutoAdd(strVar, strCount, preFix, suffix);
                    }
                    else
                    {
                        lstResult = cppAutoSub(strVar, strCount, preFix, suffix);
                    }
                }
            }

            return lstResult;
        }

        /// <summary>
        /// 解析标准答案的变通方法
        /// 格式{|\cos\|,\sin\}
        /// </summary>
        /// <param name="strTemExp"></param>
        /// <returns></returns>
        private List<string> FormatExpVBOfTemp(string strTemExp)
        {
            List<string> lstResult = new List<string>();

            int nBegin = -1;
            int nEnd = -1;

            string strBeginFlag = "|\\";
            string strEndFlag = "\\|";
            string strFlag = "#";

            // Marker pairs are tried in the order |\ \|, { }, [ ]. The first pair whose begin and
            // end both occur is used, even if its end comes before its begin; in that case nothing
            // is produced.
            for (int i = 1; i < 4; i++)
            {
                if (i == 2)
                {
                    strBeginFlag = "{";
                    strEndFlag = "}";
                }
                if (i == 3)
                {
                    strBeginFlag = "[";
                    strEndFlag = "]";
                }
                nBegin = strTemExp.IndexOf(strBeginFlag);
                nEnd = strTemExp.IndexOf(strEndFlag);
                if (nBegin != -1 && nEnd != -1)
                {
                    break;
                }

            }
            if (nBegin >= 0 && nEnd > nBegin)
            {
                string strTempExpOfData = strTemExp.Substring(nBegin + strBeginFlag.Length, nEnd - nBegin - strBeginFlag.Length);
                string preFix = strTemExp.Substring(0, nBegin);
                string suffix = strTemExp.Substring(nEnd + strEndFlag.Length);

                string prePara = strTempExpOfData.Length > 0 ? strTempExpOfData.Substring(0, 1) : "";
                // Alternatives are split on commas with empty entries dropped, so "{a,,b}" yields
                // two variants. Every "#" is removed from each alternative.
                string[] strArr = strTempExpOfData.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

                for (int j = 0; j < strArr.Count(); j++)
                {
                    string var = preFix + strArr[j].Replace(strFlag, "") + suffix;
                    // A variant that still holds a complete marker pair is expanded again, which
                    // gives every combination. For example, "a{x,y}b[1,2]" yields "axb1", "axb2",
                    // "ayb1" and "ayb2".
                    if ((var.IndexOf("|\\") == -1 || var.IndexOf("\\|") == -1) && (var.IndexOf("{") == -1 || var.IndexOf("}") == -1) && (var.IndexOf("[") == -1 || var.IndexOf("]") == -1))
                    {
                        lstResult.Add(preFix + strArr[j].Replace(strFlag, "") + suffix);

                    }
                    else
                    {
                        lstResult.AddRange(FormatExpVBOfTemp(var));
                    }

                }
            }


            return lstResult;
        }

        private List<string> cppAutoAdd(string strVar, string strCount, string prefix, string suffix)
        {
            List<string> lstResult = new List<string>();
            // The postfix and prefix forms are added only when the count is exactly the text "1",
            // so "01" gets only the three compound forms. For "i" and "2" the result is "i+=2",
            // "i=i+2" and "i=2+i".
            if ("1".Equals(strCount))
            {
                lstResult.Add(prefix + strVar + "++" + suffix);
                lstResult.Add(prefix + "++" + strVar + suffix);
            }
            lstResult.Add(prefix + strVar + "+=" + strCount + suffix);
            lstResult.Add(prefix + strVar + "=" + strVar + "+" + strCount + suffix);
            lstResult.Add(prefix + strVar + "=" + strCount + "+" + strVar + suffix);

            return lstResult;
        }

        private List<string> cppAutoSub(string strVar, string strCount, string prefix, string suffix)
        {
            List<string> lstResult = new List<string>();
            if ("1".Equals(strCount))
            {
                lstResult.Add(prefix + strVar + "--" + suffix);
                lstResult.Add(prefix + "--" + strVar + suffix);
            }
            lstResult.Add(prefix + strVar + "-=" + strCount + suffix);
            lstResult.Add(prefix + strVar + "=" + strVar + "-" + strCount + suffix);
            // The third subtraction form puts the negated count before the variable, for example
            // "i=-1+i" for "i" and "1".
            lstResult.Add(prefix + strVar + "=-" + strCount + "+" + strVar + suffix);
            return lstResult;
        }

        #endregion
    }
}
