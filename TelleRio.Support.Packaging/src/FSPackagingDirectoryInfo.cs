/*
 * Holds a packaging root directory path exactly as given, without checking or normalising it.
 */
namespace TelleRio.Support.Packaging
{
    public class FSPackagingDirectoryInfo
    {
        public FSPackagingDirectoryInfo(string packagingRootDir)
        {
            PackagingRootDir = packagingRootDir;
        }

        public string PackagingRootDir { get; set; }
    }
}
