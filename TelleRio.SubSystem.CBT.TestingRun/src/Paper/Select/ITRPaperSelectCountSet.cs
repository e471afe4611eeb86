using System;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Select
{
	/// <summary>
	/// Pick counts are used to balance how often each paper is selected.
	/// </summary>
	public interface ITRPaperSelectCountSet
	{
		/// <summary>
		/// 获取试题库中一共存在多少份试卷
		/// </summary>
		int GetTestingRunPaperCount();

		/// <summary>
		/// 判断指定试卷是否存在于试题库
		/// </summary>
        bool ExistsTestingRunPaper(String paperSID);

		/// <summary>
		/// 获取指定试卷已选择次数
		/// </summary>
		int GetTestingRunPaperSelectCount(String paperSID);

		/// <summary>
		/// 获取指定已选择次数对应的所有试卷编号
		/// </summary>
		IdentifierList GetTestingRunPaperSIDsBySelectCount(int selectCount);
	}
}
