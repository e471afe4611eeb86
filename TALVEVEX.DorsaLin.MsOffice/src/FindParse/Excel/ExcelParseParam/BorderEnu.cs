/*
 * Names nine border positions, valued 0 through 8 in the order they are declared.
 */
namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam
{
    public enum BorderEnu
    {
        XlInBorder = 0,
        xlInsideHorizontal,
        xlinsidevertical,
        xldiagonaldown,
        xldiagonalup,
        xledgebottom,
        xledgeleft,
        xledgeright,
        xledgetop
    }
}
