/*
 * Marks an invalid session token; it carries no message and no data, so GetParameters returns the
 * base's empty dictionary.
 */
using TelleRio.SubSystem.CBT.Exception;

namespace TelleRio.SubSystem.CBT.Model.Session
{
    /// <summary>
    /// 会话标识无效异常（会话已在其他主机登录）。
    /// </summary>
    public class SessionTokenInvalidException : CBTException
    {
        public SessionTokenInvalidException()
            : base()
        {
        }
    }
}
