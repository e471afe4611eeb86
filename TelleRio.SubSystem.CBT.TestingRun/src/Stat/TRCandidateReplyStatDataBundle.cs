/*
 * Carries reply statistics for one candidate: four BasicInfo blocks for the candidate, testing,
 * assessment and paper, plus the total and answered interaction counts.
 */
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.TestingRun.Stat
{
    public class TRCandidateReplyStatDataBundle
    {
        private BasicInfo __CandidateInfo = null; //考生相关信息

        private BasicInfo __TestingInfo = null; //当期测试的信息

        private BasicInfo __AssessmentInfo = null; //当期测评的信息

        private BasicInfo __PaperInfo = null; //当前试卷的信息

        private int __TotalInteractionCount = 0;

        private int __AnswerdInteractionCount = 0;

        /// <summary>
        /// Only this constructor creates the four BasicInfo objects; both counts stay 0.
        /// </summary>
        public TRCandidateReplyStatDataBundle()
        {
            CandidateInfo = new BasicInfo();
            TestingInfo = new BasicInfo();
            AssessmentInfo = new BasicInfo();
            PaperInfo = new BasicInfo();
        }

        /// <summary>
        /// This constructor does not chain to the parameterless one, so all four BasicInfo
        /// properties stay null. Assign them before reading their members.
        /// </summary>
        public TRCandidateReplyStatDataBundle(int totalInteractionCount, int answerdInteractionCount)
        {
            TotalInteractionCount = totalInteractionCount;
            AnswerdInteractionCount = answerdInteractionCount;
        }

        public BasicInfo CandidateInfo
        {
            get { return __CandidateInfo; }
            set { __CandidateInfo = value; }
        }

        public BasicInfo TestingInfo
        {
            get { return __TestingInfo; }
            set { __TestingInfo = value; }
        }

        public BasicInfo AssessmentInfo
        {
            get { return __AssessmentInfo; }
            set { __AssessmentInfo = value; }
        }

        public BasicInfo PaperInfo
        {
            get { return __PaperInfo; }
            set { __PaperInfo = value; }
        }

        public int TotalInteractionCount
        {
            get { return __TotalInteractionCount; }
            set { __TotalInteractionCount = value; }
        }

        public int AnswerdInteractionCount
        {
            get { return __AnswerdInteractionCount; }
            set { __AnswerdInteractionCount = value; }
        }
    }
}
