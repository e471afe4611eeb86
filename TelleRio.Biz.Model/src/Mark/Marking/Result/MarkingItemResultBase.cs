using TelleRio.Biz.Model.Mark.Answer;
using TelleRio.Biz.Model.Mark.Feedback;
using TelleRio.Infrastructure.DataType;


namespace TelleRio.Biz.Model.Mark.Marking.Result {
	public abstract class MarkingItemResultBase {

		/// <summary>
		/// Subclasses decide the state. This only maps it to its stored integer.
		/// </summary>
		public virtual int GetAnswerStateIntValue() {
			return MarkAnswerState.ConvertToInteger(
				GetAnswerState()
			);
		}

		/// <summary>
		/// 返回值不能为<param>null</param>，为null则说明需要重构调用此方法的外部代码
		/// </summary>
		/// <returns></returns>
		public abstract string GetMarkingItemSID();
		/// <summary>
		/// 返回值允许为<param>null</param>
		/// </summary>
		/// <returns></returns>
		public abstract string GetItemSID();
		/// <summary>
		/// 返回值允许为<param>null</param>
		/// </summary>
		/// <returns></returns>
		public abstract IMarkingItemStandardResultCollection GetMarkingItemStandardResults();
		/// <summary>
		/// 返回值允许为<param>null</param>
		/// </summary>
		/// <returns></returns>
		public abstract MarkFeedbackBase GetMarkFeedback();
		/// <summary>
		/// 返回值允许为<param>null</param>
		/// </summary>
		/// <returns></returns>
		public abstract string GetAnswerContent();
		/// <summary>
		/// 返回值允许为<param>MarkAnswerState.StateValue.Unknown</param>
		/// </summary>
		/// <returns></returns>
		public abstract MarkAnswerState.StateValue GetAnswerState();
		/// <summary>
		/// 返回值允许为<param>null</param>
		/// </summary>
		/// <returns></returns>
		public abstract TimeValue GetAnswerTimeDuration();
	}
}
