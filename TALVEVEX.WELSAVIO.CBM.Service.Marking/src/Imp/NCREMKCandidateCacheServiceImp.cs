/*
 * Keeps marking candidates in memory in a two-level registry, keyed first by TR testing SID and
 * then by TR candidate SID. The constructors fill the registry for a single testing, and lookups
 * walk the outer level and then the inner one. Both lookup methods use their arguments as TR keys.
 */
using System.Collections.Generic;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TALVEVEX.WELSAVIO.CBM.Model;
using TelleRio.Infrastructure.DataType;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp
{
    /// <summary>
    /// 考生缓存服务，按Testing缓存MKCandidate
    /// </summary>
    public partial class NCREMKCandidateCacheServiceImp : INCREMKCandidateService
    {
        /// <summary>
        /// trTestingSID-trCandidateSID-mkCandidate
        /// </summary>
        private Registry<Registry<NCREMKCandidate>> mkCandidates;

        public NCREMKCandidateCacheServiceImp()
        {
            this.mkCandidates = new Registry<Registry<NCREMKCandidate>>();
        }

        public NCREMKCandidateCacheServiceImp(string trTestingSID, IEnumerable<NCREMKCandidate> mkCandidates)
            : this()
        {
            // The inner registry for the testing is registered before the loop so that each
            // GetRegistObj call inside the loop finds it.
            this.mkCandidates.Regist(trTestingSID, new Registry<NCREMKCandidate>());
            foreach (NCREMKCandidate mkCandidate in mkCandidates)
            {
                // Each candidate is keyed by its own TR candidate SID, so lookups must pass that
                // value rather than any other candidate id.
                this.mkCandidates.GetRegistObj(trTestingSID).Regist(mkCandidate.GetTRCandidateSID(), mkCandidate);
            }//End for
        }

        /// <summary>
        /// The outer key is the testing's TR testing SID, so later lookups for this testing must
        /// pass that same TR value.
        /// </summary>
        public NCREMKCandidateCacheServiceImp(NCREMKTesting mkTesting, IEnumerable<NCREMKCandidate> mkCandidates)
            : this(mkTesting.GetTRTestingSID(), mkCandidates)
        {
        }

        /// <summary>
        /// 根据SID获取考生，SID->TRCandidateSID，在Testing中唯一
        /// </summary>
        /// <param name="mkTestingSID"></param>
        /// <param name="mkCandidateSID"></param>
        /// <returns></returns>
        public NCREMKCandidate GetMKCandidateBySID(string mkTestingSID, string mkCandidateSID)
        {
            // Both SIDs are passed on unchanged as TR keys, so a hit needs them to equal the TR
            // testing and TR candidate SIDs used at construction.
            return this.GetMKCandidateByTRCandidateSID(mkTestingSID, mkCandidateSID);
        }

        /// <summary>
        /// 根据TR侧的CandidateSID、 TestSID，获取考生，在Testing中唯一
        /// </summary>
        /// <param name="trTestingSID"></param>
        /// <param name="trCandidateSID"></param>
        /// <returns></returns>
        public NCREMKCandidate GetMKCandidateByTRCandidateSID(string trTestingSID, string trCandidateSID)
        {
            Registry<NCREMKCandidate> mkCandidatesOfTesting = this.mkCandidates.GetRegistObj(trTestingSID);
            // When the outer registry yields null for the testing, the method returns null at once
            // instead of dereferencing it. Otherwise the inner lookup's result is returned as it
            // is.
            if (mkCandidatesOfTesting == null)
            {
                return null;
            }//End if
            return mkCandidatesOfTesting.GetRegistObj(trCandidateSID);
        }
    }
}
