/*
 * Defines how marking code obtains the paper package directory for one paper of an assessment.
 */
using TelleRio.Biz.Contract.Directory.Testing.Package;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking
{
	/// <summary>
	/// 负责获取TelleRio CBT考试的试卷数据包目录
	/// </summary>
	public interface INCREMKTRDirectoryService
	{
		ITestingPaperPackageDirectory GetTestingPaperPackageDir(string assessmentSID, string paperSID);
	}
}
