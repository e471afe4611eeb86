/*
 * Abstract contract for the management area: its root, a recycle space, a path per recycle package
 * name, and a temp folder.
 */
namespace TelleRio.Biz.Contract.Directory.Managing
{
    public abstract class TestingManagingDirectoryInfoBase
    {
        public abstract string GetDirPath();

        public abstract string GetTestingRecycleSpaceDirPath();

        public abstract string GetTestingRecyclePackagePath(string recyclePackageName);

        public abstract string GetTempDirPath();
    }
}
