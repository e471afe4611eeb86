/*
 * A marking candidate based on BaseTestCandidate, holding an id, the name XM and a test code. The
 * result model later parses the test code for the assessment and province codes. The GetSID and
 * GetTestCode overrides return the stored properties. GetTRCandidateSID returns the same SID, so
 * the candidate's marking id and its test-run id are one value in this class.
 */
using TelleRio.Biz.Model.Candidate.Test;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Model.Candidate;
using TelleRio.Biz.Model.Test;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class NCREMKCandidate : BaseTestCandidate
    {
        /// <summary>
        /// Only the SID is set here, so TestCode and XM stay null.
        /// </summary>
        public static NCREMKCandidate MakeWithSID(string mkCandidateSID)
        {
            return new NCREMKCandidate(mkCandidateSID, null);
        }

        public NCREMKCandidate() { }
        /// <summary>
        /// XM is not set by either constructor and must be assigned afterwards.
        /// </summary>
        public NCREMKCandidate(string sid, string testCode)
        {
            this.SID = sid;
            this.TestCode = testCode;
        }

        /// <summary>
        /// 阅卷考生的标识
        /// </summary>
        public string SID
        {
            get;
            set;
        }

        /// <summary>
        /// 阅卷考生的姓名
        /// </summary>
        public string XM
        {
            get;
            set;
        }

        /// <summary>
        /// 阅卷考生的代码（准考证号 与 身份证号组合）
        /// </summary>
        public string TestCode
        {
            get;
            set;
        }

        #region 方法

        public bool EqualsSID(string mkCandidateSID)
        {
            return Identifier.EqualSID(this.SID, mkCandidateSID);
        }

        /// <summary>
        /// This gives the same value as GetSID, and NCRETRMKCandidateProxy reads it to supply the
        /// test-run candidate id.
        /// </summary>
        public string GetTRCandidateSID()
        {
            return this.SID;
        }

        public override string GetSID()
        {
            return this.SID;
        }
        public override string GetTestCode()
        {
            return this.TestCode;
        }

        #endregion
    }
}
