/*
 * Contract for the managing area, whose single member returns its directory information.
 */
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Model.Assessment;

namespace TelleRio.Biz.Contract.Directory.Managing
{
    public interface ITestingManagingDirectory
    {
        TestingManagingDirectoryInfoBase GetDirectoryInfo();
    }
}
