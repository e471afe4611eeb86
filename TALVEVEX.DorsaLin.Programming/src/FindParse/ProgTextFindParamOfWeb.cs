/*
 * Web-subject extraction parameters: the snippet taken by the base class is returned exactly as
 * extracted.
 */
using TALVEVEX.DorsaLin.Log;

namespace TALVEVEX.DorsaLin.Programming.FindParse
{
    public class ProgTextFindParamOfWeb : AbstractProgTextFindParamBase
    {
        #region AbstractProgTextFindParamBase

        public override string FormatKsAnswerBySubject(string ksAnswerText)
        {
            return ksAnswerText;
        }

        private ILogger log = LoggerClient.GetLogger("ProgTextFindParamOfWeb");
        #endregion
    }
}
