/*
 * Contract for the client area: its directory info, plus per-candidate folders opened by candidate
 * SID, with or without the existence check.
 */
namespace TelleRio.Biz.Contract.Directory.Testing.Client
{
    public interface ITestingClientDirectory
    {
        TestingClientDirectoryInfoBase GetDirectoryInfo();

        ITestingClientCandidateDirectory GetTestingClientCandidateDirectory(string candidateSID);
        ITestingClientCandidateDirectory GetTestingClientCandidateDirWithNotEnsure(string candidateSID);
    }
}
