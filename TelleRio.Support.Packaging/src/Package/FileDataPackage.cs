/*
 * Backs a data package with one file on disk. Name and type come from the path, and timestamp and
 * length come from the file system. The check text comes from MD5Helper.GetMD5 applied to the
 * whole file decoded as text with the instance Encoding.
 */
using System;
using System.Text;
using System.IO;

using TelleRio.Support.Packaging.Util;

namespace TelleRio.Support.Packaging.Package
{
    public class FileDataPackage : DataPackageBase
    {
        #region Static
        static FileDataPackage()
        {
            // Encoding.Unicode is UTF-16 little-endian; the one-argument constructor copies
            // whichever value is current when it runs, so later changes leave existing instances
            // alone.
            FileDataPackage.DefaultEncoding = System.Text.Encoding.Unicode;
        }

        public static Encoding DefaultEncoding { get; set; }
        #endregion


        #region
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="filePath"></param>
        public FileDataPackage(string filePath) :
            this(filePath, DefaultEncoding)
        { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="filePath"></param>
        public FileDataPackage(string filePath, Encoding encoding)
        {
            this.FilePath = filePath;
            this.Encoding = encoding;
        }
        #endregion

        #region
        public string FilePath { get; set; }
        public Encoding Encoding { get; set; }
        #endregion

        #region
        public override string GetName()
        {
            // For example a path ending in data.pkg yields data.
            return Path.GetFileNameWithoutExtension(this.FilePath);
        }

        public override string GetPackageType()
        {
            // Keeps the leading dot, e.g. .pkg, and returns an empty string when the path has no
            // extension.
            return Path.GetExtension(this.FilePath);
        }

        public override DateTime GetCreateTime()
        {
            return System.IO.File.GetCreationTime(this.FilePath);
        }

        public override long GetLength()
        {
            FileInfo fi = new FileInfo(this.FilePath);
            return fi.Length;
        }

        public override string GetCheck()
        {
            // ReadData opens a fresh stream, and the reader disposes it when the text has been
            // read.
            using (StreamReader sr = new StreamReader(this.ReadData(), this.Encoding))
            {
                 return MD5Helper.GetMD5(sr.ReadToEnd());
            }
        }

        public override Stream ReadData()
        {
            return System.IO.File.OpenRead(this.FilePath);
        }

        public override Stream WriteData()
        {
            // File.Create truncates an existing file, so no old bytes stay behind the new data.
            return System.IO.File.Create(this.FilePath);
        }
        #endregion
    }
}
