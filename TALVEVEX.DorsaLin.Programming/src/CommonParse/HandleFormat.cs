/*
 * Normalizes a line of program source so that it can be compared. String and character literals
 * are swapped for placeholder keys so their contents stay untouched, runs of spaces are collapsed,
 * and spaces next to operators and punctuation are removed. The caller keeps the placeholder
 * dictionaries it passed in and hands them to the matching Recovery method, which puts the
 * literals back into the normalized text. HandleStringFormat and
 * RecoveryJavaAndCAndCPlusStringFormat deal with both quote kinds, while HandleVBStringFormat and
 * RecoveryVbStringFormat deal with double quotes only.
 */
using System;
using System.Collections.Generic;

namespace TALVEVEX.DorsaLin.Programming.CommonParse
{
    /// <summary>
    /// 针对引号字符串的处理
    /// </summary>
    public static class HandleFormat
    {
        /// <summary>
        /// 处理字符串
        /// </summary>
        /// <param name="Content">内容</param>
        /// <param name="DicDoubleMark">"对应字符容器</param>
        /// <param name="DicSingleMark">'对应字符容器</param>
        /// <param name="Seq">序号</param>
        /// <returns></returns>
        public static string HandleStringFormat(string Content, ref Dictionary<string, string> DicDoubleMark, ref Dictionary<string, string> DicSingleMark, int Seq)
        {
            // Leading and trailing whitespace is dropped before any search, so all quote positions
            // refer to the trimmed text.
            string strDocument = Content.Trim();

            ///以下处理"
            bool While1 = true;
            int beginIndex = 0;
            int endIndex = 0;
            // A key is the marker, then Seq, then the running counter IndexWhile, then the marker
            // again; for example, Seq 3 and the second literal give the marker, "32", the marker.
            // Seq keeps keys from different lines apart when they share one dictionary, and
            // Dictionary.Add throws if a key repeats.
            string Mark1 = "@#&%!";
            int IndexWhile = 1;
            while (While1)
            {
                // Each pass takes the next double quote and the next one after it as a single
                // literal, both quotes included, then resumes searching just past the closing
                // quote.
                if (strDocument.IndexOf("\"", beginIndex) > -1)
                {
                    beginIndex = strDocument.IndexOf("\"", beginIndex);
                    endIndex = strDocument.IndexOf("\"", beginIndex + 1);

                    string theString = "";
                    string keyString = "";
                    if (endIndex > 0)
                    {
                        theString = strDocument.Substring(beginIndex, endIndex - beginIndex + 1);
                        keyString = Mark1 + Seq.ToString() + IndexWhile.ToString() + Mark1;
                        DicDoubleMark.Add(keyString, theString);
                        IndexWhile++;
                        beginIndex = endIndex + 1;
                        While1 = true;
                    }
                    else
                    {
                        // A quote with no closing partner takes the rest of the line as its
                        // literal and ends the search.
                        theString = strDocument.Substring(beginIndex);
                        keyString = Mark1 + Seq.ToString() + IndexWhile.ToString() + Mark1;
                        DicDoubleMark.Add(keyString, theString);
                        break;
                    }
                }
                else
                {
                    While1 = false;
                }
            }
            // Every occurrence of a literal's text is replaced by its key, so a literal repeated
            // on the line is covered by the first key that holds it.
            foreach (KeyValuePair<string, string> kp in DicDoubleMark)
            {
                //以下处理特殊意义关键字
                strDocument = strDocument.Replace(kp.Value, kp.Key);
            }


            ///以下处理'
            While1 = true;
            // Single quotes are searched only after the double-quoted text has become keys, so an
            // apostrophe inside a double-quoted string is not taken as a character literal.
            // IndexWhile keeps counting from the first pass, and a different marker is used.
            beginIndex = 0;
            endIndex = 0;
            Mark1 = "!%$@#";
            while (While1)
            {
                if (strDocument.IndexOf("'", beginIndex) > -1)
                {
                    beginIndex = strDocument.IndexOf("'", beginIndex);
                    endIndex = strDocument.IndexOf("'", beginIndex + 1);

                    string theString = "";
                    string keyString = "";
                    // An unmatched single quote is left in the text and ends this pass. Unlike the
                    // double-quote case, nothing is stored for it.
                    if (endIndex > beginIndex)
                    {
                        theString = strDocument.Substring(beginIndex, endIndex - beginIndex + 1);
                        keyString = Mark1 + Seq.ToString() + IndexWhile.ToString() + Mark1;
                        DicSingleMark.Add(keyString, theString);
                        IndexWhile++;
                        beginIndex = endIndex + 1;
                        While1 = true;
                    }
                    else
                    {
                        While1 = false;
                    }
                }
                else
                {
                    While1 = false;
                }
            }
            foreach (KeyValuePair<string, string> kp in DicSingleMark)
            {
                //以下处理特殊意义关键字
                strDocument = strDocument.Replace(kp.Value, kp.Key);
            }


            #region---隐患 20130423

            // Collapses runs of spaces. The text is split at the first double space, spaces at
            // both ends of the rest are trimmed, and the two parts are rejoined with one space.
            // This repeats until no double space is left, so "a   b" becomes "a b".
            bool While = true;
            string firstString = string.Empty;
            string lastString = string.Empty;
            while (While)
            {
                if (strDocument.IndexOf("  ") > -1)
                {
                    int indexSpace = strDocument.IndexOf("  ");
                    firstString = strDocument.Substring(0, indexSpace);
                    lastString = strDocument.Substring(indexSpace + 1).Trim(' ');
                    strDocument = firstString + " " + lastString;
                }
                else
                {
                    While = false;
                }
            }

            #endregion;

            // Each listed operator or punctuation string with a space next to it is replaced by
            // its trimmed form, one entry at a time. For example, in "if (x <= 3)", " (" gives
            // "if(x <= 3)", "= " gives "if(x <=3)" and " <" gives "if(x<=3)". Placeholder keys
            // contain no spaces, so the hidden literals are not affected.
            foreach (KeyValuePair<string, string> kp in GetWriteCollection())
            {
                var v1 = kp.Value.ToString();
                var v2 = kp.Value.ToString().Trim();
                strDocument = strDocument.Replace(v1, v2);
            }
            return strDocument;
        }

