/*
 * Holds one testing-run session: its identity, creation data, session and using states, current
 * token, the testing it serves, and the traces and actions recorded under it. The static factories
 * rebuild sessions from stored state or a bare SID without a token, while two constructors draw a
 * fresh SID and token. Each trace created takes the token current at that moment, so
 * NewCurrentToken affects only later traces. The session process is built lazily on the first read
 * of SessionProcess.
 */
#region Using Directives

using static TelleRio.Biz.DataField.UsingState;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.Model.Session;
using static TelleRio.SubSystem.CBT.Model.Session.SessionState;
using TelleRio.SubSystem.CBT.TestingRun.Host;
using System;
#endregion

namespace TelleRio.SubSystem.CBT.TestingRun.Session
{
    public class TRSession : SessionBase
    {
        #region Public Methods

        /// <summary>
        /// Token.NewValue supplies each new token; it is used by the generating constructors and
        /// NewCurrentToken.
        /// </summary>
        private static String MakeToken()
        {
            return Token.NewValue();
        }

        /// <summary>
        /// Rebuilds a session from a stored integer state, which SessionState.ConvertFromInteger
        /// maps; creator, token and testing SID are null, and TestingVersion is Int32.MinValue.
        /// </summary>
        public static TRSession MakeWithStatUsage(String sid, DateTime createTime, Int32 state)
        {
            return new TRSession(sid, createTime, null,
                TelleRio.SubSystem.CBT.Model.Session.SessionState.ConvertFromInteger(state), UsingStateValue.Serving, null,
                null, Int32.MinValue);
        }

        /// <summary>
        /// Wraps a known SID with the current local time and the Init state, so IsOpenned is false
        /// until SessionState becomes Opened; no token is generated.
        /// </summary>
        public static TRSession MakeWithSID(String sessionSID)
        {
            return new TRSession(sessionSID, DateTime.Now, null,
                SessionStateValue.Init, UsingStateValue.Serving, null,
                null, Int32.MinValue);
        }

        /// <summary>
        /// Every constructor ends here, which is where the trace and action lists are created
        /// empty.
        /// </summary>
        public TRSession(String sid, DateTime createTime,
            String createAccountSID, SessionStateValue sessionState, UsingStateValue usingState,
            String currentToken, String testingSID, Int32 testingVersion)
        {
            SID = sid;
            CreateTime = createTime;
            CreateAccountSID = createAccountSID;
            SessionState = sessionState;
            UsingState = usingState;
            CurrentToken = currentToken;
            TestingSID = testingSID;
            TestingVersion = testingVersion;
            SessionTraces = new TRSessionTraceList();
            SessionActions = new TRSessionActionList();
        }

        /// <summary>
        /// Generates a fresh SID and token but takes both states from the caller.
        /// </summary>
        public TRSession(DateTime createTime,
            String createAccountSID, SessionStateValue sessionState, UsingStateValue usingState,
            String testingSID, Int32 testingVersion)
            : this(MakeSID(), createTime, createAccountSID, sessionState, usingState, MakeToken(),
                testingSID, testingVersion)
        {
        }

        /// <summary>
        /// Generates a fresh SID and token and starts the session Opened and Serving, so IsOpenned
        /// and IsEnabled both return true.
        /// </summary>
        public TRSession(DateTime createTime, String createAccountSID, String testingSID, Int32 testingVersion)
            : this(MakeSID(), createTime, createAccountSID,
                SessionStateValue.Opened, UsingStateValue.Serving, MakeToken(),
                testingSID, testingVersion)
        {
        }

        #endregion Public Methods

        #region Public Properties

        public String SID { get; protected set; }

        public DateTime CreateTime { get; protected set; }

        public String CreateAccountSID { get; protected set; }

        public SessionStateValue SessionState
        {
            get { return _sessionState; }
            set { _sessionState = value; }
        }

        public UsingStateValue UsingState
        {
            get { return _usingState; }
            set { _usingState = value; }
        }
        /// <summary>
        /// 当前 SessionToken 值。
        /// </summary>
        public String CurrentToken { get; protected set; }

        /// <summary>
        /// 当前会话追溯记录 SID。
        /// <para>谨慎使用，内部数据一般由类中方法维护。</para>
        /// </summary>
        public String CurrentSessionTraceSID { get { return _currentSessionTraceSID; } set { _currentSessionTraceSID = value; } }

        /// <summary>
        /// 获取或构造新的会话运行进程描述数据。
        /// </summary>
        public TRSessionProcess SessionProcess
        {
            // The first read of a null field creates an empty process for this session and keeps
            // it; setting null makes the next read create a new one.
            get
            {
                if (_sessionProcess == null)
                {
                    _sessionProcess = CreateSessionProcess();
                }
                return _sessionProcess;
            }
            set
            {
                _sessionProcess = value;
            }
        }

