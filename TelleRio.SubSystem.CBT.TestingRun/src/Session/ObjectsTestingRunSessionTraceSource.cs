/*
 * ITRSessionTraceSource over an in-memory sequence of session traces. A lookup scans the sequence
 * and returns the first trace whose SID matches, or null.
 */
using System;
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.TestingRun;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.Biz.Model.BaseData.Apply;
using TelleRio.Biz.Contract.Directory.Testing.Package;

namespace TelleRio.SubSystem.CBT.TestingRun.Session {
    /// <summary>
    /// 基于对象的测试会话数据源
    /// </summary>
    /// <remarks>
    /// FSM级别：LL
    /// </remarks>
    public class ObjectsTestingRunSessionTraceSource : ITRSessionTraceSource {

        #region 构造

        private IEnumerable<TRSessionTrace> sessionTraces;

        /// <summary>
        /// 基于对象的测试会话数据源
        /// </summary>
        /// <param name="sessionTraces">测试会话对象集合</param>
        public ObjectsTestingRunSessionTraceSource(IEnumerable<TRSessionTrace> sessionTraces) {
            // Goes through the property setter, so a null sequence is rejected at construction as
            // well.
            SessionTraces = sessionTraces;
        }

        #endregion
        #region 属性

        /// <summary>
        /// The sequence is stored as given and enumerated afresh on each lookup, so later changes
        /// to it are visible.
        /// </summary>
        public IEnumerable<TRSessionTrace> SessionTraces {
            get { return sessionTraces; }
            set {
                if (value == null) {
                    throw new ArgumentNullException("SessionTrace");
                }
                sessionTraces = value;
            }
        }

        #endregion
        #region ITRSessionTraceSource

        /// <summary>
        /// Linear scan: with duplicate SIDs the first one wins, and no match returns null.
        /// </summary>
        public TRSessionTrace GetTestingRunSessionTraceBySID(string sessionTraceSID) {
            foreach (TRSessionTrace t in SessionTraces) {
                if (t.EqualsSID(sessionTraceSID)) {
                    return t;
                }
            }
            return null;

        }

        #endregion

    }

}
