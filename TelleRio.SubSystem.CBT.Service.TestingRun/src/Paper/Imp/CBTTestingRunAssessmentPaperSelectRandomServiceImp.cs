using System;
using System.Diagnostics;
using TelleRio.Infrastructure.DataType;

using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Select;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Paper.Imp
{
    public class CBTTestingRunAssessmentPaperSelectRandomServiceImp : CBTTRAssessmentPaperSelectNoPersetServiceImp
    {
        #region CBTTestingRunAssessmentPaperSelectRandomServiceImp 成员

        public CBTTestingRunAssessmentPaperSelectRandomServiceImp(int selectCount)
            : base(selectCount)
        {
        }

        /// <summary>
        /// A single shared Random is used because new instances made close together can give the
        /// same sequence. System.Random is not thread-safe, so it is used only under its own lock.
        /// </summary>
        private static Random _random = new Random();

        protected override TRPaper SelectTRPaper(ITRPaperCollection papers)
        {
            Debug.Assert(papers.GetTRPaperCount() > 0);
            // Next(n) returns 0 to n-1, so every index is a valid position and each paper has an
            // equal chance.
            int index;
            lock (_random)
            {
                index = _random.Next(papers.GetTRPaperCount());
            }
            return papers.GetTRPaperByIndex(index);
        }

        #endregion
    }
}
