/*
 * Groups one candidate's paper results with the candidate, testing and exam they belong to. It
 * exposes the paper results both as a concrete list and through
 * INCREMKCandidatePaperResultCollection. Its SID getters return null when a reference is unset,
 * which MakeFromFull relies on when copying.
 */
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class NCREMKCandidateResult
    {
        private NCREMKCandidatePaperResultList _mkCandidatePaperResults;

        private NCREMKCandidate _mkCandidate;

        private NCREMKTesting _mkTesting;

        private NCREMKExam _mkExam;

        public NCREMKCandidateResult()
        {
            // Starting with an empty list lets the full constructor call AddRange on it; passing a
            // null sequence there throws ArgumentNullException.
            MKCandidatePaperResults = new NCREMKCandidatePaperResultList();
        }

        public NCREMKCandidateResult(NCREMKCandidate mkCandidate, NCREMKTesting mkTesting, NCREMKExam mkExam, 
            IEnumerable<NCREMKCandidatePaperResult> mkCandidatePaperResults)
            : this()
        {
            MKCandidate = mkCandidate;
            MKTesting = mkTesting;
            MKExam = mkExam;
            MKCandidatePaperResults.AddRange(mkCandidatePaperResults);
        }

        public NCREMKCandidatePaperResultList MKCandidatePaperResults
        {
            get { return _mkCandidatePaperResults; }
            set { _mkCandidatePaperResults = value; }
        }

        public NCREMKCandidate MKCandidate
        {
            get { return _mkCandidate; }
            set { _mkCandidate = value; }
        }

        public NCREMKTesting MKTesting
        {
            get { return _mkTesting; }
            set { _mkTesting = value; }
        }

        public NCREMKExam MKExam
        {
            get { return _mkExam; }
            set { _mkExam = value; }
        }

        /// <summary>
        /// Returns the same list instance, so adds made through the interface change this result.
        /// </summary>
        public INCREMKCandidatePaperResultCollection GetMKCandidatePaperResults()
        {
            return MKCandidatePaperResults;
        }

        public string GetMKCandidateSID()
        {
            // Returns null rather than throwing when no candidate is set; the testing and exam
            // getters below follow the same rule.
            return MKCandidate != null ? MKCandidate.SID : null;
        }

        public string GetMKTestingSID()
        {
            return MKTesting != null ? MKTesting.SID : null;
        }
        
        public string GetMKExamSID()
        {
            return MKExam != null ? MKExam.SID : null;
        }

        // clear all mkunits (特殊需求，请慎重使用)
        public void ClearAllMKUnits()
        {
            // Clears only the MKUnit reference on every unit result of every paper result; scores,
            // details and the paper results themselves are kept.
            foreach (var mkCandidatePaperResult in MKCandidatePaperResults)
            {
                foreach (var mkCandidateUnitResult in mkCandidatePaperResult.MKCandidateUnitResults)
                {
                    mkCandidateUnitResult.MKUnit = null;
                }
            }
        }
    }
}
