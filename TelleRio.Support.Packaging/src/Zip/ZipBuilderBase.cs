/*
 * Collects directories and files to be zipped, keyed by full path, and leaves the actual archive
 * writing to subclasses through BuildZipToFile.
 */
using System.Collections.Generic;
using System.IO;

using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;

namespace TelleRio.Support.Packaging.Zip
{
    public abstract class ZipBuilderBase
    {
        /// <summary>
        /// Keyed by ZipBuildEntry.GetSID, the full path, so each path can be registered once;
        /// Dictionary.Add throws ArgumentException on a repeat.
        /// </summary>
        protected Dictionary<string, ZipBuildEntry> zipBuildEntrys;

        public ZipBuilderBase()
        {
            this.zipBuildEntrys = new Dictionary<string, ZipBuildEntry>();
        }

        public abstract void BuildZipToFile(string filePath, string password = null);


        public virtual void AppendEntry(ZipBuildEntry zipBuildEntry)
        {
            this.zipBuildEntrys.Add(zipBuildEntry.GetSID(), zipBuildEntry);
        }

        public virtual void AppendDirectory(DirectoryInfo dirInfo)
        {
            // Entries added this way carry no relative path, so a subclass places them at its
            // default location; use AppendEntry to supply one.
            ZipBuildEntry zbe = new ZipBuildEntry(dirInfo);
            this.zipBuildEntrys.Add(zbe.GetSID(), zbe);
        }

        public virtual void AppendDirectory(string dirPath)
        {
            this.AppendDirectory(new DirectoryInfo(dirPath));
        }

        public virtual void AppendFile(FileInfo fileInfo)
        {
            ZipBuildEntry zbe = new ZipBuildEntry(fileInfo);
            this.zipBuildEntrys.Add(zbe.GetSID(), zbe);
        }

        public virtual void AppendFile(string filePath)
        {
            this.AppendFile(new FileInfo(filePath));
        }
    }
}
