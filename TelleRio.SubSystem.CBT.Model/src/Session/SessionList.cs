/*
 * A plain list of sessions that also implements ISessionCollection and adds nothing beyond the two
 * List constructors.
 */
using System.Collections.Generic;

using TelleRio.Biz.Contract.Test;

using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.Model.Session
{
    /// <summary>
    /// 表示会话列表的类，此类是一个集合类。
    /// </summary>
    public class SessionList : List<SessionBase>, ISessionCollection
    {
        public SessionList() : base() { }

        /// <summary>
        /// Copies the elements of the given sequence into the new list.
        /// </summary>
        public SessionList(IEnumerable<SessionBase> collection) : base(collection) { }
    }
}
