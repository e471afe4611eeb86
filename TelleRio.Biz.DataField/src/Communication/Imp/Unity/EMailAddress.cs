namespace TelleRio.Biz.DataField.Communication.Imp.Unity
{
    /// <summary>
    /// 通用电子邮件地址
    /// </summary>
    public class EMailAddress
    {
    }
}
