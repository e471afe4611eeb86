/*
 * Contract for one candidate's folder on a client. Given an apply-assessment SID, it opens that
 * assessment's package, packaging, unpacking and reply folders. The package folder also needs a
 * data package name.
 */
using TelleRio.Biz.Contract.Directory.Testing.Package;
using TelleRio.Biz.Contract.Directory.Testing.Packaging;
using TelleRio.Biz.Contract.Directory.Testing.Reply;

namespace TelleRio.Biz.Contract.Directory.Testing.Client
{
    public interface ITestingClientCandidateDirectory
    {
        TestingClientCandidateDirectoryInfoBase GetDirectoryInfo();

        /// <summary>
        /// Takes the same arguments as GetTestingPackageDirWithNotEnsure. Only that variant is
        /// documented as skipping the existence check.
        /// </summary>
        ITestingPackageDirectory GetTestingPackageDirectory(string applyAssessmentSID, string dataPackageName);

        /// <summary>
        /// 获取测试包目录 (从磁盘目录中获取时不确认目录存在)
        /// </summary>
        /// <param name="applyAssessmentSID"></param>
        /// <returns></returns>
        ITestingPackageDirectory GetTestingPackageDirWithNotEnsure(string applyAssessmentSID, string dataPackageName);

        ITestingPackagingDirectory GetTestingPackagingDirectory(string applyAssessmentSID);

        ITestingUnPackagingDirectory GetTestingUnPackagingDirectory(string applyAssessmentSID);

        ITestingReplyPackageDirectory GetTestingReplyDirectory(string applyAssessmentSID);
    }
}
