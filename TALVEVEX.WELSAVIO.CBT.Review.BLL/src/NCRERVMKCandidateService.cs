/*
 * Supplies marking candidates in review mode, where the only real candidate is the one held by the
 * injected TRCandidateContext. Marking and testing-run candidate SIDs are treated as the same
 * string in both directions. Each candidate built here pairs an SID with a test code, and one of
 * the two always comes from the current candidate. Queries over groups of candidates by
 * assessment, by province, or by missing paper results throw NotSupportedException.
 */
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TALVEVEX.WELSAVIO.CBM.Service.Marking;
using TelleRio.SubSystem.CBT.Review.BLL;
using TelleRio.SubSystem.CBT.TestingRun.Candidate;

namespace TALVEVEX.WELSAVIO.CBT.Review.BLL
{
    /// <summary>
    /// 数据源是单机数据库时的评卷考生服务(非正式记录)
    /// </summary>
    public class NCRERVMKCandidateService : INCREMKCandidateService
    {
        private RVContext rvContext;
        private TRCandidateContext trCandidateContext;
        public NCRERVMKCandidateService(RVContext rvContext, TRCandidateContext trCandidateContext)
        {
            // Both contexts are kept as given. The candidate is read from trCandidateContext at
            // each call, so a change to its Candidate shows up in later results.
            this.rvContext = rvContext;
            this.trCandidateContext = trCandidateContext;
        }

        #region 评卷考生的服务接口实现
        #region GetMKCandidateBySID
        /// <summary>
        /// 根据评卷考生SID，获取对应的评卷考生实体类
        /// </summary>
        /// <param name="mkTestingSID">应试项目SID编号</param>
        /// <param name="mkCandidateSID">评卷考生SID编号</param>
        public NCREMKCandidate GetMKCandidateBySID(string mkTestingSID, string mkCandidateSID)
        {
            var trCandidate1 = trCandidateContext.Candidate;
            // The SID comes from the argument but the test code from the current candidate, so any
            // SID yields a candidate carrying that one test code. For example, "C9" gives a
            // candidate with SID "C9" and the current TestCode. mkTestingSID does not affect the
            // result.
            return new NCREMKCandidate(mkCandidateSID, trCandidate1.TestCode);
        }
        #endregion

        #region GetMKCandidateByTRCandidateSID
        /// <summary>
        /// 根据应试考生，返回该考生对应的评卷考生
        /// </summary>
        /// <param name="trTestingSID">应试项目的SID编号</param>
        /// <param name="trCandidateSID">应试考生的SID编号</param>
        public NCREMKCandidate GetMKCandidateByTRCandidateSID(string trTestingSID, string trCandidateSID)
        {
            // This delegation is valid because marking and testing-run candidate SIDs are the same
            // value here; see the identity mappings below.
            return GetMKCandidateBySID(trTestingSID, trCandidateSID);
        }
        #endregion

        /// <summary>
        /// 评卷模式只有当前考生: its SID stands for the test code given.
        /// </summary>
        public NCREMKCandidate GetMKCandidateByTRCandidateTestCode(string trTestingSID, string testCode)
        {
            // The mirror of GetMKCandidateBySID: the SID comes from the current candidate, the
            // test code from the argument.
            return new NCREMKCandidate(trCandidateContext.Candidate.SID, testCode);
        }

        public NCREMKCandidateList GetMKCandidatesByTRCandidateSIDs(System.Collections.Generic.IEnumerable<string> trCandidateSIDs, string trTestingSID)
        {
            NCREMKCandidateList rtn = new NCREMKCandidateList();
            // Builds one candidate per input SID, keeping order and duplicates, each with the
            // current candidate's test code. An empty input gives an empty list.
            foreach (string trCandidateSID in trCandidateSIDs)
            {
                rtn.Add(GetMKCandidateBySID(trTestingSID, trCandidateSID));
            }
            return rtn;
        }

        /// <summary>
        /// Identity mapping, e.g. "C001" maps to "C001". GetTRCandidateSIDByMKCandidateSID below is
        /// its exact inverse.
        /// </summary>
        public string GetMKCandidateSIDByTRCandidateSID(string trCandidateSID)
        {
            return trCandidateSID;
        }

        public string GetTRCandidateSIDByMKCandidateSID(string mkCandidateSID)
        {
            return mkCandidateSID;
        }

        /// <summary>
        /// Lists of candidates by assessment, province or stored results are not kept in review mode.
        /// </summary>
        public System.Collections.Generic.List<NCREMKCandidate> GetMKCandidatesByTRAssessmentSID(string trTestingSID, string trAssessmentSID)
        {
            throw new System.NotSupportedException();
        }

        public System.Collections.Generic.List<NCREMKCandidate> GetMKCandidatesByTRAssessmentSIDAndProvince(string trTestingSID, string trAssessmentSID, string provinceCode)
        {
            throw new System.NotSupportedException();
        }

        public System.Collections.Generic.List<NCREMKCandidate> GetNotExistInPAPER_RESULTSCandidatesByProvince(string trTestingSID, string provinceCode)
        {
            throw new System.NotSupportedException();
        }

        #endregion

    }
}
