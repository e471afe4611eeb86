/*
 * List of TRSessionTrace objects with lookups by SID, by position and by creation time, plus
 * conversion to the base SessionTraceList. Position and creation time can disagree: GetLast
 * returns the last appended item, while GetLastCreate returns the one with the latest CreateTime.
 * Each lookup returns null when nothing matches or the list is empty.
 */
using TelleRio.SubSystem.CBT.Model.Session;
using System;
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.TestingRun.Session
{
    /// <summary>
    /// 用于保存那些启动 测试者应用程序 的会话的操作集合；
    /// 它们中，均是以前没有启动 测试者应用程序 的，现在才会启动；
    /// 它们中，有可能是代表着同一个会话，那么此时，它们中最后的那个，才是新的会话；
    /// </summary>
    public class TRSessionTraceList : List<TRSessionTrace>
    {
        public TRSessionTraceList() : base() { }
        public TRSessionTraceList(IEnumerable<TRSessionTrace> collection)
            : base(collection) { }

        #region · SessionTraceSID ·

        /// <summary>
        /// 根据 SessionTraceSID，来查找特定的那个 TRSessionTrace 对象；
        /// 如果没有找到，则返回 null；
        /// </summary>
        /// <param name="sessionTraceSID"></param>
        /// <returns></returns>
        public TRSessionTrace GetBySID( string sessionTraceSID )
        {
            // Ordinal, case-sensitive match on GetSID(). If several items share a SID, the first
            // in list order is returned.
            return this.Find(( item ) => { return string.Equals(item.GetSID(), sessionTraceSID); });
        }

        #endregion

        #region · 第一个 TRSessionTrace ·

        /// <summary>
        /// 获取此次集合中的第一个 TRSessionTrace 对象；
        /// 如果为 null，则表示此次集合为空；
        /// </summary>
        /// <returns></returns>
        public TRSessionTrace GetFirst()
        {
            return ( this.Count > 0 ) ? this[0] : null;
        }

        #endregion

        #region · 最后一个 TRSessionTrace ·

        /// <summary>
        /// 获取此次集合中的最后一个 TRSessionTrace 对象；
        /// 如果为 null，则表示此次集合为空；
        /// </summary>
        /// <returns></returns>
        public TRSessionTrace GetLast()
        {
            return ( this.Count > 0 ) ? this[this.Count - 1] : null;
        }

        #endregion

        #region · 最后一个创建的 Session Trace ·

        /// <summary>
        /// 获取此次集合中的最后创建的那个 TRSessionTrace 对象；
        /// 如果为 null，则表示此次集合为空；
        /// </summary>
        /// <returns></returns>
        public TRSessionTrace GetLastCreate()
        {
            TRSessionTrace retSessionTrace = null;
            // The strict '<' keeps the earlier item on ties: with create times t1, t3, t3 in that
            // order, the second item is returned.
            foreach (TRSessionTrace item in this )
            {
                if ( ( retSessionTrace == null )
                    || ( retSessionTrace.CreateTime < item.CreateTime ) )
                {
                    retSessionTrace = item;
                }
            }
            return retSessionTrace;
        }

        #endregion

        #region · ToBaseSessionTraces - 获取对象存储集合 ·

        public SessionTraceList ToBaseSessionTraces()
        {
            SessionTraceList retSessionTraces = new SessionTraceList();
            // Adds each item in list order to a new SessionTraceList; an empty list gives an empty
            // result, never null.
            foreach (TRSessionTrace item in this )
            {
                retSessionTraces.Add(item);
            }
            return retSessionTraces;
        }

        #endregion
    }
}
