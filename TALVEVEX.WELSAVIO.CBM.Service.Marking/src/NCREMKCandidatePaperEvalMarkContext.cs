/*
 * Carries the marking identities for one file-operations answer (candidate, exam, testing,
 * assessment, paper, unit, item and item standard) together with a resource SID, so the path
 * service can derive directories from one object.
 */
using TelleRio.Biz.Model.Paper;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Extract;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TelleRio.Biz.Model.Mark.Standard.Extends;
using TelleRio.Biz.Model.Mark;
using TelleRio.Biz.Model.Mark.Feedback;
using TelleRio.Biz.Model.Mark.Standard;
using TelleRio.Biz.Model.Item;
using TelleRio.Biz.Model.Mark.Answer;
using TelleRio.Biz.Model.Mark.Answer.Set;
using TelleRio.Biz.Model.Mark.Answer.Extends;
using TelleRio.Biz.Model.Mark.Feedback.Extends;
using TelleRio.Biz.Model.Paper.Partition;
using TelleRio.Biz.Model.Paper.Struct.Item;
using TelleRio.Biz.Model.Paper.Struct.Section;
using TelleRio.SubSystem.CBT.TestingRun;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking
{
    public class NCREMKCandidatePaperEvalMarkContext
    {
        public NCREMKCandidate MKCandidate;
        public NCREMKExam MKExam;
        public NCREMKTesting MKTesting;
        public NCREMKAssessment MKAssessment;
        public NCREMKPaper MKPaper;
        public NCREMKUnit MKUnit;
        public NCREMKItem MKItem;
        public NCREMKItemStandard MKItemStandard;
        /// <summary>
        /// The only field that varies per response entry; the marking service fills it with the
        /// interaction's PackageResourceSID.
        /// </summary>
        public string MKItemResourceSID;

        /// <summary>
        /// Stores each argument unchanged; none are checked, so any field may be null.
        /// </summary>
        public NCREMKCandidatePaperEvalMarkContext(NCREMKCandidate mkCandidate, NCREMKExam mkExam, 
                NCREMKTesting mkTesting, NCREMKAssessment mkAssessment, NCREMKPaper mkPaper,NCREMKUnit mkUnit, 
                NCREMKItem mkItem, NCREMKItemStandard mkItemStandard, string mkItemResourceSID)
        {
            this.MKCandidate = mkCandidate;
            this.MKExam = mkExam;
            this.MKTesting = mkTesting;
            this.MKAssessment = mkAssessment;
            this.MKPaper = mkPaper;
            this.MKUnit = mkUnit;
            this.MKItem = mkItem;
            this.MKItemStandard = mkItemStandard;
            this.MKItemResourceSID = mkItemResourceSID;
        }

        /// <summary>
        /// Reads TRShenYFlagContext.CurrentFlagValue and uses no field of this context, so every
        /// context gives the same answer for the same flag value.
        /// </summary>
        public bool IsShenYMode()
        {
            return TRShenYFlagContext.IsShenY(TRShenYFlagContext.CurrentFlagValue);
        }
    }
}