        /// <summary>
        /// 会话追溯列表。
        /// </summary>
        public TRSessionTraceList SessionTraces { get; protected set; }

        public TRSessionActionList SessionActions { get; protected set; }

        /// <summary>
        /// 考试SID（原 ClientScreeningSID）。
        /// </summary>
        public String TestingSID { get { return _assessmentSID; } set { _assessmentSID = value; } }

        /// <summary>
        /// 测试运行版本号。
        /// <para>测试运行与时间轴的版本模型保持相同的设计。</para>
        /// </summary>
        public Int32 TestingVersion
        {
            get { return _testingVersion; }
            set { _testingVersion = value; }
        }

        #endregion Public Properties

        #region Public Methods

        public override String GetSID()
        {
            return SID;
        }

        public override DateTime GetCreateTime()
        {
            return CreateTime;
        }

        public override String GetCreateAccount()
        {
            return CreateAccountSID;
        }

        public override SessionStateValue GetSessionState()
        {
            return SessionState;
        }

        public override SessionToken GetCurrentToken()
        {
            // Builds a new SessionToken from the stored string on each call.
            return SessionToken.MakeFromValue(CurrentToken);
        }

        public override SessionTraceBase GetCurrentTraceBase()
        {
            return GetCurrentTrace();
        }

        /// <summary>
        /// Converts the typed lists to the base collection interfaces that SessionBase exposes.
        /// </summary>
        public override ISessionTraceCollection GetSessionTraces()
        {
            return SessionTraces.ToBaseSessionTraces();
        }

        public override ISessionActionCollection GetSessionActions()
        {
            return SessionActions.ToBaseSessionActions();
        }

        /// <summary>
        /// Replaces the token; traces created earlier keep the token they were given, and only
        /// traces created afterwards carry the new one.
        /// </summary>
        public virtual String NewCurrentToken()
        {
            CurrentToken = MakeToken();
            return CurrentToken;
        }

        public virtual Boolean IsOpenned()
        {
            // Only Opened counts; Init and every other state return false.
            return (SessionState == SessionStateValue.Opened);
        }

        public virtual Boolean IsEnabled()
        {
            // Only the Serving using state counts as enabled.
            return (UsingState == UsingStateValue.Serving);
        }

        public TRSessionTrace GetCurrentTrace()
        {
            // Picks the current trace through the list's GetLastCreate; CurrentSessionTraceSID is
            // not consulted.
            return SessionTraces.GetLastCreate();
        }

        public TRSessionTrace CreateSessionTrace(TRHost host, DateTime createTime)
        {
            // The trace gets a new SID, the caller's time, this session, the token current now and
            // the host's SID, so host must not be null.
            var trace = new TRSessionTrace(SessionTraceBase.MakeSID(), createTime, this, CurrentToken, host.GetSID());
            SessionTraces.Add(trace);
            return trace;
        }

        public TRSessionProcess CreateSessionProcess()
        {
            return TRSessionProcess.MakeEmpty(this);
        }

        public bool EqualsSID(String sessionSID)
        {
            // Compares through Identifier.EqualSID rather than plain string equality.
            return Identifier.EqualSID(SID, sessionSID);
        }

        /// <summary>
        /// 存在会话进程？
        /// </summary>
        /// <returns></returns>
        public bool ExistsSessionProcess()
        {
            // Checks the field directly, because the getter creates a process when none exists.
            return (_sessionProcess != null);
        }

        #endregion Public Methods

        #region Private Fields

        private TRSessionProcess _sessionProcess;
        private String _currentSessionTraceSID;
        private SessionStateValue _sessionState;
        private UsingStateValue _usingState;
        private String _assessmentSID;
        private Int32 _testingVersion;

        #endregion Private Fields

    }
    /// <summary>
    /// 一个具体类型的会话追溯数据源。
    /// </summary>
    public class ObjectTestingRunSessionTraceSource : ITRSessionTraceSource
    {
        #region Public Properties

        public TRSessionTrace SessionTrace { get { return _sessionTrace; } set { _sessionTrace = value; } }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Serves a single held trace: it is returned only when its SID matches, and a null trace
        /// or any other SID yields null.
        /// </summary>
        public TRSessionTrace GetTestingRunSessionTraceBySID(String sessionTraceSID)
        {
            if (SessionTrace==null || !SessionTrace.EqualsSID(sessionTraceSID))
            {
                return null;
            }
            return SessionTrace;
        }

        #endregion Public Methods

        /// <summary>
        /// The wrapped trace may be null, in which case every lookup returns null.
        /// </summary>
        public ObjectTestingRunSessionTraceSource(TRSessionTrace sessionTrace)
        {
            SessionTrace = sessionTrace;
        }

        private TRSessionTrace _sessionTrace;
    }
}
