/*
 * File-system layout of the management area. Each path is built by combining a fixed folder name
 * under the root given at construction, and nothing here touches the disk.
 * FSTestingManagingDirectory.CreateDirectory uses these paths to make the folders.
 */
using TelleRio.Biz.Contract.Directory.Testing.FileService;

namespace TelleRio.Biz.Contract.Directory.Managing.Extends.FileSystem
{
    public class FSTestingManagingDirectoryInfo : TestingManagingDirectoryInfoBase
    {
        public const string DIR_NAME_RECYCLE_SPACE = "RecycleSpace";
        public const string DIR_NAME_TEMP = "TEMP";

        public FSTestingManagingDirectoryInfo(string testingManagingDirPath)
        {
            this.TestingManagingDirPath = testingManagingDirPath;
        }

        string _TestingManagingDirPath;
        public string TestingManagingDirPath
        {
            get { return _TestingManagingDirPath; }
            set { _TestingManagingDirPath = value; }
        }

        public override string GetDirPath()
        {
            return this.TestingManagingDirPath;
        }

        public override string GetTestingRecycleSpaceDirPath()
        {
            // For root "M" this gives "M\RecycleSpace". Path.Combine throws if the root is null.
            return System.IO.Path.Combine(this.GetDirPath(), DIR_NAME_RECYCLE_SPACE);
        }

        public override string GetTestingRecyclePackagePath(string recyclePackageName)
        {
            // The name is combined as given. If it is a rooted path, Path.Combine drops the
            // recycle space prefix and returns the name alone.
            return System.IO.Path.Combine(this.GetTestingRecycleSpaceDirPath(), recyclePackageName);
        }

        public override string GetTempDirPath()
        {
            return System.IO.Path.Combine(GetDirPath(), DIR_NAME_TEMP);
        }
    }
}
