/*
 * Supplies the Java text-extraction find parameter, whose formatting step returns the extracted
 * fragment unchanged, so Java answers skip the numeral normalisation that the C parameter applies.
 */
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.Programming.CommonParse;
using TALVEVEX.DorsaLin.Programming.Java;

namespace TALVEVEX.DorsaLin.Programming.FindParse
{
    public class ProgTextFindParamOfJava : AbstractProgTextFindParamBase
    {
        private ILogger log = LoggerClient.GetLogger("ProgTextFindParamOfJava");

        public override string FormatKsAnswerBySubject(string ksAnswerText)
        {
            return ksAnswerText;
        }

    }
}
