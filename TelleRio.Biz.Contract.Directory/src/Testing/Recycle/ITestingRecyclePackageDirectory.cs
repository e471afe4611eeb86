/*
 * Contract for a recycle package folder that exposes its info and, through GetReletiveDirectory,
 * another folder of the same contract.
 */
namespace TelleRio.Biz.Contract.Directory.Testing.Recycle
{
    public interface ITestingRecyclePackageDirectory
    {
        TestingRecyclePackageDirectoryInfoBase GetDirectoryInfo();
        ITestingRecyclePackageDirectory GetReletiveDirectory();
    }
}
