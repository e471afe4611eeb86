/*
 * Tests the general helpers: DES, MD5 and Base64 coding, XML and binary serialization, config
 * sections, relative paths, file and folder operations, process execution, registry lookups, HTTP
 * download, input rules and counters. Each test instance gets its own temporary folder, created in
 * the constructor and removed in Dispose, and file tests build their paths through PathOf. The
 * process tests need a Unix-like /bin/sh. The registry tests expect the looked-up keys to be
 * absent.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using TelleRio.Support.Functions.Coding;
using Xunit;
using DES = TelleRio.Support.Functions.Security.DES;
using MD5 = TelleRio.Support.Functions.Security.MD5;

namespace TelleRio.Support.Functions.Tests
{
    /// <summary>
    /// Serializable lets the binary Clone route copy it. The public settable properties let the XML
    /// serializer read and write it.
    /// </summary>
    [Serializable]
    public class Sample
    {
        public string Name { get; set; }
        public List<int> Values { get; set; }
    }

    public class SampleSection : ConfigSectionBase
    {
        /// <summary>
        /// Backed by the base indexer under the "folder" key, defaulting to empty.
        /// </summary>
        [ConfigurationProperty("folder", DefaultValue = "")]
        public string Folder { get { return (string)this["folder"]; } set { this["folder"] = value; } }
    }

    public class FunctionsTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "fn_" + Guid.NewGuid().ToString("N"));

        public FunctionsTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { FileHelper.DeleteDir(dir); }

        private string PathOf(string name) { return Path.Combine(dir, name); }

        [Fact]
        public void DesRoundTripsStringsAndFiles()
        {
            // Key and IV are both 8 characters, the DES block size. Mixed CJK and ASCII text must
            // survive the round trip.
            string cipher = DES.EncryptFromString("考试 exam", "12345678", "abcdefgh");
            Assert.NotEqual("考试 exam", cipher);
            Assert.Equal("考试 exam", new DES("12345678", "abcdefgh").DecryptString(cipher));

            File.WriteAllText(PathOf("a.txt"), "paper content");
            // The existing output is longer than the ciphertext. If encryption didn't truncate the
            // file, the stale tail would corrupt the decryption below.
            File.WriteAllText(PathOf("b.des"), "stale and longer than the result");
            DES.EncryptToFileFromFile(PathOf("a.txt"), PathOf("b.des"), "12345678", "abcdefgh");
            DES.DecryptToFileFromFile(PathOf("b.des"), PathOf("c.txt"), "12345678", "abcdefgh");
            Assert.Equal("paper content", File.ReadAllText(PathOf("c.txt")));
        }

        [Fact]
        public void DesRejectsKeyOfWrongLength()
        {
            // .NET throws CryptographicException, Mono ArgumentException
            Assert.ThrowsAny<SystemException>(() => DES.EncryptFromString("x", "short", "abcdefgh"));
        }

        [Fact]
        public void Md5AndBase64()
        {
            // The same content gives the same uppercase hex digest, whether it comes from a string
            // or a file.
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", MD5.EncryptMD5FromString("abc"));
            File.WriteAllText(PathOf("abc.txt"), "abc");
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", MD5.EncryptMD5FromFile(PathOf("abc.txt")));

            // UTF-8 gives 3 bytes for each CJK character plus 1 for "a", 7 bytes in all. That
            // encodes to 12 characters ending in "==" padding.
            Assert.Equal("5Lit5paHYQ==", Base64.Base64Encode("中文a"));
            Assert.Equal("中文a", Base64.Base64Decode("5Lit5paHYQ=="));
            // Bad input is wrapped in a plain Exception whose message starts with this prefix.
            Assert.StartsWith("Error in base64Decode", Assert.Throws<Exception>(() => Base64.Base64Decode("not base64!")).Message);
        }

        [Fact]
        public void SerializerRoundTrips()
        {
            var sample = new Sample { Name = "名", Values = new List<int> { 1, 2 } };

            // Three copy routes are checked: an XML string, an XML file and Clone. Clone must
            // deep-copy, so its list is a different instance.
            Sample fromXml = SerializerHelper.LoadObjFromXML<Sample>(SerializerHelper.SaveXmlFromObj(sample));
            SerializerHelper.SaveXmlFileFromObj(PathOf("s.xml"), sample);
            Sample fromFile = SerializerHelper.LoadObjFromXMLFile<Sample>(PathOf("s.xml"));
            Sample clone = SerializerHelper.Clone(sample);

            foreach (var copy in new[] { fromXml, fromFile, clone })
            {
                Assert.Equal("名", copy.Name);
                Assert.Equal(new[] { 1, 2 }, copy.Values);
            }
            Assert.NotSame(sample.Values, clone.Values);
            // A null object serializes to null, and an empty byte array loads as null instead of
            // throwing.
            Assert.Null(SerializerHelper.SaveXmlFromObj<Sample>(null));
            Assert.Null(SerializerHelper.LoadObjFromBinary<Sample>(new byte[0]));
        }

        [Fact]
        public void ConfigSectionRoundTripsAndDllConfigSitsBesideAssembly()
        {
            var section = new SampleSection { Folder = @"D:\exam" };
            var loaded = ConfigSectionBase.FromXml<SampleSection>(section.SerializeToXml());
            Assert.Equal(@"D:\exam", loaded.Folder);

            var asm = typeof(FileHelper).Assembly;
            // The config path is the assembly's own file path plus ".config", in the assembly's
            // folder.
            string folder = DllAppConfig.DllFilePath(asm);
            Assert.True(File.Exists(Path.Combine(folder, "TelleRio.Support.Functions.dll")));
            Assert.Equal(Path.Combine(folder, "TelleRio.Support.Functions.dll.config"), DllAppConfig.DllConfigFilePath(asm));
        }

        /// <summary>
        /// The cases cover a sibling folder, a main folder with a trailing slash, case-insensitive
        /// matching that keeps the full path's own casing in the result, climbing two levels, and a
        /// different drive returned unchanged.
        /// </summary>
        [Theory]
        [InlineData(@"C:\a\b", @"C:\a\c\f.txt", @"..\c\f.txt")]
        [InlineData(@"C:\a\", @"C:\a\f.txt", @"f.txt")]
        [InlineData(@"C:\A\b\", @"c:\a\B\x\f.txt", @"x\f.txt")]
        [InlineData(@"C:\a\b\c\", @"C:\a\f.txt", @"..\..\f.txt")]
        [InlineData(@"C:\a\", @"D:\a\f.txt", @"D:\a\f.txt")]
        public void RelativePaths(string mainDir, string fullPath, string expected)
        {
            string relative = PathHelper.GetRelativePath(mainDir, fullPath);
            Assert.Equal(expected, relative);
            // Only a result that starts with "..\" counts as relative. "f.txt", "x\f.txt" and the
            // absolute path do not.
            Assert.Equal(expected.StartsWith(@"..\"), PathHelper.IsRelativePath(relative));
        }

        [Fact]
        public void FileAndFolderHelpers()
        {
            FileHelper.WriteText(PathOf("u.txt"), "默认");
            // WriteText writes UTF-16LE with its byte-order mark, which ReadText reads back.
            Assert.Equal(Encoding.Unicode.GetPreamble(), File.ReadAllBytes(PathOf("u.txt")).Take(2).ToArray());
            Assert.Equal("默认", FileHelper.ReadText(PathOf("u.txt")));

            Directory.CreateDirectory(PathOf(@"src/x/y"));
            File.WriteAllText(PathOf("src/x/y/f.txt"), "12345");
            File.WriteAllText(PathOf("src/g.txt"), "1");
            // MoveDir places the source folder inside the target under its own name, as the
            // dst/src/x/y path below shows.
            FileHelper.MoveDir(PathOf("src"), PathOf("dst"));
            Assert.False(Directory.Exists(PathOf("src")));

            var stat = DirectoryHelper.GetDirStatResult(PathOf("dst"));
            // The four directories are dst, src, x and y, so the root counts. Files total 5 + 1 =
            // 6 bytes.
            Assert.Equal(new[] { 4, 2 }, new[] { stat.TotalDirCount, stat.TotalFileCount });
            Assert.Equal(6, stat.TotalFileLength);
            Assert.Equal(PathOf("dst/src/x/y/f.txt"), DirectoryHelper.LookupFilePathByFileName("f.txt", PathOf("dst"), true));
            // Without recursion nothing is found, because f.txt isn't directly inside dst.
            Assert.Null(DirectoryHelper.LookupFilePathByFileName("f.txt", PathOf("dst"), false));

            FileHelper.CopyDir(PathOf("dst"), PathOf("copy"), false, false);
            Assert.True(File.Exists(PathOf("copy/src/x/y/f.txt")));

            // ClearDir empties the folder but keeps the folder itself.
            FileHelper.ClearDir(PathOf("dst"));
            Assert.Empty(Directory.EnumerateFileSystemEntries(PathOf("dst")));
        }

        [Fact]
        public void ProcessesReturnOutputOrErrorByExitCode()
        {
            // The commands are written to the shell's standard input, and output lines come back
            // ending in "\r\n".
            var ok = ProcessHelper.Execute("/bin/sh", "", new[] { "echo hi", "exit 0" });
            Assert.True(ok.Success);
            Assert.Equal("hi\r\n", ok.Info);

            // On a non-zero exit, Flag holds the exit code and Info holds stderr instead of
            // stdout.
            var failed = ProcessHelper.Execute("/bin/sh", "-c \"echo out; echo err 1>&2; exit 3\"");
            Assert.Equal(3, failed.Flag);
            Assert.Equal("err\r\n", failed.Info);

            // A blank name, or a name containing "&", returns null.
            Assert.Null(ProcessHelper.KillProcess(" "));
            Assert.Null(ProcessHelper.KillProcess("a.exe & del x"));
            Assert.False(ProcessHelper.ExsitsProcess("no_such_process_name.exe"));
        }

        [Fact]
        public void ExecuteReturnsWithLargeOutputOrInputWithoutExit()
        {
            ProcessReturns large = null, input = null;
            // The 30 s waits turn a hang into a failure. The first call produces far more output
            // than a typical pipe buffer holds, and the second sends input with no exit command.
            Assert.True(System.Threading.Tasks.Task.Run(() => large = ProcessHelper.Execute("/bin/sh", "-c \"seq 1 100000\"")).Wait(30000));
            Assert.EndsWith("100000\r\n", large.Info);
            Assert.True(System.Threading.Tasks.Task.Run(() => input = ProcessHelper.Execute("/bin/sh", "", new[] { "echo hi" })).Wait(30000));
            Assert.Equal("hi\r\n", input.Info);
        }

        [Fact]
        public void InstalledSoftwareIsNotFoundWithoutRegistryEntries()
        {
            string path = "unset";
            // When the registry entries are missing, the path comes back empty. TryGetSoftwarePath
            // returns false and sets the path to null, and the default version is Unknown.
            MSOfficeVersionHelper.GetOffice(MSOfficeVersionHelper.OfficeAppType.MSWord, MSOfficeVersionHelper.MSOfficeVersion.MSOffice_2010, ref path);
            Assert.Equal(string.Empty, path);
            path = "unset";
            AlneFenVersionHelper.GetOffice(AlneFenVersionHelper.OfficeAppType.WPSWriter, AlneFenVersionHelper.AlneFenVersion.V2013, ref path);
            Assert.Equal(string.Empty, path);
            Assert.False(RegistryHelper.TryGetSoftwarePath(Microsoft.Win32.Registry.LocalMachine, @"SOFTWARE\NoSuchVendor", "x.exe", ref path));
            Assert.Null(path);
            Assert.Equal(MSOfficeVersionHelper.MSOfficeVersion.Unknown, MSOfficeVersionHelper.GetOfficeDefaultVersion(MSOfficeVersionHelper.OfficeAppType.Excel));
        }

        [Fact]
        public void DownloadsFileOverHttp()
        {
            // Binding to port 0 picks a free port. It is released so HttpListener can bind it
            // next.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string prefix = "http://127.0.0.1:" + port + "/";
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(prefix);
                listener.Start();
                // Serves exactly one request and then ends, so Join returns once the download is
                // done.
                var server = new Thread(() =>
                {
                    var ctx = listener.GetContext();
                    byte[] body = Encoding.UTF8.GetBytes("downloaded");
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                });
                server.Start();
                WebHelper.DownloadFile(prefix + "f.txt", PathOf("down.txt"));
                server.Join();
            }
            Assert.Equal("downloaded", File.ReadAllText(PathOf("down.txt")));
        }

        [Theory]
        [InlineData("a.b@c.com", true)]
        [InlineData("a@b", false)]
        [InlineData("no-at.com", false)]
        public void EmailRule(string input, bool expected)
        {
            Assert.Equal(expected, EmailHelper.IsEmail(input));
        }

        [Theory]
        [InlineData("13800138000", true)]
        [InlineData("1380013800", false)]
        [InlineData("138001380001", false)]
        [InlineData("1380013800a", false)]
        public void MobileRule(string input, bool expected)
        {
            // Exactly 11 digits pass. Ten digits, twelve digits or a letter fail.
            Assert.Equal(expected, MobileHelper.IsValid(input));
        }

        [Fact]
        public void ShuffleAndCounters()
        {
            // Shuffle(n) is a permutation of 0..n-1, and n = 0 gives an empty result.
            Assert.Equal(Enumerable.Range(0, 50), Shuffler.Shuffle(50).OrderBy(i => i));
            Assert.Empty(Shuffler.Shuffle(0));

            var picker = new PickCounter<string>(new[] { "a", "b", "c" });
            // Six picks over three entries, always taking the least-used one, give each entry
            // exactly two picks.
            var picked = Enumerable.Range(0, 6).Select(i => picker.PickByMinCount()).ToList();
            Assert.All(picker.EnumEntries(), e => Assert.Equal(2, e.Value));
            Assert.Equal(3, picked.Distinct().Count());

            var counter = IntCounter.Zero();
            // Decreasing at zero keeps the value at 0. Increase, increase, decrease then gives 1,
            // which is not the reset value.
            counter.Decrease();
            Assert.Equal(0, counter.GetIntValue());
            counter.Increase();
            counter.Increase();
            counter.Decrease();
            Assert.False(counter.IsResetValue());
            counter.Reset();
            Assert.True(counter.IsResetValue());
        }
    }
}
