/*
 * The base for test run session actions, each with a SID, a creation time and an owning session
 * trace. MakeSessionAction resolves the type name in this class's assembly and throws if it is
 * absent. It then creates the action through InstanceHelper with those three values. GetSession
 * reads the session from the trace.
 */
using System;
using TelleRio.SubSystem.CBT.Model.Session;
using TelleRio.Support.Functions;

namespace TelleRio.SubSystem.CBT.TestingRun.Session
{
    /// <summary>
    /// 测试运行会话操作基类：属于一个会话追溯，参数以Xml内容保存。
    /// </summary>
    public abstract class TRSessionActionBase : SessionActionBase
    {
        /// <summary>
        /// 按类型完整名称（本程序集中）构造会话操作，参数随后由 SetParamContent 填入。
        /// </summary>
        public static TRSessionActionBase MakeSessionAction(string typeFullName, string sid, DateTime createTime, TRSessionTrace sessionTrace)
        {
            return InstanceHelper.Create<TRSessionActionBase>(typeof(TRSessionActionBase).Assembly.GetType(typeFullName, true),
                sid, createTime, sessionTrace);
        }

        protected TRSessionActionBase(string sid, DateTime createTime, TRSessionTrace sessionTrace)
        {
            SID = sid;
            CreateTime = createTime;
            SessionTrace = sessionTrace;
        }

        public string SID { get; protected set; }

        public DateTime CreateTime { get; protected set; }

        public TRSessionTrace SessionTrace { get; protected set; }

        public TRSession GetSession()
        {
            // Throws if the action was built with a null trace.
            return SessionTrace.Session;
        }
    }
}
