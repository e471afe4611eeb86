/*
 * Wraps System.IO calls for reading and writing text, copying streams into files, and copying,
 * moving, clearing and deleting folder trees. Overloads that take no Encoding use the static
 * DefaultEncoding. The static constructor sets it to UTF-16 (Encoding.Unicode) before any member
 * runs, and a caller that changes it changes every later call in the process. The stream-copy
 * helpers take over both streams and dispose them. Folder copies recurse through subfolders and
 * create target folders as needed. MoveDir is a full copy followed by a recursive delete of the
 * source.
 */
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;

namespace TelleRio.Support.Functions
{
    public static class FileHelper
    {
        public static Encoding DefaultEncoding { get; set; }
        static FileHelper()
        {
            DefaultEncoding = Encoding.Unicode;
        }

        public static string ReadText(string filePath)
        {
            return ReadText(filePath, FileHelper.DefaultEncoding);
        }

        public static string ReadText(string filePath, Encoding encoding)
        {
            // Disposing the reader also closes the FileStream it wraps, so the file is not held
            // open after the method returns; a missing file throws FileNotFoundException.
            using (var ss = new StreamReader(File.OpenRead(filePath), encoding))
            {
                var text = ss.ReadToEnd();
                ss.Close();
                return text;
            }
        }

        public static StreamReader OpenRead(string filePath, Encoding encoding)
        {
            // The caller owns the returned reader and must dispose it to release the file.
            return new StreamReader(File.OpenRead(filePath), encoding);
        }

        public static Stream OpenReadStream(string filePath)
        {
            return File.OpenRead(filePath);
        }

        public static StreamReader OpenRead(string filePath)
        {
            return OpenRead(filePath, FileHelper.DefaultEncoding);
        }

        public static void WriteText(string filePath, string text)
        {
            WriteText(filePath, FileHelper.DefaultEncoding, text);
        }

        public static void WriteText(string filePath, Encoding encoding, string text)
        {
            // FileMode.Create truncates an existing file, so afterwards the file holds only text;
            // with Encoding.Unicode the writer puts a byte-order mark first.
            using (StreamWriter ss = new StreamWriter(File.Open(filePath, FileMode.Create), encoding))
            {
                ss.Write(text);
                ss.Flush();
                ss.Close();
            }
        }

        public static StreamWriter OpenWrite(string filePath, Encoding encoding)
        {
            // OpenOrCreate does not truncate: text shorter than the existing content overwrites
            // only the start, and the remaining old bytes stay after it.
            return new StreamWriter(File.Open(filePath, FileMode.OpenOrCreate), encoding);
        }

        public static StreamWriter OpenWrite(string filePath)
        {
            return OpenWrite(filePath, DefaultEncoding);
        }

        public static void SaveToFileFromStream(Stream srcStream, string destFilePath)
        {
            // File.Create overwrites an existing file; a missing parent folder throws
            // DirectoryNotFoundException, which ForceSaveToFileFromStream avoids by creating the
            // folder first.
            SaveToStreamFromStream(srcStream, File.Create(destFilePath));
        }

        public static void ForceSaveToFileFromStream(Stream srcStream, string destFilePath)
        {
            var destFile = new FileInfo(destFilePath);
            if (!Directory.Exists(destFile.Directory.FullName))
            {
                Directory.CreateDirectory(destFile.Directory.FullName);
            }
            SaveToStreamFromStream(srcStream, File.Create(destFilePath));
        }

        /// <summary>
        /// Both streams are disposed when this returns, including streams the caller passed in, so
        /// neither can be reused. Copying runs in 1024-byte chunks from the source's current
        /// position until Read returns 0.
        /// </summary>
        public static void SaveToStreamFromStream(Stream srcStream, Stream destStream)
        {
            using (srcStream)
            {
                var bytes = new byte[1024];
                var len = 0;
                using (destStream)
                {
                    while ((len = srcStream.Read(bytes, 0, bytes.Length)) > 0)
                    {
                        destStream.Write(bytes, 0, len);
                    }
                    destStream.Flush();
                    destStream.Close();
                }
                srcStream.Close();
            }
        }

        // 获取指定路径下的目录名列表
        public static List<string> GetSubDirNames(string dirPath)
        {
            // Collects only the names of immediate child folders, not full paths; a missing
            // dirPath throws DirectoryNotFoundException.
            var subDirInfoList = new List<string>();
            var parentDir = new DirectoryInfo(dirPath);
            foreach (var item in parentDir.EnumerateDirectories())
            {
                if (!string.IsNullOrEmpty(item.Name))
                {
                    subDirInfoList.Add(item.Name);
                }
            }

            return subDirInfoList;
        }
        // 获取指定路径下的文件信息列表
        public static List<FileInfo> GetSubFileInfos(string dirPath)
        {
            // Returns files directly inside dirPath only; files in subfolders are not included.
            var subFileInfoList = new List<FileInfo>();
            var parentDir = new DirectoryInfo(dirPath);
            foreach (var item in parentDir.EnumerateFiles())
            {
                subFileInfoList.Add(item);
            }

            return subFileInfoList;
        }

        public static bool ExistsFile(string filePath)
        {
            return File.Exists(filePath);
        }

