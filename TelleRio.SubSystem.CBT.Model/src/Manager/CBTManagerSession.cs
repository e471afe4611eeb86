/*
 * Holds one manager account's SID together with a list of account sessions, and creates new
 * sessions stamped with that SID. Each constructor starts the list empty before anything else
 * touches it. The lookups only scan that list for sessions whose IsOpenned() is true.
 */
using System;
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.Model.Session;
using TelleRio.SubSystem.CBT.Model.Session.Account;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.Model.Manager
{
    /// <summary>
/// 考试管理员会话
/// </summary>
public class CBTManagerSession
{
    #region 属性
    /// <summary>
    /// 考务管理员用户名
    /// </summary>
    private string accountSID = null;
    public string AccountSID
    {
        get { return accountSID; }
        protected set { accountSID = value; }
    }
    /// <summary>
    /// 会话列表
    /// </summary>
    private CBTAccountSessionList sessions = null;
    public CBTAccountSessionList Sessions
    {
        get { return sessions; }
        protected set { sessions = value; }
    }
    #endregion
    #region 构造函数
    public CBTManagerSession(string accountSID)
    {
        this.AccountSID = accountSID;
        this.Sessions = new CBTAccountSessionList();
    }
    /// <summary>
    /// Chains to the one-argument constructor so the list exists before AddRange fills it.
    /// </summary>
    public CBTManagerSession(string accountSID,
        IEnumerable<CBTAccountSession> sessions)
        : this(accountSID)
    {
        this.Sessions.AddRange(sessions);
    }
    #endregion
    #region 工厂方法
    /// <summary>
    /// 创建考试管理员会话
    /// </summary>
    /// <returns>考试管理员会话</returns>
    public CBTAccountSession CreateSession()
    {
        // The session opens with the current local time, the value from Token.NewValue() and a
        // null last argument. It is returned but not added to Sessions, so the lookups below only
        // see it once a caller adds it.
        return new CBTAccountSession(
            SessionBase.MakeSID(), DateTime.Now, this.AccountSID
            , SessionState.SessionStateValue.Opened
            , Token.NewValue()
            , (string)null
            );
    }
    #endregion
    #region 业务方法
    /// <summary>
    /// 检查（消息）会话集合是否存在对象处于打开状态
    /// </summary>
    /// <returns>存在->true</returns>
    public bool ExistsOpenSessions()
    {
        // True once any session in the list reports IsOpenned().
        return this.Sessions.Exists(delegate(CBTAccountSession session)
        { return session.IsOpenned(); }); ;
    }
    /// <summary>
    /// 获得（消息）会话集合中的_第一个_处于打开状态的对象
    /// </summary>
    /// <returns>第一个处于打开状态的会话</returns>
    public CBTAccountSession GetFirstOpennedSession()
    {
        // Scans in list order and returns the first session whose IsOpenned() is true.
        return this.Sessions.Find(delegate(CBTAccountSession session)
        { return session.IsOpenned(); });
    }
    #endregion
}
}
