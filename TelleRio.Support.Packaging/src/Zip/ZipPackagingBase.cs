/*
 * Declares the zip operations a packaging implementation provides: compressing a directory,
 * compressing a directory with its files, and uncompressing, each with an optional password.
 */
using System.IO;

using TelleRio.Support.Packaging.Package;
using TelleRio.Support.Packaging.Util;

namespace TelleRio.Support.Packaging.Zip
{
    public abstract class ZipPackagingBase : IZipPackaging
    {
        public const string FILE_EXT_ZIP = ".zip";

        /// <summary>
        /// pathMapping and password default to null, so callers may pass just the target file,
        /// source and setting.
        /// </summary>
        public abstract void CompressDir(FileInfo zipFileInfo, DirectoryInfo srcDirInfo,
            ZipPackagingCompressSetting setting, PathMapping pathMapping = null, string password = null);

        public abstract void CompressDirAndFile(FileInfo zipFileInfo, DirectoryInfo srcDirInfo,
            ZipPackagingCompressSetting setting, PathMapping pathMapping = null, string password = null);

        public abstract void Uncompress(FileInfo packageFileInfo, DirectoryInfo destDirInfo,
            ZipPackagingUncompressSetting setting, string password = null);



        #region Static
        public static string FormatFileName(string fileTitle)
        {
            // Appends .zip to the title, e.g. report becomes report.zip.
            return string.Format("{0}{1}", fileTitle, ZipPackagingBase.FILE_EXT_ZIP);
        }

        public static void CopyStream(Stream source, Stream target)
        {
            // Same 4096-byte copy loop as StreamHelper.CopyStream: reads until Read returns zero.
            byte[] buf = new byte[1024 * 4];
            int c = 0;

            while ((c = source.Read(buf, 0, buf.Length)) > 0)
            {
                target.Write(buf, 0, c);
            }
        }
        #endregion
    }
}
