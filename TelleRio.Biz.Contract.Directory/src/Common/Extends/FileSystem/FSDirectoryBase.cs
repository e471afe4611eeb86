/*
 * Base for file-system directories. A subclass supplies the root path, and this class maps an
 * object name to a file under it, reading or writing through FileHelper.
 */
using System.IO;
using TelleRio.Support.Functions;

namespace TelleRio.Biz.Contract.Directory.Common.Extends.FileSystem
{
    public abstract class FSDirectoryBase
    {
        public abstract string GetDirPath();

        public static string ReadFileText(string filePath)
        {
            return FileHelper.ReadText(filePath);
        }

        /// <summary>
        /// Combines the name with the root as given, so a rooted name replaces the root entirely.
        /// Virtual so that subclasses can place objects elsewhere.
        /// </summary>
        public virtual string GetObjectPath(string objectName)
        {
            return Path.Combine(this.GetDirPath(), objectName);
        }

        /// <summary>
        /// The caller owns the returned reader and must dispose of it.
        /// </summary>
        public virtual StreamReader ReadObject(string objectName)
        {
            string filePath = this.GetObjectPath(objectName);
            return FileHelper.OpenRead(filePath);
        }

        public virtual StreamWriter WriteObject(string objectName)
        {
            string filePath = this.GetObjectPath(objectName);
            return FileHelper.OpenWrite(filePath);
        }
    }
}
