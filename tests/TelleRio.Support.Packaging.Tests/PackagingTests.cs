/*
 * Exercises the packaging library end to end on real files: a folder is zipped, split into
 * numbered segment files, each with a header, plus a divide list, then joined and unzipped again,
 * and the result is compared byte for byte with the source. xUnit makes a new instance for each
 * test, so each test gets its own folder under the temp path, made by the field initializer and
 * removed by Dispose. Dir and Write create paths under that folder, Bytes makes repeatable data
 * from a seed, and AssertSameTree compares two trees. Further tests cover the divide-list XML,
 * password zips, entry paths that leave the target, folder mapping while compressing, the
 * SharpZipLib builder and config parsing.
 */
using System;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using TelleRio.Support.Functions;
using TelleRio.Support.Packaging.Config;
using TelleRio.Support.Packaging.Division;
using TelleRio.Support.Packaging.Package;
using TelleRio.Support.Packaging.Segment;
using TelleRio.Support.Packaging.Util;
using TelleRio.Support.Packaging.Zip;
using TelleRio.Support.Packaging.Zip.SharpZipLib;
using Xunit;

namespace TelleRio.Support.Packaging.Tests
{
    public class PackagingTests : IDisposable
    {
        /// <summary>
        /// The Guid in "N" format gives 32 hex digits with no dashes, so each test folder name is
        /// unique and tests never see each other's files.
        /// </summary>
        private readonly string root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "pkgtest_" + Guid.NewGuid().ToString("N"))).FullName;

        /// <summary>
        /// The delete is recursive because every test leaves files and subfolders under root.
        /// </summary>
        public void Dispose() { Directory.Delete(root, true); }

        /// <summary>
        /// CreateDirectory also makes missing parents and does nothing if the folder exists; the
        /// absolute path comes back for use as a source, segment or output folder.
        /// </summary>
        private string Dir(string rel) { return Directory.CreateDirectory(Path.Combine(root, rel)).FullName; }

        private string Write(string rel, byte[] data)
        {
            string path = Path.Combine(root, rel);
            // WriteAllBytes does not create folders, so the parent is made first; "src/a/b/x.bin"
            // needs src/a/b to exist.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, data);
            return path;
        }

        /// <summary>
        /// A fixed seed gives the same bytes on every call, so tests compare output with a fresh
        /// Bytes(900, 5) instead of keeping the array; seed 1 is the default, so Bytes(11) equals
        /// Bytes(11, 1), and other seeds make files that differ.
        /// </summary>
        private static byte[] Bytes(int n, int seed = 1) { var b = new byte[n]; new Random(seed).NextBytes(b); return b; }

        private static void AssertSameTree(string expected, string actual)
        {
            // Each entry is taken relative to its root (keeping the leading separator) and sorted
            // ordinally, so both trees must hold the same files and folders, empty folders
            // included, before contents are compared.
            Func<string, string[]> list = d => Directory.GetFileSystemEntries(d, "*", SearchOption.AllDirectories)
                .Select(p => p.Substring(d.Length)).OrderBy(p => p, StringComparer.Ordinal).ToArray();
            Assert.Equal(list(expected), list(actual));
            // The expected file's relative suffix is appended to the actual root to find its
            // counterpart.
            foreach (string f in Directory.GetFiles(expected, "*", SearchOption.AllDirectories))
                Assert.Equal(File.ReadAllBytes(f), File.ReadAllBytes(actual + f.Substring(expected.Length)));
        }

        private DataPackageDivideList Pack(string src, string seg, string name, int count)
        {
            // The list is also saved as seg/list.xml, so an unpack can later load it from disk the
            // way the first test does.
            var list = new FSPackaging().Packaging(src, seg, name, count);
            DataPackageDivideList.SaveToFile(Path.Combine(seg, "list.xml"), list);
            return list;
        }

        [Fact]
        public void PackThenUnpack_RestoresTheSubfolders()
        {
            string src = Dir("src");
            Write("src/a/b/x.bin", Bytes(50000));
            Write("src/c/t.txt", Bytes(3, 2));
            Dir("src/empty");
            string seg = Path.Combine(root, "seg");

            // The source has a 50000-byte nested file, a 3-byte file and an empty folder; the
            // empty folder must survive the whole trip.
            var list = Pack(src, seg, "data", 3);

            // Segment names are the package name, an underscore and a 1-based number with a ".ds"
            // suffix, one for each of the 3 requested.
            Assert.Equal(new[] { "data_1.ds", "data_2.ds", "data_3.ds" }, list.ListEntries.Select(e => e.SegmentName));
            // The zip made along the way must not be left beside the segments.
            Assert.False(File.Exists(Path.Combine(seg, "data.zip")));
            string dest = Dir("out");
            new FSPackaging().UnPackaging(seg, dest, DataPackageDivideList.LoadFromFile(Path.Combine(seg, "list.xml")));
            // Unpacking puts the tree in a folder named after the package, dest/data, not in dest
            // itself.
            AssertSameTree(src, Path.Combine(dest, "data"));
            Assert.False(File.Exists(Path.Combine(dest, "data.zip")));
        }

        [Fact]
        public void RepackIntoSameSegmentDir_LeavesNoStaleBytes()
        {
            Write("big/a/x.bin", Bytes(40000));
            Write("small/a/t.txt", Bytes(10));
            string seg = Path.Combine(root, "seg");
            // Random bytes barely compress, so the 40000-byte pack leaves large segments under the
            // same names the second pack reuses.
            Pack(Path.Combine(root, "big"), seg, "data", 3);
            var list = Pack(Path.Combine(root, "small"), seg, "data", 3);

            // Each new segment must be below header size plus 1000 bytes, which holds only if the
            // old, larger files were shortened and not just overwritten at the front.
            Assert.All(list.ListEntries, e => Assert.True(new FileInfo(Path.Combine(seg, e.SegmentName)).Length < DataSegmentHeader.GetSize() + 1000));

            string dest = Dir("out");
            new FSPackaging().UnPackaging(seg, dest, list);
            AssertSameTree(Path.Combine(root, "small"), Path.Combine(dest, "data"));
        }

        [Fact]
        public void SegmentRawWriteOverLargerFile_LeavesNoStaleBytes()
        {
            string path = Write("seg/data_1.ds", Bytes(100));
            // A 100-byte file is rewritten with 3 bytes; the file must then be exactly those 3
            // bytes, so no header is added here and the old tail is cut off.
            using (Stream data = new FileDataSegment(path).BeginWriteData())
                data.Write(new byte[] { 1, 2, 3 }, 0, 3);
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(path));
        }

        /// <summary>
        /// The cases include fewer bytes than segments (3 into 5) and an empty file (0 into 2),
        /// where some segments can hold a header and no data.
        /// </summary>
        [Theory]
        [InlineData(10, 3)]
        [InlineData(4097, 1)]
        [InlineData(3, 5)]
        [InlineData(0, 2)]
        public void SplitThenComposite_RestoresFileAndHeaders(int size, int count)
        {
            byte[] data = Bytes(size);
            string file = Write("pkg.zip", data);
            string seg = Dir("seg");
            var fsp = new FSPackaging();

            var list = fsp.SplitPackage(file, seg, count);

            Assert.Equal(count, list.GetListEntryCount());
            long dataTotal = 0;
            for (int i = 0; i < count; i++)
            {
                var segment = new FileDataSegment(Path.Combine(seg, list.ListEntries[i].SegmentName));
                DataSegmentHeader h = segment.ReadHeaderField();
                Assert.Equal(i + 1, h.SegmentSeq);
                Assert.Equal(count, h.SegmentCount);
                // Header text fields are padded with NUL characters, hence the TrimEnd; the name
                // has no extension and the type keeps its dot.
                Assert.Equal("pkg", h.PackageNameText.TrimEnd('\0'));
                Assert.Equal(".zip", h.PackageTypeText.TrimEnd('\0'));
                Assert.Equal(new FileDataPackage(file).GetCheck(), h.PackageCheckText.TrimEnd('\0'));
                // Data length is file length minus the fixed header size; summed over all segments
                // it must equal the original size, so 10 bytes in 3 segments add up to 10 however
                // they are divided.
                dataTotal += segment.GetLength() - DataSegmentHeader.GetSize();
            }
            Assert.Equal(size, dataTotal);

            // The target already holds size + 100 different bytes, so the join must also shorten
            // the file, or 100 stale bytes would remain and the comparison would fail.
            string joined = Write("joined.zip", Bytes(size + 100, 9));
            fsp.CompositePackage(seg, joined, list);
            Assert.Equal(data, File.ReadAllBytes(joined));
        }

        [Fact]
        public void DivideList_SerializeRoundTripKeepsOrderAndFlags_AndRejectsDtd()
        {
            var list = new DataPackageDivideList("pkg");
            list.ListEntries.Add(new DataPackageDivideListEntry("pkg_1.ds", "c1", ""));
            // Only the second entry sets its behavior; after the round trip the first must read
            // True and True, and order must match insertion.
            list.ListEntries.Add(new DataPackageDivideListEntry("pkg_2.ds", "c2", "L") { Behavior = new DataPackageDivideListEntryBehavior(false, true) });

            var back = DataPackageDivideList.Deserialize(DataPackageDivideList.Serialize(list));

            Assert.Equal("pkg", back.PackageName);
            Assert.Equal(new[] { "pkg_1.ds|c1||True|True", "pkg_2.ds|c2|L|False|True" },
                back.EnumListEntries().Select(e => string.Join("|", e.SegmentName, e.SegmentCheck, e.SegmentLoad, e.Behavior.CheckSegment, e.Behavior.CheckPackage)));
            // A DOCTYPE that declares an entity used in PackageName must make Deserialize throw
            // rather than expand it.
            Assert.ThrowsAny<Exception>(() => DataPackageDivideList.Deserialize(
                "<!DOCTYPE x [<!ENTITY e \"v\">]><DataPackageSegmentList PackageName=\"&e;\" />"));
        }

        [Theory]
        [InlineData("secret", "secret", true)]
        [InlineData("secret", "wrong", false)]
        [InlineData("secret", null, false)]
        [InlineData(null, null, true)]
        public void PasswordZip_ExtractsOnlyWithTheRightPassword(string packPwd, string unpackPwd, bool ok)
        {
            string src = Dir("src");
            Write("src/root.txt", Bytes(100));
            Write("src/d/x.bin", Bytes(5000, 3));
            string zip = Path.Combine(root, "p.zip");
            // No mapping is given, and the AndFile variant also takes root.txt, so the full tree
            // is expected back.
            new FSPackaging().CompressPackageAndFile(src, zip, null, packPwd);
            string dest = Dir("out");

            // With Make(false) the entries go straight into dest, as the tree comparison shows,
            // unlike the default call in the mapping test, which extracts into a folder named
            // after the zip.
            Action unzip = () => new FSPackaging().UnCompressPackage(zip, dest, ZipPackagingUncompressSetting.Make(false), unpackPwd);

            if (ok)
            {
                unzip();
                AssertSameTree(src, dest);
            }
            else
                Assert.ThrowsAny<Exception>(unzip);
        }

        [Theory]
        [InlineData("../evil.txt", false)]
        [InlineData("a/../../evil.txt", false)]
        [InlineData("a/../fine.txt", true)]
        public void Uncompress_RejectsEntriesOutsideTheTarget(string entryName, bool ok)
        {
            string zip = Path.Combine(root, "slip.zip");
            using (var zs = new ZipOutputStream(File.Create(zip)))
            {
                zs.PutNextEntry(new ZipEntry(entryName));
                zs.Write(new byte[] { 1, 2 }, 0, 2);
            }
            // dest is nested one level so that "../evil.txt" and "a/../../evil.txt" would both
            // resolve to out/evil.txt, inside root where it can be checked, while "a/../fine.txt"
            // resolves to dest/fine.txt.
            string dest = Dir("out/inner");

            Action unzip = () => new FSPackaging().UnCompressPackage(zip, dest, ZipPackagingUncompressSetting.Make(false));

            if (ok)
            {
                unzip();
                Assert.True(File.Exists(Path.Combine(dest, "fine.txt")));
            }
            else
            {
                // Assert.Throws needs exactly InvalidDataException, not a subclass, and no file
                // may appear one level up.
                Assert.Throws<InvalidDataException>(unzip);
                Assert.False(File.Exists(Path.Combine(root, "out", "evil.txt")));
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void Compress_MapsFoldersAndTakesRootFilesOnlyWithAndFile(bool andFile)
        {
            string src = Dir("src");
            Write("src/root.txt", Bytes(5));
            // src/items is empty; the mapping sends it to data/items outside src, whose i.bin must
            // appear under items in the zip.
            string items = Dir("src/items");
            Write("src/plain/p.txt", Bytes(7, 4));
            Write("data/items/i.bin", Bytes(900, 5));
            var mapping = new PathMapping();
            mapping.AddMappingPath(items, Path.Combine(root, "data", "items"));
            string zip = Path.Combine(root, "m.zip");
            var fsp = new FSPackaging();

            if (andFile) fsp.CompressPackageAndFile(src, zip, mapping);
            else fsp.CompressPackage(src, zip, mapping);
            // Without a setting, extraction goes into a folder named after the zip, out/m.
            fsp.UnCompressPackage(zip, Dir("out"));

            string outDir = Path.Combine(root, "out", "m");
            Assert.Equal(Bytes(900, 5), File.ReadAllBytes(Path.Combine(outDir, "items", "i.bin")));
            Assert.Equal(Bytes(7, 4), File.ReadAllBytes(Path.Combine(outDir, "plain", "p.txt")));
            // root.txt at the source root is packed only by CompressPackageAndFile; folders are
            // packed by both variants.
            Assert.Equal(andFile, File.Exists(Path.Combine(outDir, "root.txt")));
            // The zip from the first call already exists, so a second compress to it must throw
            // exactly System.Exception.
            Assert.Throws<Exception>(() => fsp.CompressPackage(src, zip));
            // A new zip name is used so that only the missing source folder can cause the
            // DirectoryNotFoundException.
            Assert.Throws<DirectoryNotFoundException>(() => fsp.CompressPackage(Path.Combine(root, "none"), zip + "2"));
        }

        [Fact]
        public void SharpZipBuilder_PlacesFilesAndDirectoriesByRelativePath()
        {
            string f = Write("in/f.txt", Bytes(11));
            string d = Dir("in/dir");
            Write("in/dir/sub/s.bin", Bytes(22, 6));
            Write("in/other/o.txt", Bytes(33, 7));
            var builder = new SharpZipBuilder();
            builder.AppendFile(f);
            builder.AppendDirectory(d);
            // AppendFile puts the file at the archive root, AppendDirectory puts the folder's
            // contents at the root (sub/s.bin, not dir/sub/s.bin), and an explicit entry places
            // the folder under the given relative path.
            builder.AppendEntry(new ZipBuildEntry(Path.Combine(root, "in", "other"), "nested/other"));
            string zip = Path.Combine(root, "b.zip");

            builder.BuildZipToFile(zip, "pw");
            string dest = Dir("out");
            new FSPackaging().UnCompressPackage(zip, dest, ZipPackagingUncompressSetting.Make(false), "pw");

            Assert.Equal(Bytes(11), File.ReadAllBytes(Path.Combine(dest, "f.txt")));
            Assert.Equal(Bytes(22, 6), File.ReadAllBytes(Path.Combine(dest, "sub", "s.bin")));
            Assert.Equal(Bytes(33, 7), File.ReadAllBytes(Path.Combine(dest, "nested", "other", "o.txt")));
            // Adding a file that is already in the builder throws ArgumentException.
            Assert.Throws<ArgumentException>(() => builder.AppendFile(f));
        }

        [Fact]
        public void PackageConfigSection_ReadsDivideNamesAndMissingAsEmpty()
        {
            var section = ConfigSectionBase.FromXml<PackageConfigSection>(
                "<packageConfigSection><package><packaging><dataPackageDivide dataPackageName=\"DP\" dataPackageDivideListName=\"list.xml\" dataSegmentSuffix=\".ds\" /></packaging></package></packageConfigSection>");

            var divide = section.Package.Packaging.DataPackageDivide;
            // dataSegmentPrefix is absent from the XML and must read as an empty string, not null.
            Assert.Equal(new[] { "DP", "list.xml", "", ".ds" },
                new[] { divide.DataPackageName, divide.DataPackageDivideListName, divide.DataSegmentPrefix, divide.DataSegmentSuffix });
        }
    }
}
