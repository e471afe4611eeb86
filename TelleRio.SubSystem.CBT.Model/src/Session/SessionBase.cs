/*
 * Defines the abstract session contract. Subclasses supply the SID, creation time, creating
 * account, state, current token, current trace, and the collections of traces and actions. The
 * class holds no state of its own, so every value comes from subclass implementations. Two static
 * helpers produce a fresh SID and a creation timestamp for use when a new session is built.
 */
using System;


using TelleRio.Infrastructure.DataType;


using TelleRio.Biz.Model.Assessment;
using TelleRio.Biz.Model.Candidate;
using TelleRio.Biz.Model.Paper;
using TelleRio.Biz.Model.Testing;
using TelleRio.Biz.Model.Trace;

using TelleRio.Biz.Contract.Assessment;
using TelleRio.Biz.Contract.Candidate;
using TelleRio.Biz.Contract.Paper;
using TelleRio.Biz.Contract.Testing;
using TelleRio.Biz.Contract.Trace;

using TelleRio.SubSystem.CBT.Model.Candidate;
using TelleRio.SubSystem.CBT.Model.Assessment;
using TelleRio.SubSystem.CBT.Model.Paper;
using TelleRio.SubSystem.CBT.Model.Testing;
using TelleRio.SubSystem.CBT.Model.Trace;

namespace TelleRio.SubSystem.CBT.Model.Session
{
    /// <summary>
    /// 表示会话的类，此类是一个抽象类。
    /// </summary>
    public abstract class SessionBase
    {
        /// <summary>
        /// Empty constructor; nothing is initialized at this level.
        /// </summary>
        public SessionBase() : base() { }


        /// <summary>
        /// 获取会话SID。
        /// </summary>
        /// <returns>会话SID。</returns>
        public abstract String GetSID();

        /// <summary>
        /// 获取会话创建时间。
        /// </summary>
        /// <returns>会话创建时间。</returns>
        public abstract DateTime GetCreateTime();

        /// <summary>
        /// 获取会话创建账户SID。
        /// </summary>
        /// <returns>会话创建账户SID。</returns>
        public abstract String GetCreateAccount();

        /// <summary>
        /// 获取会话状态。
        /// </summary>
        /// <returns>会话状态。</returns>
        public abstract SessionState.SessionStateValue GetSessionState();


        /// <summary>
        /// 获取当前会话令牌。
        /// </summary>
        /// <returns>当前会话令牌。</returns>
        /// <remarks>
        /// 通常情况下，会话正常时，会话令牌存在；会话关闭时，会话令牌为空。
        /// </remarks>
        public abstract SessionToken GetCurrentToken();


        /// <summary>
        /// 获取会话跟踪。
        /// </summary>
        /// <returns>会话跟踪。</returns>
        public abstract SessionTraceBase GetCurrentTraceBase();

        /// <summary>
        /// 获取会话跟踪集合。
        /// </summary>
        /// <returns>会话跟踪集合。</returns>
        public abstract ISessionTraceCollection GetSessionTraces();


        /// <summary>
        /// 获取会话操作集合。
        /// </summary>
        /// <returns>会话操作集合。</returns>
        public abstract ISessionActionCollection GetSessionActions();



        /// <summary>
        /// 产生新的ID。
        /// </summary>
        /// <returns>ID。</returns>
        public static String MakeSID()
        {
            // Delegates to SIDObject.NewSID, so the format and uniqueness of session SIDs follow
            // that helper.
            return SIDObject.NewSID();
        }

        /// <summary>
        /// 产生新的创建时间。
        /// </summary>
        /// <returns>创建时间。</returns>
        public static DateTime MakeCreateTime()
        {
            // Uses local time through DateTime.Now, not UTC, so comparing these times with UTC
            // values needs a conversion.
            return DateTime.Now;
        }
    }
}
