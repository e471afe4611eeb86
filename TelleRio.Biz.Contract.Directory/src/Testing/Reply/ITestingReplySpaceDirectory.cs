/*
 * Contract for the reply space reached from the file-service folder. It opens a reply package by
 * candidate and apply-assessment, and GetReletiveDirectory returns a folder of the same contract.
 */
namespace TelleRio.Biz.Contract.Directory.Testing.Reply
{
    public interface ITestingReplySpaceDirectory
    {
        TestingReplySpaceDirectoryInfoBase GetDirectoryInfo();
        ITestingReplySpaceDirectory GetReletiveDirectory();

        ITestingReplyPackageDirectory GetTestingReplyPackageDirectory(string candidate, string applyAssessment);
    }
}