        public static void CopyFile(string srcFilePath, string destFilePath)
        {
            // http://stackoverflow.com/questions/3377285/copy-file-to-another-directory-in-c-sharp
            var destFile = new FileInfo(destFilePath);
            if (!Directory.Exists(destFile.Directory.FullName))
            {
                Directory.CreateDirectory(destFile.Directory.FullName);
            }
            // Without an overwrite flag, File.Copy throws IOException when destFilePath already
            // exists.
            File.Copy(srcFilePath, destFilePath);
        }

        public static void DeleteFile(string filePath)
        {
            // A missing file is ignored instead of throwing.
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
        }

        public static void CopyDir(DirectoryInfo srcDirInfo, DirectoryInfo destDirInfo, bool includeSrc = true)
        {
            // With includeSrc true, copying C:\a into D:\b writes into D:\b\a; with false, the
            // contents of a go straight into D:\b.
            var newDestDir = includeSrc ? Path.Combine(destDirInfo.FullName, srcDirInfo.Name) : destDirInfo.FullName;
            if (!Directory.Exists(newDestDir))
            {
                Directory.CreateDirectory(newDestDir);
            }
            foreach (var file in srcDirInfo.GetFiles())
            {
                // Existing target files are always overwritten in this overload.
                File.Copy(file.FullName, Path.Combine(newDestDir, file.Name), true);
            }
            foreach (var childDir in srcDirInfo.GetDirectories())
            {
                CopyDir(childDir, new DirectoryInfo(Path.Combine(newDestDir, childDir.Name)), false);
            }
        }

        public static void CopyDir(string srcDirPath, string destDirPath, bool isOverride, bool includeSrc = true)
        {
            CopyDir(new DirectoryInfo(srcDirPath), new DirectoryInfo(destDirPath), isOverride, includeSrc);
        }

        /// <summary>
        /// Same layout as the overload above. When isOverride is false, a target file with the same
        /// last-write time and length as the source is skipped; every other file is overwritten.
        /// </summary>
        public static void CopyDir(DirectoryInfo srcDirInfo, DirectoryInfo destDirInfo, bool isOverride, bool includeSrc = true)
        {
            var newDestDir = includeSrc ? Path.Combine(destDirInfo.FullName, srcDirInfo.Name) : destDirInfo.FullName;
            if (!Directory.Exists(newDestDir))
            {
                Directory.CreateDirectory(newDestDir);
            }
            foreach (var file in srcDirInfo.GetFiles())
            {
                var newSrcFilePath = Path.Combine(newDestDir, file.Name);
                if (File.Exists(newSrcFilePath))
                {
                    if (!isOverride)
                    {
                        var newSrcFileInfo = new FileInfo(newSrcFilePath);
                        // Only timestamp and size are compared, not content, so a changed file
                        // with the same size and time is left unchanged.
                        if (file.LastWriteTime == newSrcFileInfo.LastWriteTime && file.Length == newSrcFileInfo.Length)
                        {
                            continue;
                        }
                    }
                }
                File.Copy(file.FullName, Path.Combine(newDestDir, file.Name), true);
            }
            foreach (var childDir in srcDirInfo.GetDirectories())
            {
                CopyDir(childDir, new DirectoryInfo(Path.Combine(newDestDir, childDir.Name)), isOverride, false);
            }
        }

        public static void CopyDir(string srcDirPath, string destDirPath, bool includeSrc = true)
        {
            CopyDir(new DirectoryInfo(srcDirPath), new DirectoryInfo(destDirPath), includeSrc);
        }

        public static void MoveDir(string srcDirPath, string destDirPath, bool includeSrc = true)
        {
            // The source is deleted only if the copy returns without an exception; if the copy
            // throws, the source stays in place.
            CopyDir(srcDirPath, destDirPath, includeSrc);
            DeleteDir(srcDirPath);
        }

        public static void DeleteDir(string srcDirPath)
        {
            if (Directory.Exists(srcDirPath))
            {
                // A recursive delete removes all contents; read-only files are handled by
                // DeleteDirWithRecursiveAndReadOnly, which clears that attribute first.
                Directory.Delete(srcDirPath, true);
            }
        }

        public static void ClearDir(string srcDirPath)
        {
            if (!Directory.Exists(srcDirPath))
            {
                return;
            }
            // ToArray takes the full listing before anything is deleted, so deletions do not
            // disturb the enumeration; srcDirPath itself is kept.
            foreach (var item in Directory.EnumerateDirectories(srcDirPath).ToArray())
            {
                Directory.Delete(item, true);
            }
            foreach (var item in Directory.EnumerateFiles(srcDirPath).ToArray())
            {
                File.Delete(item);
            }
        }

        public static void DeleteDirWithRecursiveAndReadOnly(string dirPath)
        {
            // http://stackoverflow.com/questions/1287411/how-to-delete-a-directory-and-its-contents
            var dirInfo = new DirectoryInfo(dirPath);
            var files = new List<FileInfo>(dirInfo.EnumerateFiles());
            foreach (var fileInfo in files)
            {
                // Clears the read-only flag because File.Delete refuses read-only files.
                if ((File.GetAttributes(fileInfo.FullName) &
                     FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    File.SetAttributes(fileInfo.FullName, FileAttributes.Normal);
                }
                File.Delete(fileInfo.FullName);
            }

            var dirs = new List<DirectoryInfo>(dirInfo.EnumerateDirectories());
            foreach (var subDirInfo in dirs)
            {
                DeleteDirWithRecursiveAndReadOnly(subDirInfo.FullName);
            }
            // By this point the recursion has emptied the subfolders, so this removes what remains
            // of dirPath.
            Directory.Delete(dirPath, true);
        }
    }
}
