/*
 * Carries a candidate answer made of several strings, plus an optional description and an error
 * message; GetKsAnswerInfo flattens the strings and description into one display line.
 */
using System.Collections.Generic;
using System.Linq;

namespace TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer
{
    public class KsAnswerOfStringList : IKsAnswer
    {
        private List<string> lstResult;
        private string ksAnswerDescription;
        /// <summary>
        /// Not read by this class; callers check it before using the result.
        /// </summary>
        private string errInfo;

        public List<string> LstResult
        {
            get { return lstResult; }
            set { lstResult = value; }
        }

        public string KsAnswerDescription
        {
            get { return ksAnswerDescription; }
            set { ksAnswerDescription = value; }
        }


        public string ErrInfo
        {
            get { return errInfo; }
            set { errInfo = value; }
        }


        public string GetKsAnswerDesc()
        {
            return KsAnswerDescription;
        }

        public string GetKsAnswerInfo()
        {
            // Example: list ["A","B"] with description "x" gives "A||B【x】"; a null or empty list
            // with an empty description gives "".
            string result = "";
            if (LstResult != null && LstResult.Count > 0) {
                result = string.Join("||", LstResult.ToArray());
            }
            if (!string.IsNullOrEmpty(KsAnswerDescription)) {
                // The description is appended even when the list is empty, giving just "【x】".
                result += "【"+KsAnswerDescription+"】";
            }
            return result;
        }
    }
}
