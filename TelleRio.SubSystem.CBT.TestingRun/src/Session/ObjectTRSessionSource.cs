/*
 * ITRSessionSource over a single in-memory session: a lookup returns that session only when the
 * SID matches, and null otherwise. Matching is left to TRSession.EqualsSID.
 */
using TelleRio.SubSystem.CBT.TestingRun;
using TelleRio.SubSystem.CBT.TestingRun.Candidate;
using TelleRio.SubSystem.CBT.TestingRun.CandidateAssessment;
using TelleRio.SubSystem.CBT.TestingRun.Exception;
using static TelleRio.Biz.DataField.UsingState;
using TelleRio.Biz.Model.BaseData.Apply;

namespace TelleRio.SubSystem.CBT.TestingRun.Session {
    public class ObjectTRSessionSource : ITRSessionSource {

        #region 构造

        /// <param name="session">会话</param>
        public ObjectTRSessionSource(TRSession session) {
            this.Session = session;
        }

        #endregion
        #region 属性

        /// <summary>
        /// 会话
        /// </summary>
        public TRSession Session { get; protected set; }

        #endregion
        #region ITRSessionSource

        public TRSession GetTRSessionBySID(string sessionSID) {
            // A null Session gives null for every SID, so the source can be built before a session
            // exists.
            if(this.Session == null || !this.Session.EqualsSID(sessionSID)) {
                return null;
            } else {
                return this.Session;
            }
        }

        #endregion

    }

}
