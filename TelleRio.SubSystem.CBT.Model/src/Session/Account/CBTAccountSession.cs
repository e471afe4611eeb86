/*
 * Account-level session built from stored values: SID, creation time, creating account, state,
 * token string and current trace SID. It answers the SessionBase queries from those values. It
 * keeps no session traces: the current trace is null and the trace list is always empty. Its
 * actions live in a typed list and are converted for the base-typed accessor. Only SessionState
 * and CurrentSessionTraceSID can be set from outside after construction.
 */
using System;
using static TelleRio.SubSystem.CBT.Model.Session.SessionState;

namespace TelleRio.SubSystem.CBT.Model.Session.Account
{
    /// <summary>
    /// 考试账户会话。
    /// </summary>
    public class CBTAccountSession : SessionBase
    {
        public CBTAccountSession(string sid, DateTime createTime, string createAccountSID,
            SessionStateValue sessionState, string currentToken, string currentSessionTraceSID)
        {
            this.SID = sid;
            this.CreateTime = createTime;
            this.CreateAccountSID = createAccountSID;
            this.SessionState = sessionState;
            this.CurrentToken = currentToken;
            this.CurrentSessionTraceSID = currentSessionTraceSID;
            // The action list always starts empty, so even a freshly built session returns a
            // non-null collection from GetSessionActions.
            this.SessionActions = new CBTAccountSessionActionList();
        }

        public string SID { get; protected set; }

        public DateTime CreateTime { get; protected set; }

        public string CreateAccountSID { get; protected set; }

        public SessionStateValue SessionState { get; set; }

        public string CurrentToken { get; protected set; }

        public string CurrentSessionTraceSID { get; set; }

        public CBTAccountSessionActionList SessionActions { get; protected set; }

        /// <summary>
        /// 会话是否处于打开状态。
        /// </summary>
        public bool IsOpenned()
        {
            // Only the Opened state counts, and any other SessionStateValue returns false.
            return this.SessionState == SessionStateValue.Opened;
        }

        public override string GetSID()
        {
            return this.SID;
        }

        public override DateTime GetCreateTime()
        {
            return this.CreateTime;
        }

        public override string GetCreateAccount()
        {
            return this.CreateAccountSID;
        }

        public override SessionStateValue GetSessionState()
        {
            return this.SessionState;
        }

        public override SessionToken GetCurrentToken()
        {
            // No token object is stored; the saved string goes to SessionToken.MakeFromValue on
            // every call.
            return SessionToken.MakeFromValue(this.CurrentToken);
        }

        /// <summary>
        /// 账户会话不记录会话跟踪。
        /// </summary>
        public override SessionTraceBase GetCurrentTraceBase()
        {
            return null;
        }

        public override ISessionTraceCollection GetSessionTraces()
        {
            // A new empty list is returned on every call, which matches the null current trace
            // above.
            return new SessionTraceList();
        }

        public override ISessionActionCollection GetSessionActions()
        {
            // The typed action list is converted by ToBaseSessionActions so the base signature can
            // return it.
            return this.SessionActions.ToBaseSessionActions();
        }
    }

    /// <summary>
    /// 考试账户会话操作基类。
    /// </summary>
    public abstract class CBTAccountSessionActionBase : SessionActionBase
    {
    }
}
