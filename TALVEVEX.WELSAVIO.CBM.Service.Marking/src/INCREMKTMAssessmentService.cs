using TelleRio.SubSystem.CBT.TestingRun.Assessment;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking
{
	/// <summary>
	/// 评卷使用的考务科目服务 (assessments loaded from the WELSAVIO CBT database).
	/// </summary>
	public interface INCREMKTMAssessmentService
	{
		TRAssessment GetAssessmentBySID(string testingSID, string assessmentSID);
	}
}
