/*
 * Flat, string-only copy of a test candidate for exchange such as serialization.
 * FromTestingRunCandidate flattens a TRCandidate and replaces its testing object with that
 * testing's SID. ToTestingRunCandidate rebuilds the candidate and resolves the SID back to a
 * testing object through an ITRTestingSource. Both map null input to null.
 */
using TelleRio.SubSystem.CBT.TestingRun.Testing;

namespace TelleRio.SubSystem.CBT.TestingRun.Candidate {
    /// <summary>
    /// 测试考生数据包（通常用于信息交互，如序列化）
    /// </summary>
    /// <remarks>
    /// FSM级别：LL
    /// </remarks>
    public class TRCandidateDataBundle {

        #region 主体属性

        public string SID;

        public string XM;

        public string TestCode;

        public string IDCode;

        public string PhotoDataName;

        public string AttrVals;

        /// <summary>
        /// Holds only the SID of the candidate's testing. The testing object itself is looked up
        /// again when the candidate is rebuilt.
        /// </summary>
        public string TestingSID;

        #endregion

        #region 方法

        public static TRCandidateDataBundle FromTestingRunCandidate(TRCandidate candidate) {
            if(candidate == null) {
                return null;
            } else {
                return new TRCandidateDataBundle(){   
                    SID = candidate.SID,
                    XM = candidate.XM,
                    TestCode = candidate.TestCode,
                    IDCode = candidate.IDCode, 
                    PhotoDataName = candidate.PhotoDataName,
                    AttrVals = candidate.AttrVals,
                    TestingSID = candidate.GetTestingSID()
                };
            }
        }

        public static TRCandidate ToTestingRunCandidate(TRCandidateDataBundle dataBundle, ITRTestingSource testingSource) {
            if (dataBundle == null) {
                return null;
            } else {
                // testingSource is checked only in debug builds; in release builds a null source
                // fails at the GetTRTestingBySID call below.
                System.Diagnostics.Debug.Assert(testingSource != null);
                // AttrVals is not a constructor argument, so it is copied through the object
                // initializer after construction.
                return new TRCandidate(
                    dataBundle.SID,
                    dataBundle.XM,
                    dataBundle.TestCode,
                    dataBundle.IDCode,
                    dataBundle.PhotoDataName,
                    testingSource.GetTRTestingBySID(dataBundle.TestingSID)
                ){
                    AttrVals = dataBundle.AttrVals
                };
            }
        }

        #endregion
    }
}
