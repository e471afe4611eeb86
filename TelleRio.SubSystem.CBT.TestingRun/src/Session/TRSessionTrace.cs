/*
 * A session trace: one use of a session, holding its SID, creation time, session, session token
 * and host SID. The type's static constructor registers the session action families before the
 * type is first used.
 */
using System;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.Model.Session;

namespace TelleRio.SubSystem.CBT.TestingRun.Session
{
    /// <summary>
    /// 测试运行会话追溯：会话在某台主机上的一次使用，记录当时的会话令牌。
    /// </summary>
    public class TRSessionTrace : SessionTraceBase
    {
        /// <summary>
        /// 会话操作族随会话追溯登记到 SessionActionFamily.Familys，按族编码还原会话操作时可用。
        /// </summary>
        static TRSessionTrace()
        {
            // RunClassConstructor runs TRSessionActionFamily's field initializers now if they have
            // not yet run. Without it, the families would stay unregistered until one of its
            // fields is read.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRSessionActionFamily).TypeHandle);
        }

        /// <summary>
        /// 只有SID有意义的会话追溯。
        /// </summary>
        public static TRSessionTrace MakeWithSID(String sessionTraceSID)
        {
            // The session is null here, so TRSessionActionBase.GetSession returns null for actions
            // on such a trace.
            return new TRSessionTrace(sessionTraceSID, DateTime.MinValue, null, null, null);
        }

        public TRSessionTrace(String sid, DateTime createTime, TRSession session, String sessionToken, String hostSID)
        {
            SID = sid;
            CreateTime = createTime;
            Session = session;
            SessionToken = sessionToken;
            HostSID = hostSID;
        }

        public String SID { get; protected set; }

        public DateTime CreateTime { get; protected set; }

        public TRSession Session { get; protected set; }

        public String SessionToken { get; protected set; }

        public String HostSID { get; protected set; }

        public String GetSID()
        {
            return SID;
        }

        public bool EqualsSID(String sessionTraceSID)
        {
            return Identifier.EqualSID(SID, sessionTraceSID);
        }
    }
}
