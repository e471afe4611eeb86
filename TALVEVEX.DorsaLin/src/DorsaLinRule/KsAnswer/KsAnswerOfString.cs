/*
 * Single-text candidate answer with an optional description and error text.
 */
namespace TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer
{
    /// <summary>
    /// 单个文本形式的考生作答
    /// </summary>
    public class KsAnswerOfString : IKsAnswer
    {
        public string KsAnswerTxt { get; set; }

        public string KsAnswerDescription { get; set; }

        public string ErrInfo { get; set; }

        public string GetKsAnswerDesc()
        {
            return KsAnswerDescription;
        }

        public string GetKsAnswerInfo()
        {
            // A null answer text becomes empty, and a description is appended in brackets, so "12"
            // with "ok" gives "12【ok】"; ErrInfo is not included.
            string result = KsAnswerTxt ?? "";
            if (!string.IsNullOrEmpty(KsAnswerDescription))
            {
                result += "【" + KsAnswerDescription + "】";
            }
            return result;
        }
    }
}
