/*
 * Records one candidate's paper result in a marking test. It links the candidate, testing,
 * assessment and paper, and holds TopicNo, Dlcs, Jssj, Emfs, the assessment and province codes,
 * the per-unit results and a test-run context. MakeWithUnsetPaper creates a result before any
 * paper is known, using the class defaults. GetAssessmentCode and GetProvinceCode read the two
 * codes out of the candidate's TestCode through WELSAVIOTestCode. The many Get...SID methods
 * return null for any link that is missing, so ids can be read from a partly filled result without
 * null checks.
 */
using System;
using TelleRio.Biz.Model.ExamAssessment;
using TelleRio.Biz.Model.Candidate;
using TelleRio.Biz.Model.Candidate.Test;
using TelleRio.Infrastructure.DataType;
using TALVEVEX.WELSAVIO.CBT.Model.Candidate;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class NCREMKCandidatePaperResult
    {
        /// <summary>
        /// These constants are the values MakeWithUnsetPaper uses when no paper exists yet: a null
        /// TopicNo, a Dlcs of 0 and an Emfs of 0.
        /// </summary>
        public const string TOPICNO_DEFAULT = null;

        public const int DLCS_DEFAULT = 0;

        public const float EMFS_DEFAULT = 0F;

        /// <summary>
        /// A new id is generated on every call, and the id is separate from the candidate's SID.
        /// </summary>
        public static string MakeSID()
        {
            return SIDObject.NewSID();
        }

        /// <summary>
        /// Both code readers need a non-null candidate, because they read mkCandidate.TestCode
        /// directly.
        /// </summary>
        public static string GetAssessmentCode(NCREMKCandidate mkCandidate)
        {
            return WELSAVIOTestCode.ReadKmdm(mkCandidate.TestCode);
        }

        public static string GetProvinceCode(NCREMKCandidate mkCandidate)
        {
            return WELSAVIOTestCode.ReadSfdm(mkCandidate.TestCode);
        }

        /// <summary>
        /// The paper, TopicNo and MKTRContext are left null, Dlcs and Emfs are zero, and Jssj is
        /// DateTimeValue.Empty. As a result, ExistsPaper returns false and every GetTR...SID method
        /// returns null until those fields are filled in.
        /// </summary>
        public static NCREMKCandidatePaperResult MakeWithUnsetPaper(string sid, NCREMKCandidate mkCandidate,
            NCREMKTesting mkTesting, NCREMKAssessment mkAssessment, string assessmentCode, string provinceCode)
        {
            return new NCREMKCandidatePaperResult(sid, mkCandidate, mkTesting, mkAssessment, null, null,
                DLCS_DEFAULT, DateTimeValue.Empty, EMFS_DEFAULT, assessmentCode, provinceCode, null);
        }

        public string SID
        {
            get;
            set;
        }

        /// <summary>
        /// 阅卷考生
        /// </summary>
        public NCREMKCandidate MKCandidate
        {
            get;
            set;
        }

        /// <summary>
        /// 阅卷考试
        /// </summary>
        public NCREMKTesting MKTesting
        {
            get;
            set;
        }

        /// <summary>
        /// 阅卷考查
        /// </summary>
        public NCREMKAssessment MKAssessment
        {
            get;
            set;
        }

        /// <summary>
        /// 阅卷试卷
        /// </summary>
        public NCREMKPaper MKPaper
        {
            get;
            set;
        }

        /// <summary>
        /// 试卷的序号
        /// </summary>
        public string TopicNo
        {
            get;
            set;
        }

        /// <summary>
        /// 答题次数
        /// </summary>
        public int Dlcs
        {
            get;
            set;
        }

        /// <summary>
        /// 交卷时间
        /// </summary>
        public DateTime Jssj
        {
            get;
            set;
        }

        /// <summary>
        /// 得分数
        /// </summary>
        public float Emfs
        {
            get;
            set;
        }

        /// <summary>
        /// 阅卷考查的考查代码
        /// </summary>
        public string AssessmentCode
        {
            get;
            set;
        }

        /// <summary>
        /// 阅卷考生的省市代码
        /// </summary>
        public string ProvinceCode
        {
            get;
            set;
        }

        /// <summary>
        /// 阅卷考生的应试单元结果
        /// </summary>
        public NCREMKCandidateUnitResultList MKCandidateUnitResults
        {
            get;
            set;
        }

        /// <summary>
        /// This context is the only source for the GetTR...SID methods below, and while it is null,
        /// all of them return null.
        /// </summary>
        public NCREMKTRContext MKTRContext
        {
            get;
            set;
        }

        /// <summary>
        /// Unlike the full constructor, this one leaves MKCandidateUnitResults null, so code that
        /// adds unit results must create the list first.
        /// </summary>
        public NCREMKCandidatePaperResult() { }

        public NCREMKCandidatePaperResult(string sid, NCREMKCandidate mkCandidate, NCREMKTesting mkTesting, NCREMKAssessment mkAssessment,
            NCREMKPaper mkPaper, string topicNo, int dlcs, DateTime jssj, float emfs, string assessmentCode, string provinceCode, NCREMKTRContext mkTRContext)
        {
            this.SID = sid;
            this.MKCandidate = mkCandidate;
            this.MKTesting = mkTesting;
            this.MKAssessment = mkAssessment;
            this.MKPaper = mkPaper;
            this.TopicNo = topicNo;
            this.Dlcs = dlcs;
            this.Jssj = jssj;
            this.Emfs = emfs;
            this.AssessmentCode = assessmentCode;
            this.ProvinceCode = provinceCode;
            // The unit result list always starts empty here, whatever the other arguments are.
            this.MKCandidateUnitResults = new NCREMKCandidateUnitResultList();
            this.MKTRContext = mkTRContext;
        }

        public bool EqualsSID(string mkCandidatePaperResultSID)
        {
            return Identifier.EqualSID(this.SID, mkCandidatePaperResultSID);
        }

        public string GetMKCandidateSID()
        {
            return (this.MKCandidate != null) ? this.MKCandidate.SID : null;
        }

        public string GetMKTestingSID()
        {
            return (this.MKTesting != null) ? this.MKTesting.SID : null;
        }

        public string GetMKAssessmentSID()
        {
            return (this.MKAssessment != null) ? this.MKAssessment.SID : null;
        }

        public string GetMKPaperSID()
        {
            return (this.MKPaper != null) ? this.MKPaper.SID : null;
        }

        /// <summary>
        /// A false result means the record was made through MakeWithUnsetPaper, or otherwise
        /// without a paper, and has not been given one yet.
        /// </summary>
        public bool ExistsPaper()
        {
            return (this.MKPaper != null);
        }

        /// <summary>
        /// Each test-run accessor from here down reads one field of MKTRContext and gives null
        /// instead of throwing when the context is absent.
        /// </summary>
        public string GetTRSessionSID()
        {
            return (this.MKTRContext != null) ? this.MKTRContext.TRSessionSID : null;
        }

        public string GetTRApplyAssessmentSID()
        {
            return (this.MKTRContext != null) ? this.MKTRContext.TRApplyAssessmentSID : null;
        }

        public string GetTRApplyAssessmentPaperSID()
        {
            return (this.MKTRContext != null) ? this.MKTRContext.TRApplyAssessmentPaperSID : null;
        }

        public string GetTRPaperSID()
        {
            return (this.MKTRContext != null) ? this.MKTRContext.TRPaperSID : null;
        }

        public string GetTRAssessmentSID()
        {
            return (this.MKTRContext != null) ? this.MKTRContext.TRAssessmentSID : null;
        }

        public string GetTRTestingSID()
        {
            return (this.MKTRContext != null) ? this.MKTRContext.TRTestingSID : null;
        }

        public string GetTRExamSID()
        {
            return (this.MKTRContext != null) ? this.MKTRContext.TRExamSID : null;
        }
    }
}
