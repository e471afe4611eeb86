/*
 * Defines the result side of marking: an abstract per-standard result, enumerable collection
 * interfaces for standard, item, unit and paper results, and list types that fill them. The STD
 * namespace gives concrete results that keep their values in settable properties and hand them out
 * through the abstract getters. An item result carries the item's feedback together with the
 * answer content, state and time. It also keeps a typed list of per-standard results that callers
 * fill directly, and builds the base-typed view of that list on demand.
 */
using System.Collections.Generic;
using TelleRio.Biz.Model.Mark.Feedback;

namespace TelleRio.Biz.Model.Mark.Marking.Result
{
    /// <summary>
    /// 一条赋分标准的评分结果
    /// </summary>
    public abstract class MarkingItemStandardResultBase
    {
        /// <summary>
        /// Returns the SID of the standard that produced this result, so a result can be matched
        /// back to its standard; each concrete result decides where the SID is stored.
        /// </summary>
        public abstract string GetMarkingItemStandardSID();
        /// <summary>
        /// Feedback that the standard gave for the answer.
        /// </summary>
        public abstract MarkFeedbackBase GetMarkFeedback();
    }

    /// <summary>
    /// These interfaces add nothing to IEnumerable, so any sequence type can implement them and be
    /// passed where a result collection is expected.
    /// </summary>
    public interface IMarkingItemStandardResultCollection : IEnumerable<MarkingItemStandardResultBase>
    {
    }

    public interface IMarkingItemResultCollection : IEnumerable<MarkingItemResultBase>
    {
    }

    public interface IMarkingUnitResultCollection : IEnumerable<MarkingUnitResultBase>
    {
    }

    public interface IMarkingPaperResultCollection : IEnumerable<MarkingPaperResultBase>
    {
    }

    /// <summary>
    /// List-based item result collection; AddMarkingItemResult only forwards to List.Add, so null
    /// and duplicate results are accepted just as Add accepts them.
    /// </summary>
    public class MarkingItemResultList : List<MarkingItemResultBase>, IMarkingItemResultCollection
    {
        public void AddMarkingItemResult(MarkingItemResultBase markingItemResult)
        {
            Add(markingItemResult);
        }
    }

    public class MarkingUnitResultList : List<MarkingUnitResultBase>, IMarkingUnitResultCollection
    {
        public void AddMarkingUnitResult(MarkingUnitResultBase markingUnitResult)
        {
            Add(markingUnitResult);
        }
    }
}

namespace TelleRio.Biz.Model.Mark.Marking.Result.Extends.STD
{
    using TelleRio.Biz.Model.Mark.Answer;
    using TelleRio.Infrastructure.DataType;

    /// <summary>
    /// Stores the SID and feedback in public setters; the getters return them exactly as set, null
    /// included.
    /// </summary>
    public class STDMarkingItemStandardResult : MarkingItemStandardResultBase
    {
        public STDMarkingItemStandardResult(string markingItemStandardSID, MarkFeedbackBase markFeedback)
        {
            MarkingItemStandardSID = markingItemStandardSID;
            MarkFeedback = markFeedback;
        }

        public string MarkingItemStandardSID { get; set; }
        public MarkFeedbackBase MarkFeedback { get; set; }

        public override string GetMarkingItemStandardSID()
        {
            return MarkingItemStandardSID;
        }

        public override MarkFeedbackBase GetMarkFeedback()
        {
            return MarkFeedback;
        }
    }

    public class STDMarkingItemResult : MarkingItemResultBase
    {
        public STDMarkingItemResult(string markingItemSID, string itemSID, MarkFeedbackBase markFeedback, string answerContent,
            MarkAnswerState.StateValue answerState, TimeValue answerTimeDuration)
        {
            MarkingItemSID = markingItemSID;
            ItemSID = itemSID;
            MarkFeedback = markFeedback;
            AnswerContent = answerContent;
            AnswerState = answerState;
            AnswerTimeDuration = answerTimeDuration;
            // Starts empty rather than null so GetMarkingItemStandardResults can iterate it
            // without a check; callers add standard results to it after construction.
            MarkingItemStandardResults = new List<STDMarkingItemStandardResult>();
        }

        public string MarkingItemSID { get; set; }
        public string ItemSID { get; set; }
        public MarkFeedbackBase MarkFeedback { get; set; }
        public string AnswerContent { get; set; }
        public MarkAnswerState.StateValue AnswerState { get; set; }
        public TimeValue AnswerTimeDuration { get; set; }
        /// <summary>
        /// Protected setter: outside code can change the list's contents but cannot replace the
        /// list itself.
        /// </summary>
        public List<STDMarkingItemStandardResult> MarkingItemStandardResults { get; protected set; }

        public override string GetMarkingItemSID() { return MarkingItemSID; }
        public override string GetItemSID() { return ItemSID; }
        public override MarkFeedbackBase GetMarkFeedback() { return MarkFeedback; }
        public override string GetAnswerContent() { return AnswerContent; }
        public override MarkAnswerState.StateValue GetAnswerState() { return AnswerState; }
        public override TimeValue GetAnswerTimeDuration() { return AnswerTimeDuration; }

        public override IMarkingItemStandardResultCollection GetMarkingItemStandardResults()
        {
            // A new base-typed collection is built on every call from the current contents of
            // MarkingItemStandardResults, because List<STDMarkingItemStandardResult> does not
            // itself implement IMarkingItemStandardResultCollection.
            MarkingItemStandardResultList list = new MarkingItemStandardResultList();
            foreach (STDMarkingItemStandardResult result in MarkingItemStandardResults)
            {
                list.AddMarkingItemStandardResult(result);
            }
            return list;
        }
    }
}
