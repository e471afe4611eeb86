/*
 * Selects papers from a fixed list of paper SIDs given at construction. For each SID, in list
 * order, it takes the matching paper from the candidate collection, and it fails with
 * TRPaperNotFoundException when one is missing. Progress text can be sent through MessageNotifing
 * with one reused args object.
 */
namespace TelleRio.SubSystem.CBT.Service.TestingRun.Paper.Imp
{
    using System;
    using System.Collections.Generic;

    using static TelleRio.Biz.DataField.UsingState;
    using TelleRio.Biz.Contract.Directory.Testing.Package;
    using TelleRio.Biz.Contract.Directory.Testing.Package.Extends.FileSystem;
    using TelleRio.Support.Functions;
    using TelleRio.Infrastructure.DataType;
    using TelleRio.SubSystem.CBT.TestingRun.Testing;
    using TelleRio.SubSystem.CBT.TestingRun.Paper;
    using TelleRio.SubSystem.CBT.TestingRun.Paper.Select;

    public class CBTTRAssessmentPaperSelectPersetServiceImp : ITRAssessmentPaperSelectService
    {
        //选择的试卷标识列表
        private IdentifierList persetPaperSIDs;

        /// <summary>
        /// A null list throws at once. An empty list is accepted, and SelectTRPapers then returns
        /// an empty list without consulting the collection.
        /// </summary>
        public CBTTRAssessmentPaperSelectPersetServiceImp(IEnumerable<string> persetPaperSIDs)
        {
            if (persetPaperSIDs == null)
            {
                throw new ArgumentNullException("persetPaperSIDs");
            }

            this.persetPaperSIDs = new IdentifierList();
            this.persetPaperSIDs.AddRange(persetPaperSIDs);
        }

        /// <summary>
        /// Shared by every WriteMessage call, so each message overwrites the Obj set by the
        /// previous one.
        /// </summary>
        protected ObjectEventArgs<string> e = new ObjectEventArgs<string>();

        protected void WriteMessage(string message)
        {
            e.Obj = message;
            this.OnMessageNotifing(e);
        }

        #region 事件定义MessageNotifing

        public event EventHandler<ObjectEventArgs<string>> MessageNotifing = delegate { };

        protected void OnMessageNotifing(ObjectEventArgs<string> e)
        {
            this.MessageNotifing(this, e);
        }

        #endregion

        #region ITRAssessmentPaperSelectService成员

        /// <summary>
        /// Selection is all or nothing. With preset SIDs A then B, where B is absent from papers, A
        /// is found but the exception on B discards the partial list. The result order follows the
        /// preset list, not the collection passed in.
        /// </summary>
        public ITRPaperCollection SelectTRPapers(ITRPaperCollection papers)
        {
            TRPaperList selectPapers = new TRPaperList();

            //选择试卷，如果没有发现试卷，那么抛出异常
            TRPaper paper;
            foreach (string trPaperSID in this.persetPaperSIDs)
            {
                paper = papers.GetBySID(trPaperSID);

                if (paper == null)
                {
                    throw new TRPaperNotFoundException(trPaperSID);
                }

                selectPapers.Add(paper);
            }

            return selectPapers;
        }

        #endregion
    }
}
