/*
 * Writes folder trees into zip archives with SharpZipLib's ZipOutputStream and extracts them again
 * with ZipInputStream, implementing ZipPackagingBase. CompressDir and CompressDirAndFile open the
 * archive and apply the password, then pass each top-level subfolder to DeepCompressDir.
 * DeepCompressDir walks the tree recursively and can redirect a folder to another location through
 * PathMapping. Uncompress reads entries one by one and sends every target path through
 * GetEntryFullPath, so nothing is written outside the chosen base folder. Entry content is moved
 * in both directions by CopyStream from the base class.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using TelleRio.Support.Packaging.Util;

namespace TelleRio.Support.Packaging.Zip.SharpZipLib
{
    public class SharpZipPackaging : ZipPackagingBase
    {
        public SharpZipPackaging()
        {

        }

        private string GetRelativeDirPath(string  dirPath, string rootDirPath)
        {
            var di = new DirectoryInfo(dirPath);
            var tempDi = di;
            string tempPath = string.Empty;
            while (tempDi != null)
            {
                if (string.Equals(tempDi.FullName, rootDirPath))
                    return tempPath;
                tempPath = Path.Combine(tempDi.Name, tempPath);
                tempDi = tempDi.Parent;
            }

            return dirPath;
        }

        /// <summary>
        /// Resolves relativePath against baseDirPath and returns the absolute path, throwing
        /// InvalidDataException when the result leaves the base folder; comparison ignores case.
        /// With base C:\out, a null or empty path gives C:\out itself and 'a\b.txt' gives
        /// C:\out\a\b.txt. '..\x' resolves to C:\x and throws. Adding the separator before
        /// StartsWith stops C:\outer from passing as a child of C:\out.
        /// </summary>
        private static string GetEntryFullPath(string baseDirPath, string relativePath)
        {
            var basePath = Path.GetFullPath(baseDirPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            var fullPath = Path.GetFullPath(Path.Combine(basePath, relativePath ?? string.Empty));
            var trimmedFullPath = fullPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            if (!string.Equals(trimmedFullPath, basePath, StringComparison.OrdinalIgnoreCase)
                && !fullPath.StartsWith(basePath + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                throw new InvalidDataException(string.Format("Zip entry '{0}' is outside the destination folder.", relativePath));
            return fullPath;
        }

        /// <summary>
        /// Adds one folder and everything below it to the open stream. Entry names are the parent's
        /// relative path joined with the folder name, so a folder's place in the archive comes from
        /// the recursion, not from its location on disk. Subfolders are written before the folder's
        /// own files.
        /// </summary>
        private void DeepCompressDir(ZipOutputStream zipOutputStream, DirectoryInfo srcDirInfo, DirectoryInfo rootDirInfo, string parentReletiveDirPath, ZipPackagingCompressSetting setting, PathMapping pathMapping = null)
        {
            // When the mapping contains this folder's full path, content is read from the mapped
            // folder and the entry takes the mapped folder's name; that folder's children are then
            // looked up in the mapping in turn.
            DirectoryInfo tempSrcDirInfo = null;
            //不必再做存在性检查
            if (pathMapping != null && pathMapping.ContainsSrcPath(srcDirInfo.FullName))
                tempSrcDirInfo = new DirectoryInfo(pathMapping.GetMappingPath(srcDirInfo.FullName));
            else
                tempSrcDirInfo = srcDirInfo;

            var realitveDirPath = Path.Combine(parentReletiveDirPath, tempSrcDirInfo.Name);
            // The trailing slash marks a directory entry, so empty folders are kept in the
            // archive.
            ZipEntry zipEntry = new ZipEntry(realitveDirPath + "/");
            zipEntry.DateTime = DateTime.Now;
            zipOutputStream.PutNextEntry(zipEntry);

            foreach (var di in tempSrcDirInfo.GetDirectories())
                DeepCompressDir(zipOutputStream, di, rootDirInfo, realitveDirPath, setting, pathMapping);

            foreach (var fi in tempSrcDirInfo.GetFiles())
            {
                var zipRelitivePath = Path.Combine(realitveDirPath, fi.Name);
                ZipEntry fileEntry = new ZipEntry(zipRelitivePath);
                fileEntry.DateTime = DateTime.Now;
                zipOutputStream.PutNextEntry(fileEntry);

                using (var sourceStream = File.OpenRead(fi.FullName))
                {
                    CopyStream(sourceStream, zipOutputStream);
                }
            }
        }

        #region Implement ZipPackagingBase

        public override void CompressDir(FileInfo zipFileInfo, DirectoryInfo srcDirInfo, ZipPackagingCompressSetting setting, PathMapping pathMapping = null, string password = null)
        {
            using (var zipStream = new ZipOutputStream(File.Create(zipFileInfo.FullName)))
            {
                // The password is set before the first entry is written so that every entry uses
                // it; null, empty or whitespace means no password.
                if (!string.IsNullOrWhiteSpace(password))
                    zipStream.Password = password;

                var parentRelitiveDirPath = string.Empty;
                // Only subfolders of the source are added, so files lying directly in srcDirInfo
                // are not part of the archive.
                foreach (var di in srcDirInfo.GetDirectories())
                     DeepCompressDir(zipStream, di, srcDirInfo, parentRelitiveDirPath, setting, pathMapping);
            }
        }

        public override void CompressDirAndFile(FileInfo zipFileInfo, DirectoryInfo srcDirInfo, ZipPackagingCompressSetting setting, PathMapping pathMapping = null, string password = null)
        {
            using (var zipStream = new ZipOutputStream(File.Create(zipFileInfo.FullName)))
            {
                if (!string.IsNullOrWhiteSpace(password))
                    zipStream.Password = password;

                var parentRelitiveDirPath = string.Empty;

                // Root files are written first, as entries with no folder part, and the subfolders
                // follow.
                foreach (var fi in srcDirInfo.GetFiles())
                {
                    //文件是在根目录下，所以parentRelitiveDirPath是空的
                    var zipRelitivePath = Path.Combine(parentRelitiveDirPath, fi.Name);
                    ZipEntry fileEntry = new ZipEntry(zipRelitivePath);
                    fileEntry.DateTime = DateTime.Now;
                    zipStream.PutNextEntry(fileEntry);

                    using (var sourceStream = File.OpenRead(fi.FullName))
                    {
                        CopyStream(sourceStream, zipStream);
                    }
                }

                foreach (var di in srcDirInfo.GetDirectories())
                    DeepCompressDir(zipStream, di, srcDirInfo, parentRelitiveDirPath, setting, pathMapping);
            }
        }

        public override void Uncompress(FileInfo packageFileInfo, DirectoryInfo destDirInfo, ZipPackagingUncompressSetting setting, string password = null)
        {
            using (var zipStream = new ZipInputStream(File.OpenRead(packageFileInfo.FullName)))
            {
                if (!string.IsNullOrWhiteSpace(password))
                    zipStream.Password = password;

                //创建包文件夹
                var packageName = Path.GetFileNameWithoutExtension(packageFileInfo.FullName);
                // The package folder is named after the archive file without its extension, so
                // data.zip gives data. It is created even when the archive has no entries.
                if (setting.IncludePackageName)
                {
                    var tempPath = Path.Combine(destDirInfo.FullName, packageName);
                    if (!Directory.Exists(tempPath))
                        Directory.CreateDirectory(tempPath);
                }

                ZipEntry theEntry;
                while ((theEntry = zipStream.GetNextEntry()) != null)
                {
                    var tempDirPath = Path.GetDirectoryName(theEntry.Name);
                    string baseDirPath = setting.IncludePackageName
                        ? Path.Combine(destDirInfo.FullName, packageName)
                        : destDirInfo.FullName;
                    // The entry's folder part is checked and created first. For a root-level file
                    // GetDirectoryName returns an empty string, which resolves to the base folder
                    // itself.
                    string fullTempDirPath = GetEntryFullPath(baseDirPath, tempDirPath);

                    if (!Directory.Exists(fullTempDirPath))
                        Directory.CreateDirectory(fullTempDirPath); // create directory   

                    var tempFileName = Path.GetFileName(theEntry.Name);
                    // Directory entries end with a separator, so their file name is empty and only
                    // the folder is created. File entries are written with File.Create, which
                    // replaces any existing file.
                    if (!string.IsNullOrEmpty(tempFileName))
                    {
                        var tempFilePath = GetEntryFullPath(baseDirPath, Path.Combine(tempDirPath ?? string.Empty, tempFileName));
                        using (var destFileStream = File.Create(tempFilePath))
                        {
                            CopyStream(zipStream, destFileStream);
                        }
                    }
                }
            }
        }

        #endregion
    }
}
