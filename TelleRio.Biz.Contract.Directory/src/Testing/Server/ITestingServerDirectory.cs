/*
 * Contract for the server area: besides its info, it opens a temporary output packaging folder per
 * apply-assessment and the log space. As a paper-package provider, it also adds an overload that
 * opens a paper by paper SID alone.
 */
using TelleRio.Biz.Contract.Directory.Log;
using TelleRio.Biz.Contract.Directory.Testing.Package;
using TelleRio.Biz.Contract.Directory.Testing.Packaging;

namespace TelleRio.Biz.Contract.Directory.Testing.Server
{
    public interface ITestingServerDirectory : ITestingPaperPackageDirectoryProvider
	{
        TestingServerDirectoryInfoBase GetDirectoryInfo();

        ITestingPackagingDirectory GetOutputApplyPackageTempDirectory(string applyAssessment);

        ILogSpaceDirectory GetLogSpaceDirectory();

        #region testing
        ITestingPaperPackageDirectory GetTestingPaperPackageDir(string paperSID);
        #endregion
    }
}
