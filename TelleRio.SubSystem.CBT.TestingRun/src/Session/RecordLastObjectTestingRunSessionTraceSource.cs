/*
 * Wraps another ITRSessionTraceSource and remembers the result of the latest lookup made through
 * it.
 */
using System;
using TelleRio.SubSystem.CBT.TestingRun;

namespace TelleRio.SubSystem.CBT.TestingRun.Session {
    /// <summary>
    /// 基于测试会话数据源的记录最后一次测试会话对象数据源
    /// </summary>
    public class RecordLastObjectTestingRunSessionTraceSource : ITRSessionTraceSource {

        #region 构造

        private ITRSessionTraceSource sessionTraceSource;

        /// <summary>
        /// Rejects a null inner source up front, so lookups never reach a null reference.
        /// </summary>
        public RecordLastObjectTestingRunSessionTraceSource(ITRSessionTraceSource sessionTraceSource) {
            if (sessionTraceSource == null) {
                throw new ArgumentNullException("sessionTraceSource");
            }
            this.sessionTraceSource = sessionTraceSource;
        }

        #endregion

        #region 属性

        /// <summary>
        /// 最后记录的一次获取的测试会话对象
        /// </summary>
        public TRSessionTrace LastRecord {
            // Null until the first lookup.
            get;
            protected set;
        }

        #endregion

        #region ITRSessionTraceSource

        /// <summary>
        /// LastRecord is overwritten on every call, including with null when nothing is found, so
        /// it reflects the last call, not the last successful one.
        /// </summary>
        public TRSessionTrace GetTestingRunSessionTraceBySID(string sessionTraceSID) {
            this.LastRecord = sessionTraceSource.GetTestingRunSessionTraceBySID(sessionTraceSID);
            return LastRecord;
        }

        #endregion
    }

}
