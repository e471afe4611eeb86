/*
 * Contracts for the file-server side, nested three levels deep. The file-server area opens one
 * file-service folder. That folder opens the reply space and a deploy folder for each candidate
 * SID, and each level exposes its own directory info.
 */
using TelleRio.Biz.Contract.Directory.Testing.Client;
using TelleRio.Biz.Contract.Directory.Testing.Reply;

namespace TelleRio.Biz.Contract.Directory.Testing.FileService
{
    public interface ITestingFileServerDirectory
    {
        TestingFileServerDirectoryInfoBase GetDirectoryInfo();

        ITestingFileServiceDirectory GetTestingFileServiceDirectory();
        ITestingFileServiceDirectory GetTestingFileServiceDirWittNotEnsure();
    }

    public interface ITestingFileServiceDirectory
    {
        TestingFileServiceDirectoryInfoBase GetDirectoryInfo();

        ITestingReplySpaceDirectory GetTestingReplySpaceDirectory();

        ITestingPackageDeployDirectory GetTestingPackageDeployDirectory(string candidateSID);
    }

    public interface ITestingPackageDeployDirectory
    {
        TestingPackageDeployDirectoryInfoBase GetDirectoryInfo();
    }
}
