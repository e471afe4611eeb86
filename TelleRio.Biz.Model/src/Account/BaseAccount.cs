/*
 * Abstract root for user account types; it holds no state and has only a parameterless
 * constructor.
 */
namespace TelleRio.Biz.Model.Account
{
    /// <summary>
    /// 用户账户
    /// </summary>
    public abstract class BaseAccount
    {
        public BaseAccount()
        {
        }
    }
}
