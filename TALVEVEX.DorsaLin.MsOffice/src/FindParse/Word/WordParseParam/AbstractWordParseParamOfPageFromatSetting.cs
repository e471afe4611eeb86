/*
 * Declares an empty abstract base for Word page-format rule parameters that adds nothing to
 * AbstractFindParseParam.
 */
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam
{
    public abstract class AbstractWordParseParamOfPageFromatSetting : AbstractFindParseParam
    {
        public AbstractWordParseParamOfPageFromatSetting()
        {
        }
    }
}