        /// <summary>
        /// 返还某些特殊字符
        /// </summary>
        /// <param name="HandleContent">处理之后的字符</param>
        /// <param name="DicDoubleMark">"对应的字符容器</param>
        /// <param name="DicSingleMark">'对应的字符容器</param>
        /// <returns>返还字符串</returns>
        public static string RecoveryJavaAndCAndCPlusStringFormat(string HandleContent, Dictionary<string, string> DicDoubleMark, Dictionary<string, string> DicSingleMark)
        {
            // Single-quote keys are restored before double-quote keys. A single-quoted span was
            // captured after the double pass, so it may contain a double-quote key, and restoring
            // in this order rebuilds it completely.
            string strTarget = HandleContent;
            foreach (KeyValuePair<string, string> kp in DicSingleMark)
            {
                strTarget = strTarget.Replace(kp.Key, kp.Value);
            }
            DicSingleMark = new Dictionary<string, string>();

            foreach (KeyValuePair<string, string> kp in DicDoubleMark)
            {
                strTarget = strTarget.Replace(kp.Key, kp.Value);
            }
            DicDoubleMark = new Dictionary<string, string>();

            return strTarget.Trim();
        }

        /// <summary>
        /// 针对Vb的字符串进行处理
        /// </summary>
        /// <param name="Content">原来字符串</param>
        /// <param name="DicDoubleMark"></param>
        /// <returns></returns>
        public static string HandleVBStringFormat(string Content, ref Dictionary<string, string> DicDoubleMark, int IndexWhile)
        {
            // Follows the same steps as HandleStringFormat but only for double quotes, leaving
            // single quotes as they are. The key is the marker around the IndexWhile argument
            // alone.
            string strDocument = Content.Trim();

            ///以下处理"
            bool While1 = true;
            int beginIndex = 0;
            int endIndex = 0;
            string Mark1 = "@#&%!";
            while (While1)
            {
                if (strDocument.IndexOf("\"", beginIndex) > -1)
                {
                    beginIndex = strDocument.IndexOf("\"", beginIndex);
                    endIndex = strDocument.IndexOf("\"", beginIndex + 1);
                    if (endIndex < 0) endIndex = strDocument.Length - 1;

                    string theString = strDocument.Substring(beginIndex, endIndex - beginIndex + 1);
                    string keyString = Mark1 + IndexWhile.ToString() + Mark1;
                    DicDoubleMark.Add(keyString, theString);
                    IndexWhile++;
                    beginIndex = endIndex + 1;
                    While1 = true;

                }
                else
                {
                    While1 = false;
                }
            }
            foreach (KeyValuePair<string, string> kp in DicDoubleMark)
            {
                //以下处理特殊意义关键字
                strDocument = strDocument.Replace(kp.Value, kp.Key);
            }

            #region--隐患 20130423
            bool While = true;
            string firstString = string.Empty;
            string lastString = string.Empty;
            while (While)
            {
                if (strDocument.IndexOf("  ") > -1)
                {
                    int indexSpace = strDocument.IndexOf("  ");
                    firstString = strDocument.Substring(0, indexSpace);
                    // Here Trim() removes all surrounding whitespace, tabs included, not only the
                    // spaces removed in the version above.
                    lastString = strDocument.Substring(indexSpace + 1).Trim();
                    strDocument = firstString + " " + lastString;
                }
                else
                {
                    While = false;
                }
            }
            #endregion

            foreach (KeyValuePair<string, string> kp in GetWriteCollection())
            {
                var v1 = kp.Value.ToString();
                var v2 = kp.Value.ToString().Trim();
                strDocument = strDocument.Replace(v1, v2);
            }
            return strDocument;
        }

