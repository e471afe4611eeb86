/*
 * Holds a flat copy of one candidate's paper result. It carries the marking SIDs for candidate,
 * testing, assessment and paper, a few scalar values, a list of unit result copies and an optional
 * NCREMKTRContext. The TR getters read the context and return null when it is absent, so callers
 * need not test it themselves. Unit results are found by SID with a linear search over the list.
 */
using System;
using System.Collections.Generic;
using TelleRio.Infrastructure.DataType;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class NCREMKCandidatePaperResultSimple
    {
        public string SID;
        public string MKCandidateSID;
        public string MKTestingSID;
        public string MKAssessmentSID;
        public string MKPaperSID;
        public string TopicNo;
        public int Dlcs;
        /// <summary>
        /// Defaults to DateTime.MinValue so that an unset value differs from any real time. The
        /// full constructor overwrites it.
        /// </summary>
        public DateTime Jssj = DateTime.MinValue;
        public float Emfs;
        public string AssessmentCode;
        public string ProvinceCode;
        /// <summary>
        /// Created empty by both constructors; the full constructor reaches it through this().
        /// </summary>
        public List<NCREMKCandidateUnitResultSimple> MKCandidateUnitResults;
        /// <summary>
        /// May be null, and every GetTR method then returns null.
        /// </summary>
        public NCREMKTRContext MKTRContext;
        public NCREMKCandidatePaperResultSimple()
        {
            this.MKCandidateUnitResults = new List<NCREMKCandidateUnitResultSimple>();
        }
        public NCREMKCandidatePaperResultSimple(string sid,
            string mkCandidateSID, string mkTestingSID, string mkAssessmentSID,
            string mkPaperSID, string topicNo, int dlcs,
            DateTime jssj, float emfs, string assessmentCode, string provinceCode,
            NCREMKTRContext mkTRContext)
            : this()
        {
            this.SID = sid;
            this.MKCandidateSID = mkCandidateSID;
            this.MKTestingSID = mkTestingSID;
            this.MKAssessmentSID = mkAssessmentSID;
            this.MKPaperSID = mkPaperSID;
            this.TopicNo = topicNo;
            this.Dlcs = dlcs;
            this.Jssj = jssj;
            this.Emfs = emfs;
            this.AssessmentCode = assessmentCode;
            this.ProvinceCode = provinceCode;
            this.MKTRContext = mkTRContext;
        }
        public bool EqualsSID(string mkCandidatePaperResultSID)
        {
            return Identifier.EqualSID(SID, mkCandidatePaperResultSID);
        }

        public string GetCandidateSID()
        {
            return MKCandidateSID;
        }
        public string GetTestingSID()
        {
            return MKTestingSID;
        }
        public string GetAssessmentSID()
        {
            return MKAssessmentSID;
        }
        public string GetPaperSID()
        {
            return MKPaperSID;
        }

        /// <summary>
        /// Linear search with List.Find using Identifier.EqualSID. It returns the first matching
        /// unit result, or null when none matches.
        /// </summary>
        public NCREMKCandidateUnitResultSimple GetMKCandidateUnitResultBySID(string mkcurSID)
        {
            return this.MKCandidateUnitResults.Find(item => Identifier.EqualSID(item.SID, mkcurSID));
        }
        public string GetTRSessionSID()
        {
            // Every TR getter follows this pattern: a null context gives null, otherwise the
            // matching context field.
            return MKTRContext != null ? MKTRContext.TRSessionSID : null;
        }
        public string GetTRApplyAssessmentSID()
        {
            return MKTRContext != null ? MKTRContext.TRApplyAssessmentSID : null;
        }
        public string GetTRApplyAssessmentPaperSID()
        {
            return MKTRContext != null ? MKTRContext.TRApplyAssessmentPaperSID : null;
        }
        public string GetTRPaperSID()
        {
            return MKTRContext != null ? MKTRContext.TRPaperSID : null;
        }
        public string GetTRAssessmentSID()
        {
            return MKTRContext != null ? MKTRContext.TRAssessmentSID : null;
        }
        public string GetTRTestingSID()
        {
            return MKTRContext != null ? MKTRContext.TRTestingSID : null;
        }
        public string GetTRExamSID()
        {
            return MKTRContext != null ? MKTRContext.TRExamSID : null;
        }
    }
}
