/*
 * Holds a standard answer text and an optional description of that answer, and renders both as one
 * string for scoring details.
 */
using System;


namespace TALVEVEX.DorsaLin.DorsaLinRule.StdAnswer
{
    public class OfficeStdAnswer : IStdAnswer
    {
        private string stdAnswerText;

        public string StdAnswerText { get => stdAnswerText; set => stdAnswerText = value; }

        private string stdAnswerValueDesc;

        public string StdAnswerValueDesc { get => stdAnswerValueDesc; set => stdAnswerValueDesc = value; }

        public string GetStdAnswerToString()
        {
            // The description is appended only when non-empty; text "A" with description "B" gives
            // A【答案描述：'B'】.
            if (!String.IsNullOrEmpty(this.StdAnswerValueDesc))
                return this.StdAnswerText + "【答案描述：'" + this.StdAnswerValueDesc + "'】";

            return this.StdAnswerText;
        }
    }
}
