/*
 * Abstract base for assessments: subclasses supply the SID, name and paper collection, and MakeSID
 * hands out new SIDs from SIDObject.NewSID.
 */
using TelleRio.Biz.Model.Paper;
using TelleRio.Infrastructure.DataType;
namespace TelleRio.Biz.Model.Assessment
{
	public abstract class AssessmentBase
	{
		#region 构造函数
		public AssessmentBase() { }
		#endregion

		#region 派生接口
		public abstract string GetSID();
		public abstract string GetName();
		public abstract IPaperCollection GetPapers();
		#endregion

		#region 静态方法
		public static string MakeSID()
		{
			return SIDObject.NewSID();
		}
		#endregion
	}
}
