/*
 * Implements lookups on the mkCandidates registry, which is keyed first by testing SID and holds
 * that testing's candidates. Single lookups scan the registry of one testing, and the batch lookup
 * calls the single-SID lookup once per SID and drops any misses. A marking candidate SID and a
 * real candidate SID are the same string. The assessment-based and province-based queries throw
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TelleRio.Infrastructure.DataType;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp
{
    /// <summary>
    /// 考生缓存服务的查询: the cache holds candidates by testing only, so lookups by assessment,
    /// province or stored results are not supported here.
    /// </summary>
    public partial class NCREMKCandidateCacheServiceImp
    {
        public NCREMKCandidate GetMKCandidateByTRCandidateTestCode(string trTestingSID, string testCode)
        {
            // A testing that has no registry yet yields null, and so does a test code that matches
            // no candidate.
            Registry<NCREMKCandidate> mkCandidatesOfTesting = this.mkCandidates.GetRegistObj(trTestingSID);
            if (mkCandidatesOfTesting == null)
            {
                return null;
            }
            // This is a linear scan using ordinal, case-sensitive equality. If test codes repeat,
            // the first candidate the registry enumerates is returned.
            foreach (NCREMKCandidate mkCandidate in mkCandidatesOfTesting.EnumRegistObjs())
            {
                if (string.Equals(mkCandidate.TestCode, testCode))
                {
                    return mkCandidate;
                }
            }
            return null;
        }

        /// <summary>
        /// The result follows the order of trCandidateSIDs, and a SID listed twice is added twice.
        /// A null sequence throws as soon as the foreach starts.
        /// </summary>
        public NCREMKCandidateList GetMKCandidatesByTRCandidateSIDs(IEnumerable<string> trCandidateSIDs, string trTestingSID)
        {
            NCREMKCandidateList result = new NCREMKCandidateList();
            foreach (string trCandidateSID in trCandidateSIDs)
            {
                NCREMKCandidate mkCandidate = GetMKCandidateByTRCandidateSID(trTestingSID, trCandidateSID);
                if (mkCandidate != null)
                {
                    result.Add(mkCandidate);
                }
            }
            return result;
        }

        /// <summary>
        /// This is an identity mapping: both conversions return their argument unchanged, because
        /// the two kinds of SID share one value.
        /// </summary>
        public string GetMKCandidateSIDByTRCandidateSID(string trCandidateSID)
        {
            return trCandidateSID;
        }

        public string GetTRCandidateSIDByMKCandidateSID(string mkCandidateSID)
        {
            return mkCandidateSID;
        }

        public List<NCREMKCandidate> GetMKCandidatesByTRAssessmentSID(string trTestingSID, string trAssessmentSID)
        {
            throw new NotSupportedException();
        }

        public List<NCREMKCandidate> GetMKCandidatesByTRAssessmentSIDAndProvince(string trTestingSID, string trAssessmentSID, string provinceCode)
        {
            throw new NotSupportedException();
        }

        public List<NCREMKCandidate> GetNotExistInPAPER_RESULTSCandidatesByProvince(string trTestingSID, string provinceCode)
        {
            throw new NotSupportedException();
        }
    }
}
