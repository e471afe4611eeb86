/*
 * Password strength levels in ascending order: None 0, Low 1, Normal 2, High 3.
 */
namespace TelleRio.Biz.DataField
{
    /// <summary>
    /// 密码强度等级
    /// 
    /// None：无级别
    /// 
    /// Low：低级别
    /// 
    /// Normal：正常级别
    /// 
    /// High：高级别
    /// </summary>
    public enum PasswordLevel
    {
        None,
        Low,
        Normal,
        High
    }
}
