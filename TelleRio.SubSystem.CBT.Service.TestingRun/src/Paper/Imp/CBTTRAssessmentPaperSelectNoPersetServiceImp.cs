/*
 * Selects up to SelectCount papers from a collection. It calls the subclass's SelectTRPaper once
 * per slot, removes each pick from a working copy and adds it to the result, so no paper is chosen
 * twice. Subclasses report progress through WriteMessage, which raises MessageNotifing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using TelleRio.Infrastructure.DataType;
using TelleRio.Support.Functions;

using TelleRio.SubSystem.CBT.TestingRun.Paper;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Paper.Imp
{
    /// <summary>
    /// CBTTRAssessmentPaperSelectNoPersetServiceImp
    /// </summary>
    public abstract class CBTTRAssessmentPaperSelectNoPersetServiceImp : ITRAssessmentPaperSelectService
    {
        #region CBTTRAssessmentPaperSelectNoPersetServiceImp 成员

        /// <summary>
        /// CBTTRAssessmentPaperSelectNoPersetServiceImp
        /// </summary>
        public CBTTRAssessmentPaperSelectNoPersetServiceImp(int selectCount)
        {
            this.SelectCount = selectCount;
        }

        protected abstract TRPaper SelectTRPaper(ITRPaperCollection papers);

        #region Property

        private int _selectCount;
        /// <summary>
        /// 选择数量
        /// </summary>
        public int SelectCount
        {
            get { return _selectCount; }
            protected set { _selectCount = value; }
        }
        #endregion

        #region 事件

        /// <summary>
        /// One args object is shared by every message: a handler that keeps a reference to it sees
        /// Obj replaced by the next message.
        /// </summary>
        protected ObjectEventArgs<string> e = new ObjectEventArgs<string>();

        protected void WriteMessage(string message)
        {
            e.Obj = message;
            OnMessageNotifing(e);
        }

        public event EventHandler<ObjectEventArgs<string>> MessageNotifing;

        protected void OnMessageNotifing(ObjectEventArgs<string> e)
        {
            // With no subscribers, messages are dropped silently.
            if (MessageNotifing != null)
                MessageNotifing(this, e);
        }

        #endregion

        #endregion

        #region ITRAssessmentPaperSelectService 成员

        public virtual ITRPaperCollection SelectTRPapers(ITRPaperCollection papers)
        {
            // Empty input gives null, not an empty collection. When there are no more papers than
            // SelectCount, the input collection itself is returned unchanged: with 3 papers and
            // SelectCount 5, no selection runs.
            if (papers.GetTRPaperCount() == 0)
                return null;
            else if (papers.GetTRPaperCount() <= SelectCount)
                return papers;

            // The working copy is trimmed, not the caller's collection, so each pass offers only
            // the papers not yet chosen. With 5 papers and SelectCount 2, the second call sees 4.
            TRPaperList orgPapers = new TRPaperList(papers);
            TRPaperList resultPapers = new TRPaperList();

            for (int i = 0; i < SelectCount; i++)
            {
                TRPaper paper = SelectTRPaper(orgPapers);
                Debug.Assert(paper != null);
                orgPapers.Remove(paper);
                resultPapers.Add(paper);
            }
            Debug.Assert(resultPapers.Count == SelectCount);

            return resultPapers;
        }

        #endregion
    }
}
