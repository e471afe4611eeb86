/*
 * Writes the collected entries into a zip file with SharpZipLib's ZipOutputStream. BuildZipToFile
 * walks the entries once. Directories are expanded recursively by PutDirEntry, and every file ends
 * up in PutFileEntry, which names the zip entry and streams the file bytes. All entries share one
 * open output stream, which is closed only after the last entry.
 */
using System;
using System.Collections.Generic;
using System.IO;

using ICSharpCode.SharpZipLib.Zip;

namespace TelleRio.Support.Packaging.Zip.SharpZipLib
{
    public class SharpZipBuilder : ZipBuilderBase
    {
        public SharpZipBuilder()
            : base()
        { }

        /// <summary>
        /// Walks up from dirPath, building a relative path until an ancestor's FullName equals
        /// rootDirPath by exact ordinal comparison. For example, root/a/b against root gives a/b
        /// with the platform separator, and dirPath equal to root gives an empty string. With no
        /// match, dirPath is returned unchanged.
        /// </summary>
        protected string GetRelativeDirPath(string dirPath, string rootDirPath)
        {
            DirectoryInfo dirInfo = new DirectoryInfo(dirPath);
            DirectoryInfo currentDirInfo = dirInfo;
            string relativePath = string.Empty;

            while (currentDirInfo != null)
            {
                if (string.Equals(currentDirInfo.FullName, rootDirPath))
                    return relativePath;

                relativePath = Path.Combine(currentDirInfo.Name, relativePath);
                currentDirInfo = currentDirInfo.Parent;
            }

            return dirPath;
        }

        protected void PutDirEntry(ZipOutputStream zipOutputStream, DirectoryInfo srcDirInfo,
            string dirPath_relative, ZipPackagingCompressSetting setting)
        {
            // Subdirectories go first, then files; only files become entries, so an empty
            // directory leaves nothing in the archive.
            foreach (DirectoryInfo subDirInfo in srcDirInfo.GetDirectories())
            {
                this.PutDirEntry(zipOutputStream, subDirInfo, Path.Combine(dirPath_relative, subDirInfo.Name), setting);
            }

            foreach (FileInfo fileInfo in srcDirInfo.GetFiles())
            {
                string filePath_relative = Path.Combine(dirPath_relative, fileInfo.Name);
                this.PutFileEntry(zipOutputStream, fileInfo, filePath_relative, setting);
            }
        }

        protected void PutFileEntry(ZipOutputStream zipOutputStream, FileInfo srcFileInfo,
            string filePath_relative, ZipPackagingCompressSetting setting)
        {
            ZipEntry zipEntry = new ZipEntry(filePath_relative);
            // PutNextEntry must come before the copy so the bytes land in this entry; the zip
            // stream stays open for the next one.
            zipOutputStream.PutNextEntry(zipEntry);

            using (FileStream fs = File.OpenRead(srcFileInfo.FullName))
            {
                TelleRio.Support.Functions.StreamHelper.SaveToStreamFromStreamWithNotClose(fs, zipOutputStream);
            }
        }

        protected IEnumerable<ZipBuildEntry> EnumZipBuildEntrys()
        {
            return this.zipBuildEntrys.Values;
        }

        public override void BuildZipToFile(string filePath, string password = null)
        {
            using (ZipOutputStream zipOutputStream = new ZipOutputStream(File.Create(filePath)))
            {
                // A password is applied only when it has non-whitespace text; otherwise the
                // archive has none.
                if (!string.IsNullOrWhiteSpace(password))
                    zipOutputStream.Password = password;

                string rootPath = string.Empty;

                foreach (ZipBuildEntry zbe in this.EnumZipBuildEntrys())
                {
                    if (zbe.IsDirectory())
                    {
                        // With no relative path, a directory's contents go to the archive root
                        // without the directory's own name as a prefix.
                        this.PutDirEntry(zipOutputStream, zbe.GetFileSystemInfo<DirectoryInfo>(),
                            zbe.ExsitsReletivePath() ? zbe.ReletivePath : rootPath, ZipPackagingCompressSetting.Default());
                    }
                    else if (zbe.IsFile())
                    {
                        FileInfo fileInfo = zbe.GetFileSystemInfo<FileInfo>();
                        // A file without a relative path is stored at the root under its own file
                        // name.
                        this.PutFileEntry(zipOutputStream, fileInfo,
                            zbe.ExsitsReletivePath() ? zbe.ReletivePath : fileInfo.Name, ZipPackagingCompressSetting.Default());
                    }
                }

                zipOutputStream.Flush();
                zipOutputStream.Close();
            }
        }
    }
}
