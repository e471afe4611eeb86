/*
 * Abstract contract for a packaging folder: a divide list, data segment files by name, resource
 * package lists and resource packages.
 */
namespace TelleRio.Biz.Contract.Directory.Testing.Packaging
{
    public abstract class TestingPackagingDirectoryInfoBase
    {
        #region Abstract

        public abstract string GetDirPath();


        /// <summary>
        /// Takes no name, so each packaging folder has exactly one divide list.
        /// </summary>
        public abstract string GetDataPackageDivideListPath();

        public abstract string GetDataSegmentPath(string dataSegmentName);

        public abstract string GetResourcePackageListPath(string resourcePackageListName);

        public abstract string GetResourcePackagePath(string resourcePackageName);
        #endregion
    }
}
