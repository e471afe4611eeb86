/*
 * Builds the list of a candidate's assessments that are enabled and in effect at the current time.
 * It first asks the candidate-assessment query service for the assessment SIDs linked to the
 * candidate with an Enabled using state. It then loads those assessments through the assessment
 * query service and filters them against a single timestamp from the injected time source. Each
 * stage is reported through the MessageNotifing event as a start message and an end message with
 * counts, tagged with the testing and candidate SIDs.
 */
using System;
using TelleRio.Support.Functions;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.DataField;
using TelleRio.SubSystem.CBT.Service.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.Service.TestingRun.CandidateAssessment;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Time;


namespace TelleRio.SubSystem.CBT.Service.TestingRun.Candidate.Imp
{
    public class CBTTRSigningCandidateAssessmentSelectService : ITRSigningCandidateAssessmentSelectService
    {
        private ITRTimeSource trTimeSource;
        private ITRAssessmentQueryService trAssessmentQueryService;
        private ITRCandidateAssessmentQueryService trCandidateAssessmentQueryService;

        /// <summary>
        /// Raised once per log message; handlers run synchronously inside
        /// GetSigningCandidateAssessments.
        /// </summary>
        public event EventHandler<ObjectEventArgs<string>> MessageNotifing;

        protected void OnMessageNotifing(ObjectEventArgs<string> e)
        {
            // With no subscribers the message is dropped instead of throwing
            // NullReferenceException.
            if (MessageNotifing != null)
            {
                MessageNotifing(this, e);
            }
        }

        public CBTTRSigningCandidateAssessmentSelectService(ITRTimeSource trTimeSource, ITRAssessmentQueryService trAssessmentQueryService, ITRCandidateAssessmentQueryService trCandidateAssessmentQueryService)
        {
            this.trTimeSource = trTimeSource;
            this.trAssessmentQueryService = trAssessmentQueryService;
            this.trCandidateAssessmentQueryService = trCandidateAssessmentQueryService;
        }

        private void WriteLog(string msg, string testingSID, string createAccountSID)
        {
            // Puts the message, a line break, then both SIDs on one line.
            // GetSigningCandidateAssessments passes the candidate SID as the third argument, so it
            // appears under the CreateAccountSID label.
            OnMessageNotifing(new ObjectEventArgs<string>(string.Format("{0}\r\ntestingSID:{1}    CreateAccountSID:{2}", msg, testingSID, createAccountSID)));
        }

        protected ITRTimeSource GetTRTimeSource()
        {
            return this.trTimeSource;
        }

        protected ITRAssessmentQueryService GetTRAssessmentQueryService()
        {
            return this.trAssessmentQueryService;
        }

        protected ITRCandidateAssessmentQueryService GetTRCandidateAssessmentQueryService()
        {
            return this.trCandidateAssessmentQueryService;
        }

        public ITRAssessmentCollection GetSigningCandidateAssessments(string testingSID, string candidateSID)
        {
            WriteLog(string.Format(@"开始GetSigningCandidateAssessments"), testingSID, candidateSID);
            WriteLog(string.Format(@"开始获取应试者评测标识集合"), testingSID, candidateSID);
            // Only links whose using state is Enabled are taken here; the assessment's own enabled
            // flag is checked again below.
            IdentifierList assessmentSIDs = GetTRCandidateAssessmentQueryService().GetAssessmentSIDsByCandidateSIDAndUsingState(testingSID, candidateSID, UsingState.UsingStateValue.Enabled);
            WriteLog(string.Format(@"结束获取应试者评测标识集合  assessmentSIDCount:{0}", assessmentSIDs.Count), testingSID, candidateSID);
            WriteLog(string.Format(@"开始查询应试者评测集合"), testingSID, candidateSID);
            TRAssessmentList assessments = GetTRAssessmentQueryService().GetAssessmentsBySIDs(testingSID, assessmentSIDs);
            WriteLog(string.Format(@"结束查询应试者评测集合  assessmentCount:{0}", assessments.Count), testingSID, candidateSID);
            WriteLog(string.Format(@"开始过滤应试者评测集合"), testingSID, candidateSID);

            // The time is read once, so every assessment in the loop is judged against the same
            // instant.
            DateTime now = GetTRTimeSource().GetDateTimeNow();

            TRAssessmentList signingAssessments = new TRAssessmentList();
            foreach (TRAssessment assessment in assessments)
            {
                // IsEffectived is only evaluated for assessments that pass IsEnabled. An enabled
                // assessment that is not in effect at now is dropped.
                if (assessment.IsEnabled() && assessment.IsEffectived(now))
                {
                    signingAssessments.Add(assessment);
                }
            }
            WriteLog(string.Format(@"结束过滤应试者评测集合  assessmentCount:{0}", signingAssessments.Count), testingSID, candidateSID);
            WriteLog(string.Format(@"结束GetSigningCandidateAssessments"), testingSID, candidateSID);

            // A new list is returned even when nothing passes the filter, so this method yields an
            // empty list rather than null.
            return signingAssessments;
        }
    }
}
