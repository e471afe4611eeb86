using System.Collections.Generic;

using TelleRio.Infrastructure.DataType;

using TelleRio.SubSystem.CBT.Model.Session;

namespace TelleRio.SubSystem.CBT.Model.Session.Account
{
    /// <summary>
/// 考试账户会话集合
/// </summary>
public interface ICBTAccountSessionCollection
    : IEnumerable<CBTAccountSession>
{
    /// <summary>
    /// 根据SID获取账户会话
    /// </summary>
    /// <param name="sessionSID">账户会话SID</param>
    /// <returns>账户会话</returns>
    CBTAccountSession GetBySID(string sessionSID);
    /// <summary>
    /// 按照当前令牌，取得会话
    /// </summary>
    /// <param name="currToken">令牌</param>
    /// <returns>会话</returns>
    CBTAccountSession GetByCurrentToken(string currToken);
    /// <summary>
    /// 查询指定账户的登录历史
    /// </summary>
    /// <param name="accountSID">账户SID</param>
    /// <returns>查询结果</returns>
    ICBTAccountSessionCollection GetByCreateAccount(
        string accountSID);
}
}
