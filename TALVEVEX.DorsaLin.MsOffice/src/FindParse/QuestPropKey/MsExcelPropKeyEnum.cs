/*
 * Declares MsExcelPropKeyEnum as an internal class that has no members.
 */
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey
{
    class MsExcelPropKeyEnum
    {
    }
}
