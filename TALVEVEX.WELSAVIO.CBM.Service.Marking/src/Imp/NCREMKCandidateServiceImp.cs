/*
 * Reads test-run candidate rows through the CBT candidate DAO and turns each one into an
 * NCREMKCandidate that carries only the candidate SID and test code. Single lookups go by SID or
 * by test code. List lookups read rows one by one from a DAO data reader, and two of them narrow
 * the rows with raw SQL filter text built from a province code. Marking SIDs and test-run SIDs are
 * the same strings, so the SID conversion methods return their input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TelleRio.SubSystem.CBT.DAL.Entity;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp
{
    public class NCREMKCandidateServiceImp : INCREMKCandidateService
    {
        private ICBTTRDAOFactory cbtTRDAOFactory;
        private INCRECBMMKDAOFactory cbmMKDAOFactory;

        public NCREMKCandidateServiceImp(ICBTTRDAOFactory cbtTRDAOFactory,INCRECBMMKDAOFactory cbmMKDAOFactory)
        {
            this.cbtTRDAOFactory = cbtTRDAOFactory;
            this.cbmMKDAOFactory = cbmMKDAOFactory;
        }

        /// <summary>
        /// Asks the factory for a DAO on every call, so each lookup below fetches its own.
        /// </summary>
        protected ICBTTRCandidateDAO GetCBTTRCandidateDAO()
        {
            return cbtTRDAOFactory.GetCBTTRCandidateDAO();
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. ab'c
        /// becomes ab''c; null is turned into the empty string first.
        /// </summary>
        protected static string EscapeSqlLiteral(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// If the DAO hands back null, the lookup returns null instead of throwing.
        /// </summary>
        protected NCREMKCandidate MakeMKCandidateFromEntity(CBT_TR_CANDIDATE entityTRCandidate)
        {
            if (entityTRCandidate == null)
                return null;

            return new NCREMKCandidate(entityTRCandidate.CANDIDATE_SID, entityTRCandidate.TEST_CODE);
        }

        /// <summary>
        /// Marking and test-run candidate SIDs are identical, so this forwards straight to the
        /// test-run lookup.
        /// </summary>
        public NCREMKCandidate GetMKCandidateBySID(string mkTestingSID, string mkCandidateSID)
        {
            return GetMKCandidateByTRCandidateSID(mkTestingSID, mkCandidateSID);
        }
        public NCREMKCandidate GetMKCandidateByTRCandidateSID(string trTestingSID, string trCandidateSID)
        {
            ICBTTRCandidateDAO trCandidateDAO = GetCBTTRCandidateDAO();
            // The DAO takes the candidate SID before the testing SID, the reverse of this method's
            // parameter order.
            CBT_TR_CANDIDATE entityCandidate = trCandidateDAO.LoadCandidateBySID(trCandidateSID, trTestingSID);
            return MakeMKCandidateFromEntity(entityCandidate);
        }
        public NCREMKCandidate GetMKCandidateByTRCandidateTestCode(string trTestingSID, string testCode)
        {
            ICBTTRCandidateDAO trCandidateDAO = GetCBTTRCandidateDAO();
            CBT_TR_CANDIDATE entityCandidate = trCandidateDAO.LoadCandidateByTestCode(testCode, trTestingSID);
            return MakeMKCandidateFromEntity(entityCandidate);
        }

        public List<NCREMKCandidate> GetMKCandidatesByTRAssessmentSID(string trTestingSID, string trAssessmentSID)
        {
            List<NCREMKCandidate> mkCandidates = new List<NCREMKCandidate>();

            ICBTTRCandidateDAO trCandidateDAO = GetCBTTRCandidateDAO();
            // The using block disposes the reader even if a read throws; candidates are added in
            // the order the reader yields them.
            using (CBTTestingRunCandidateEntityDataReaderBase reader = trCandidateDAO.LoadCandidatesByAssessmentSID(trTestingSID, trAssessmentSID))
            {
                while (reader.Read())
                {
                    mkCandidates.Add(MakeMKCandidateFromEntity(reader.ReadCandidate()));
                }
            }

            return mkCandidates;
        }

        public List<NCREMKCandidate> GetMKCandidatesByTRAssessmentSIDAndProvince(string trTestingSID, string trAssessmentSID, string provinceCode)
        {
            List<NCREMKCandidate> mkCandidates = new List<NCREMKCandidate>();

            ICBTTRCandidateDAO trCandidateDAO = GetCBTTRCandidateDAO();
            // SQL SUBSTRING is 1-based, so this compares the fifth and sixth characters of
            // TEST_CODE with the province code: a code whose characters 5 and 6 are 11 matches
            // provinceCode 11.
            using (CBTTestingRunCandidateEntityDataReaderBase reader = trCandidateDAO.LoadCandidatesByAssessmentSIDWithFilterText(trTestingSID, trAssessmentSID, string.Format("SUBSTRING(TEST_CODE,5,2)='{0}'", EscapeSqlLiteral(provinceCode))))
            {
                while (reader.Read())
                {
                    mkCandidates.Add(MakeMKCandidateFromEntity(reader.ReadCandidate()));
                }
            }

            return mkCandidates;
        }
        public List<NCREMKCandidate> GetNotExistInPAPER_RESULTSCandidatesByProvince(string trTestingSID, string provinceCode)
        {
            List<NCREMKCandidate> mkCandidates = new List<NCREMKCandidate>();

            ICBTTRCandidateDAO trCandidateDAO = GetCBTTRCandidateDAO();
            // Uses the same province slice as above, further limited to candidates whose SID does
            // not appear in the candidate column of the paper-results table, that is, candidates
            // with no paper result recorded.
            using (CBTTestingRunCandidateEntityDataReaderBase reader = trCandidateDAO.LoadCandidatesByFilterText(trTestingSID, string.Format("SUBSTRING(TEST_CODE,5,2)='{0}' and candidate_sid not in (select candidate from WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS)", EscapeSqlLiteral(provinceCode))))
            {
                while (reader.Read())
                {
                    mkCandidates.Add(MakeMKCandidateFromEntity(reader.ReadCandidate()));
                }
            }

            return mkCandidates;
        }

        /// <summary>
        /// Candidates come back in the order of the SIDs given; SIDs with no candidate row are left out.
        /// </summary>
        public NCREMKCandidateList GetMKCandidatesByTRCandidateSIDs(IEnumerable<string> trCandidateSIDs, string trTestingSID)
        {
            // trCandidateSIDs is enumerated twice, once by the DAO and once by the loop, so it
            // must yield the same SIDs both times; a SID listed twice appears twice in the result.
            Dictionary<string, CBT_TR_CANDIDATE> entities = GetCBTTRCandidateDAO().LoadCandidatesBySIDs(trTestingSID, trCandidateSIDs);
            NCREMKCandidateList mkCandidates = new NCREMKCandidateList();
            foreach (string trCandidateSID in trCandidateSIDs)
            {
                if (entities.TryGetValue(trCandidateSID, out CBT_TR_CANDIDATE entity))
                {
                    mkCandidates.Add(MakeMKCandidateFromEntity(entity));
                }
            }
            return mkCandidates;
        }

        public string GetMKCandidateSIDByTRCandidateSID(string trCandidateSID)
        {
            return trCandidateSID;
        }

        public string GetTRCandidateSIDByMKCandidateSID(string mkCandidateSID)
        {
            return mkCandidateSID;
        }
    }
}
