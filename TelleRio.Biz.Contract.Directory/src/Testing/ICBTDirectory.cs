/*
 * Contract for the CBT root: it returns its own directory info and opens the client, server and
 * file-server areas. FSCBTDirectory also opens a managing area, which this contract leaves out.
 */
using TelleRio.Biz.Contract.Directory.Testing.Server;
using TelleRio.Biz.Contract.Directory.Testing.FileService;
using TelleRio.Biz.Contract.Directory.Testing.Client;

using TelleRio.Biz.Contract.Directory.Managing;

namespace TelleRio.Biz.Contract.Directory.Testing
{
    public interface ICBTDirectory
    {
        CBTDirectoryInfoBase GetDirectoryInfo();
        ITestingClientDirectory GetTestingClientDirectory();
        ITestingServerDirectory GetTestingServerDirectory();
        ITestingFileServerDirectory GetTestingFileServerDirectory();
    }
}
