/*
 * Converts candidate records between the database entity WELSAVIO_TEST_CANDIDATE and the model
 * WELSAVIOTestCandidate, in both directions. Each direction copies the same six values
 * positionally into the target type's constructor. A null single item maps to null.
 */
using System.Collections.Generic;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using TALVEVEX.WELSAVIO.CBT.Model.Candidate;

namespace TALVEVEX.WELSAVIO.CBT.DAL.Adaption
{
    public static class WELSAVIOTestCandidateFactory
    {
        public static WELSAVIOTestCandidate MakeCandidateFromEntity(WELSAVIO_TEST_CANDIDATE entityCandidate)
        {
            if (entityCandidate == null) return null;

            return new WELSAVIOTestCandidate(
                    entityCandidate.SID,
                    entityCandidate.ZKZH,
                    entityCandidate.BMH,
                    entityCandidate.XM,
                    entityCandidate.SFZH,
                    entityCandidate.PHOTO_DATA_NAME
                    );
        }

        /// <summary>
        /// Each element goes through MakeCandidateFromEntity, so a null element becomes a null
        /// entry in the list rather than being skipped; a null sequence throws in the foreach.
        /// </summary>
        public static WELSAVIOTestCandidateList MakeCandidatesFromEntities(IEnumerable<WELSAVIO_TEST_CANDIDATE> entityCandidates)
        {
            WELSAVIOTestCandidateList candidateList = new WELSAVIOTestCandidateList();

            foreach (WELSAVIO_TEST_CANDIDATE entityCandidate in entityCandidates)
                candidateList.Add(MakeCandidateFromEntity(entityCandidate));

            return candidateList;
        }

        public static WELSAVIO_TEST_CANDIDATE MakeEntityFromCandidate(WELSAVIOTestCandidate candidate)
        {
            if (candidate == null) return null;

            WELSAVIO_TEST_CANDIDATE entityCandidate = new WELSAVIO_TEST_CANDIDATE(
                candidate.SID,
                candidate.Zkzh,
                candidate.Bmh,
                candidate.Xm,
                candidate.Sfzh,
                candidate.PhotoDataName
                );

            return entityCandidate;
        }
    }
}
