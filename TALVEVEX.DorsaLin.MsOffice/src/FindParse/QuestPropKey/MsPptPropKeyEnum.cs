namespace TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey
{
    /// <summary>
    /// Powerpoint中的属性key值
    /// </summary>
    internal class MsPptPropKeyEnum
    {
    }
}
