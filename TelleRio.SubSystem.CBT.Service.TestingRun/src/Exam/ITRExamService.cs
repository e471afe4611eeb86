/*
 * Declares retrieval of exams as a TRExamList, selected by a UsingStateValue.
 */
using TelleRio.SubSystem.CBT.TestingRun.Exam;
using static TelleRio.Biz.DataField.UsingState;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Exam
{
	public interface ITRExamService
	{
        TRExamList GetTRExamsByUsingState(UsingStateValue usingState);
	}
}