        /// <summary>
        /// 还原VB的字符串
        /// </summary>
        /// <param name="HandleContent">处理过字符串</param>
        /// <param name="DicDoubleMark"></param>
        /// <returns></returns>
        public static string RecoveryVbStringFormat(string HandleContent, Dictionary<string, string> DicDoubleMark)
        {
            // Each key is swapped back for its literal text, and the result is then trimmed.
            string strTarget = HandleContent;
            foreach (KeyValuePair<string, string> kp in DicDoubleMark)
            {
                strTarget = strTarget.Replace(kp.Key, kp.Value);
            }
            DicDoubleMark = new Dictionary<string, string>();
            return strTarget.Trim();
        }

        /// <summary>
        /// 公共的Key，Value对
        /// </summary>
        /// <returns></returns>
        private static Dictionary<string, string> GetWriteCollection()
        {
            // The values are the spaced forms to be tightened; the keys serve only as labels.
            var putCollection = new Dictionary<string, string>()
                                    {
                                        {"No1", " ("},
                                        {"No2", " ="},
                                        {"No3", "= "},
                                        {"No4", "] "},
                                        {"No5", " !="},
                                        {"No6", "!= "},
                                        {"No7", " <"},
                                        {"No8", "< "},
                                        {"No9", " <="},
                                        {"No10", "<= "},
                                        {"No11", " >"},
                                        {"No12", "> "},
                                        {"No13", " >="},
                                        {"No14", ">= "},
                                        {"No15", " <>"},
                                        {"No16", "<> "},
                                        {"No17", "+ "},
                                        {"No18", " +"},
                                        {"No19", "- "},
                                        {"No20", " -"},
                                        {"No21", "* "},
                                        {"No22", " *"},
                                        {"No23", "/ "},
                                        {"No24", " /"},
                                        {"No25", ", "},
                                        {"No26", " ,"},
                                        {"No27", "; "},
                                        {"No28", " ;"},
                                        {"No29", "{ "},
                                        {"No30", " {"},
                                        {"No31", "} "},
                                        {"No32", " }"},
                                        {"No33", "( "},
                                        {"No34", " )"},
                                        {"No35", ") "},
                                        {"No36", " ."},
                                        {"No37", ". "},
                                        {"No38", " ]"},
                                        {"No39", "[ "},
                                        {"No40", ": "},
                                        {"No41", " :"},
                                        {"No42", "? "},
                                        {"No43", " ?"}
                                    };
            return putCollection;
        }
    }
}
