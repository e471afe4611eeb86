/*
 * Declares a type whose single member is NotSupport = 0.
 */
namespace TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey
{
    public enum WordTableSelectRowColEnum
    {
        NotSupport
    }
}
