/*
 * The zip operations FSPackaging depends on: archive a folder's subfolders, archive its files and
 * subfolders, or extract an archive, each with an optional password.
 */
using TelleRio.Support.Packaging.Util;
using System.IO;

namespace TelleRio.Support.Packaging.Zip
{
    public interface IZipPackaging
    {

        void CompressDir(FileInfo zipFileInfo, DirectoryInfo srcDirInfo, ZipPackagingCompressSetting setting, PathMapping pathMapping = null, string password = null);
        void CompressDirAndFile(FileInfo zipFileInfo, DirectoryInfo srcDirInfo, ZipPackagingCompressSetting setting, PathMapping pathMapping = null, string password = null);
        void Uncompress(FileInfo packageFileInfo, DirectoryInfo destDirInfo, ZipPackagingUncompressSetting setting, string password = null);
    }
}
