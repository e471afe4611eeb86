/*
 * Exception that carries the using state found to be invalid. Raise only builds the instance, so
 * the caller still has to throw it, as in throw TRApplyUsingStateInvalidException.Raise(state).
 */
using TelleRio.SubSystem.CBT.TestingRun;
namespace TelleRio.SubSystem.CBT.TestingRun.Apply {
	public class TRApplyUsingStateInvalidException:TelleRio.SubSystem.CBT.TestingRun.Exception.TRExceptionBase {

		public TRApplyUsingStateInvalidException(TelleRio.Biz.DataField.UsingState.UsingStateValue usingState) {
			this.UsingState = usingState;
		}

		public static TRApplyUsingStateInvalidException Raise(TelleRio.Biz.DataField.UsingState.UsingStateValue usingState) {
			return new TRApplyUsingStateInvalidException( usingState);
		}

		/// <summary>
		/// 使用状态
		/// </summary>
		public TelleRio.Biz.DataField.UsingState.UsingStateValue UsingState {
			get; protected set;
		}
	}
}
