using TelleRio.SubSystem.CBT.TestingRun.Assessment;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking
{
	/// <summary>
	/// 评卷使用的考试运行科目服务: the result generators ask it for the assessment template.
	/// </summary>
	public interface INCREMKTRAssessmentService
	{
		TRAssessment GetAssessmentBySID(string testingSID, string assessmentSID);
	}
}
