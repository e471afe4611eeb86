/*
 * Abstract contract for a test room opening: subclasses supply its SID, name, room, subject stage,
 * custom and actual open times, and a typed equality check.
 */
namespace TelleRio.Biz.Model.TestArrange
{
	using TelleRio.Biz.Model.Center.Test;
	using TelleRio.Biz.Model.Subject.Test;
	using System;

	/// <summary>
	/// 考点开考
	/// </summary>
	[Serializable]
	public abstract class BaseTestRoomOpen
	{
		#region 派生接口
		public abstract string GetSID();
		public abstract string GetName();
		public abstract BaseTestRoom GetTestRoom();
		public abstract BaseTestSubjectStage GetTestSubjectStage();
		public abstract BaseTestRoomOpenTime GetCustomOpenTime();
		public abstract BaseTestRoomOpenTime GetActualOpenTime();
		public abstract bool Equals(BaseTestRoomOpen obj); 
		#endregion
	}
}
