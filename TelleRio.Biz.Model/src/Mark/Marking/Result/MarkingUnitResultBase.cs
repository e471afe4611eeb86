/*
 * Abstract result of one marking unit. Subclasses supply its identifier, item results, feedback,
 * answer content, answer state and answer duration. The base class adds an integer form of the
 * answer state.
 */
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Model.Mark.Feedback;
using TelleRio.Biz.Model.Mark.Answer;
using TelleRio.Biz.Model.Paper.Item;

namespace TelleRio.Biz.Model.Mark.Marking.Result
{
    public abstract class MarkingUnitResultBase
    {
        public abstract string GetMarkingUnitSID();
        public abstract IMarkingItemResultCollection GetMarkingItemResults();
        public abstract MarkFeedbackBase GetMarkFeedback();
        public abstract string GetAnswerContent();
        public abstract MarkAnswerState.StateValue GetAnswerState();
        public abstract TimeValue GetAnswerTimeDuration();
        
        /// <summary>
        /// 获取答案状态.
        /// </summary>
        /// <returns>返回答案状态.</returns>
        public virtual int GetAnswerStateIntValue()
        {
            // Conversion goes through MarkAnswerState, so every subclass maps states to integers
            // the same way.
            return MarkAnswerState.ConvertToInteger(this.GetAnswerState());
        }
    }
}
