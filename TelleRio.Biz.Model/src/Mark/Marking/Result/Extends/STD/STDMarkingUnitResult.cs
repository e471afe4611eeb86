/*
 * Records the result of marking one unit: its SID, feedback, answer content, answer state, answer
 * duration and a list of per-item results. These are exposed through the MarkingUnitResultBase
 * overrides. The two constructors differ only in whether answer content is given, and both start
 * with an empty item-result list. MakeWithMarkingItemResult wraps a single item result in a new
 * unit with a fresh SID. GetMarkingItemResults builds a new MarkingItemResultList on every call,
 * filled with the same item result objects.
 */
using System.Collections.Generic;
using TelleRio.Biz.Model.Mark.Answer;
using TelleRio.Biz.Model.Mark.Feedback;
using TelleRio.Biz.Model.Mark.Marking.Unit;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Mark.Marking.Result.Extends.STD
{
    public class STDMarkingUnitResult : MarkingUnitResultBase
    {
        private string _markingUnitSID;
        private List<STDMarkingItemResult> _markingItemResults;
        private MarkFeedbackBase _markFeedback;
        private string _answerContent;
        private MarkAnswerState.StateValue _answerState;
        private TimeValue _answerTimeDuration;


        public STDMarkingUnitResult(
            string markingUnitSID,
            MarkFeedbackBase markFeedback,
            string answerContent,
            MarkAnswerState.StateValue answerState,
            TimeValue answerTimeDuration)
        {
            MarkingUnitSID = markingUnitSID;
            MarkFeedback = markFeedback;
            AnswerContent = answerContent;
            AnswerState = answerState;
            AnswerTimeDuration = answerTimeDuration;
            MarkingItemResults = new List<STDMarkingItemResult>();
        }

        /// <summary>
        /// Leaves AnswerContent unset, so GetAnswerContent returns null for results built this way.
        /// </summary>
        public STDMarkingUnitResult(
            string markingUnitSID,
            MarkFeedbackBase markFeedback,
            MarkAnswerState.StateValue answerState,
            TimeValue answerTimeDuration)
        {
            MarkingUnitSID = markingUnitSID;
            MarkFeedback = markFeedback;
            AnswerState = answerState;
            AnswerTimeDuration = answerTimeDuration;
            MarkingItemResults = new List<STDMarkingItemResult>();
        }

        /// <summary>
        /// The new unit is unanswered, lasts TimeValue.Zero and has null feedback, so
        /// GetMarkFeedback returns null until MarkFeedback is assigned.
        /// </summary>
        public static STDMarkingUnitResult MakeWithMarkingItemResult(STDMarkingItemResult markingItemResult)
        {
            STDMarkingUnitResult result = new STDMarkingUnitResult(
                MarkingUnitBase.MakeSID(),
                null,
                MarkAnswerState.StateValue.UnAnswerd,
                TimeValue.Zero);

            // The item result is added as given, including null.
            result.MarkingItemResults.Add(markingItemResult);

            return result;
        }

        public string MarkingUnitSID
        {
            get { return _markingUnitSID; }
            set { _markingUnitSID = value; }
        }

        public List<STDMarkingItemResult> MarkingItemResults
        {
            get { return _markingItemResults; }
            // Callers can add to or clear the list through the getter but cannot replace it.
            protected set { _markingItemResults = value; }
        }

        public MarkFeedbackBase MarkFeedback
        {
            get { return _markFeedback; }
            set { _markFeedback = value; }
        }

        public string AnswerContent
        {
            get { return _answerContent; }
            set { _answerContent = value; }
        }

        public MarkAnswerState.StateValue AnswerState
        {
            get { return _answerState; }
            set { _answerState = value; }
        }

        public TimeValue AnswerTimeDuration
        {
            get { return _answerTimeDuration; }
            set { _answerTimeDuration = value; }
        }

        public override string GetMarkingUnitSID()
        {
            return MarkingUnitSID;
        }

        public override IMarkingItemResultCollection GetMarkingItemResults()
        {
            // A new collection is made on every call, so adding to it does not change
            // MarkingItemResults, while the item objects themselves stay shared.
            MarkingItemResultList list = new MarkingItemResultList();
            foreach (var markingItemResult in MarkingItemResults)
            {
                list.AddMarkingItemResult(markingItemResult);
            }
            return list;
        }

        public override MarkFeedbackBase GetMarkFeedback()
        {
            return MarkFeedback;
        }

        public override string GetAnswerContent()
        {
            return AnswerContent;
        }

        public override MarkAnswerState.StateValue GetAnswerState()
        {
            return AnswerState;
        }

        public override TimeValue GetAnswerTimeDuration()
        {
            return AnswerTimeDuration;
        }
    }
}
