/*
 * Abstract contract for a file server area: its root and a file service folder path.
 */
namespace TelleRio.Biz.Contract.Directory.Testing.FileService
{
    public abstract class TestingFileServerDirectoryInfoBase
    {
        public abstract string GetDirPath();
        public abstract string GetFileServiceDirPath();
    }
}
