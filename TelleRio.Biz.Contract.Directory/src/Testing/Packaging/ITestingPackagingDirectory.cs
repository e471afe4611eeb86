/*
 * Contracts for the working folders used to pack and unpack a package. Each exposes only its
 * directory info.
 */
namespace TelleRio.Biz.Contract.Directory.Testing.Packaging
{
    public interface ITestingPackagingDirectory
    {
        TestingPackagingDirectoryInfoBase GetDirectoryInfo();
    }

    public interface ITestingUnPackagingDirectory
    {
        TestingUnPackagingDirectoryInfoBase GetDirectoryInfo();
    }
}
