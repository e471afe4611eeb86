/*
 * Converts between the stored candidate row CBT_TR_CANDIDATE and the in-test TRCandidate, copying
 * fields in matching order. The row keeps only the testing's SID, so reading a row needs the
 * TRTesting object from the caller, and writing one takes the SID from candidate.Testing.
 */
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.TestingRun.Candidate;
using TelleRio.SubSystem.CBT.TestingRun.Testing;
using TelleRio.Biz.DataField;

namespace TelleRio.SubSystem.CBT.DAL.Adaption
{
    /// <summary>
    /// 作答时考生实体与外界通信实体（后台模型实体）转换的工厂
    /// </summary>
    public class CBTTRCandidateFactory
    {
        /// <summary>
        /// Returns null for a null row; otherwise the stored integer photo-content using state is
        /// turned back into a UsingState.
        /// </summary>
        public static TRCandidate MakeCandidateFromEntity(CBT_TR_CANDIDATE entity_Candidate, TRTesting testing)
        {
            if (entity_Candidate == null)
                return null;

            return new TRCandidate(entity_Candidate.CANDIDATE_SID, entity_Candidate.XM, entity_Candidate.TEST_CODE, entity_Candidate.ID_CODE,
                entity_Candidate.ATTR_VALS, entity_Candidate.ATTR_VALS_ARRANGE, entity_Candidate.ATTR_VALS_REGION, entity_Candidate.PHOTO_DATA_NAME,
                UsingState.ConvertFromInteger(entity_Candidate.PHOTO_DATA_CONTENT_USING_STATE), testing);
        }

        /// <summary>
        /// Expects candidate and candidate.Testing to be non-null; the assertion checks Testing
        /// only in debug builds.
        /// </summary>
        public static CBT_TR_CANDIDATE MakeEntityFromCandidate(TRCandidate candidate)
        {
            System.Diagnostics.Debug.Assert(candidate.Testing != null);

            return new CBT_TR_CANDIDATE(candidate.SID, candidate.Testing.SID, candidate.XM, candidate.TestCode, 
                candidate.IDCode, candidate.AttrVals, candidate.AttrValsArrange, candidate.AttrValsRegion, 
                candidate.PhotoDataName, UsingState.ConvertToInteger(candidate.PhotoDataContentUsingState));
        }
    }
}
