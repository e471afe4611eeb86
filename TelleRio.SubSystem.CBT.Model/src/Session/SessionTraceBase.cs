/*
 * Abstract session trace base that supplies new trace SIDs through SIDObject.NewSID. It also
 * defines interfaces for collections of traces and of sessions, plus a List-based trace
 * collection. CBTAccountSession returns an empty instance of that list.
 */
using System.Collections.Generic;

using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.Model.Session
{
    /// <summary>
    /// 表示会话跟踪的类，此类是一个抽象类。
    /// </summary>
    public abstract class SessionTraceBase
    {
        public SessionTraceBase() : base() { }

        /// <summary>
        /// 产生新的会话跟踪SID。
        /// </summary>
        public static string MakeSID()
        {
            return SIDObject.NewSID();
        }
    }

    /// <summary>
    /// 会话跟踪集合
    /// </summary>
    public interface ISessionTraceCollection : IEnumerable<SessionTraceBase>
    {
    }

    /// <summary>
    /// 表示会话跟踪列表的类，此类是一个集合类。
    /// </summary>
    public class SessionTraceList : List<SessionTraceBase>, ISessionTraceCollection
    {
        public SessionTraceList() : base() { }

        /// <summary>
        /// The collection constructor copies the given items into the new list, and a null
        /// collection throws ArgumentNullException.
        /// </summary>
        public SessionTraceList(IEnumerable<SessionTraceBase> collection) : base(collection) { }
    }

    /// <summary>
    /// 会话集合
    /// </summary>
    public interface ISessionCollection : IEnumerable<SessionBase>
    {
    }
}
