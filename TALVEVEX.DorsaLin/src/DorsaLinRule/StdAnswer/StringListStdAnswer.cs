/*
 * Standard answer made of alternative values; for display it joins them with "||" and appends the
 * description in brackets.
 */
using System;
using System.Collections.Generic;

namespace TALVEVEX.DorsaLin.DorsaLinRule.StdAnswer
{
    /// <summary>
    /// 多个可选值的标准答案：考生作答与其中任意一个相符即可
    /// </summary>
    public class StringListStdAnswer : IStdAnswer
    {
        public List<string> StdAnswerLst { get; set; } = new List<string>();

        public string StdAnswerValueDesc { get; set; }

        public string GetStdAnswerToString()
        {
            // ["A","B"] with description "x" gives "A||B【答案描述：'x'】".
            string text = string.Join("||", StdAnswerLst.ToArray());
            if (!String.IsNullOrEmpty(this.StdAnswerValueDesc))
                return text + "【答案描述：'" + this.StdAnswerValueDesc + "'】";
            return text;
        }
    }
}
