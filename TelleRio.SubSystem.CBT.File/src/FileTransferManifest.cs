/*
 * Holds the list of file-transfer items and writes it to disk as XML.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace TelleRio.SubSystem.CBT.File
{
    /// <summary>
    /// 文件传送清单，以XML保存
    /// </summary>
    public class FileTransferManifest
    {
        public FileTransferManifest()
        {
            this.FileTransferItems = new List<FileTransferItem>();
        }

        public List<FileTransferItem> FileTransferItems { get; set; }

        public static void SaveToFile(string filePath, FileTransferManifest manifest)
        {
            string dirPath = Path.GetDirectoryName(filePath);
            // GetDirectoryName gives an empty string for a bare file name and null for a root
            // path. Directory.CreateDirectory would throw on either, so those cases skip creating
            // a folder.
            if (!string.IsNullOrEmpty(dirPath))
                Directory.CreateDirectory(dirPath);
            // File.Create replaces any file already at the path.
            using (var stream = System.IO.File.Create(filePath))
                new XmlSerializer(typeof(FileTransferManifest)).Serialize(stream, manifest);
        }
    }
}
