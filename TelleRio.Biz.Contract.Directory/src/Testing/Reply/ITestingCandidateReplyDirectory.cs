/*
 * Contract for a candidate's reply folder that opens one reply package per apply-assessment.
 */
namespace TelleRio.Biz.Contract.Directory.Testing.Reply
{
    public interface ITestingCandidateReplyDirectory
    {
        TestingCandidateReplyDirectoryInfoBase GetDirectoryInfo();

        ITestingReplyPackageDirectory GetTestingReplyDirectory(string applyAssessment);
    }
}
