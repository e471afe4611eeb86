/*
 * Tests scoring of file-system, browser-history and mail-client questions against an answer folder
 * ks inside a per-test temporary folder. Parse writes a one-point scoring XML with full score 2
 * and lets a test add attributes to the File element. Score parses that XML and scores ks, so a
 * passing check gives 2 and a failing one gives 0. Some tests call the find-parameter classes
 * directly to inspect their answer text and error text.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using TALVEVEX.DorsaLin.AnswerState;
using TALVEVEX.DorsaLin.BasicOperAndNet.FindParse;
using TALVEVEX.DorsaLin.BasicOperAndNet.XmlParseOfOan;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.Welsavio12Quest;
using Xunit;

namespace TALVEVEX.DorsaLin.BasicOperAndNet.Tests
{
    public class BasicOperAndNetTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "dorsalin-oan-" + Guid.NewGuid().ToString("N"));
        private readonly string ks;

        public BasicOperAndNetTests()
        {
            ks = Path.Combine(dir, "ks");
            // Creating ks/docs also creates ks, so every test starts with an existing answer
            // folder.
            Directory.CreateDirectory(Path.Combine(ks, "docs"));
        }

        public void Dispose()
        {
            // Attributes are reset first because a recursive Directory.Delete fails on read-only
            // files, such as the one FileSystemAnswerIsScored makes.
            foreach (string f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
                File.SetAttributes(f, FileAttributes.Normal);
            Directory.Delete(dir, true);
        }

        private Quest Parse(string wepType, string findParams, string group = "")
        {
            string xml = Path.Combine(dir, "scoring.xml");
            // group is inserted raw into the File element, so it must be empty or hold well-formed
            // attributes.
            File.WriteAllText(xml, "<QuestItem QuestCode='2'><File FileName='' " + group + "><ScorePoint WepType='" + wepType + "'>"
                + "<MarkRuleGroup FullScore='2'><MarkRule><FindParams " + findParams + "/><StdAnswer><Value>true</Value></StdAnswer></MarkRule></MarkRuleGroup>"
                + "</ScorePoint></File></QuestItem>");
            return new OperNetParseQuestScoreXml().ParseXml(xml);
        }

        private double Score(string wepType, string findParams)
        {
            string desc;
            return Parse(wepType, findParams).CalcFinalScore(ks, dir, out desc);
        }

        [Fact]
        public void FileSystemAnswerIsScored()
        {
            File.WriteAllText(Path.Combine(ks, "docs", "a.txt"), "x");
            File.SetAttributes(Path.Combine(ks, "docs", "a.txt"), FileAttributes.ReadOnly);
            // Lower-case fileisreadonly still scores 2, so property keys match whatever their
            // case. The missing backup folder scores 0.
            Assert.Equal(2, Score("OperFileSys", "PropKey='FileIsExist' RelativePath='docs/a.txt'"));
            Assert.Equal(2, Score("OperFileSys", "PropKey='fileisreadonly' RelativePath='docs/a.txt'"));
            Assert.Equal(0, Score("OperFileSys", "PropKey='FolderIsExist' RelativePath='backup'"));
        }

        [Theory]
        [InlineData("FileIsHidden", "docs/a.txt", null, "目标文件不存在")]
        [InlineData("FolderIsHidden", "none", null, "目标文件夹不存在")]
        [InlineData("NoSuchKey", "", null, "不支持的属性类型！")]
        [InlineData("FolderIsHidden", ".hidden", "true", null)]
        public void FileSystemChecksReportMissingTargets(string propKey, string path, string answer, string error)
        {
            // ks/.hidden is made for the last case. docs/a.txt does not exist here, since each
            // test gets a fresh folder, so FileIsHidden reports a missing target.
            Directory.CreateDirectory(Path.Combine(ks, ".hidden"));
            var p = new OperParseParamOfFileSys { PropKey = propKey, RelativePath = path };
            var ka = (KsAnswerOfString)p.GetKsAnswer(ks, dir);
            // The .hidden case gives the text true and no error; the missing and unknown cases
            // give no text and an error.
            Assert.Equal(answer, ka.KsAnswerTxt);
            Assert.Equal(error, ka.ErrInfo);
            // A nonexistent answer folder gives the answer-folder error whatever the key.
            Assert.Equal("考生文件夹不存在!", ((KsAnswerOfString)p.GetKsAnswer(Path.Combine(dir, "none"), dir)).ErrInfo);
        }

        [Fact]
        public void ShortcutTargetIsRead()
        {
            // Shell link header (76 bytes, flags HasLinkInfo) + LinkInfo with a local base path.
            byte[] lnk = new byte[76 + 28 + 16];
            // The buffer is 76 + 28 + 16 = 120 bytes; every byte not set below stays zero.
            BitConverter.GetBytes(0x4C).CopyTo(lnk, 0);
            BitConverter.GetBytes(0x2).CopyTo(lnk, 20);
            BitConverter.GetBytes(44).CopyTo(lnk, 76);
            BitConverter.GetBytes(28).CopyTo(lnk, 80);
            BitConverter.GetBytes(1).CopyTo(lnk, 84);
            BitConverter.GetBytes(28).CopyTo(lnk, 92);
            BitConverter.GetBytes(43).CopyTo(lnk, 100);
            // The ten ASCII bytes of the path fill offsets 104 to 113, and the zero bytes after
            // them end the string, so the reader gets exactly C:\a\b.exe.
            Encoding.ASCII.GetBytes(@"C:\a\b.exe").CopyTo(lnk, 104);
            File.WriteAllBytes(Path.Combine(ks, "b.lnk"), lnk);
            var ka = (KsAnswerOfString)new OperParseParamOfFileSys { PropKey = "FileShortCut", RelativePath = "b.lnk" }.GetKsAnswer(ks, dir);
            Assert.Equal(@"C:\a\b.exe", ka.KsAnswerTxt);
        }

        [Theory]
        [InlineData("http://www.example.com/", 2)]
        [InlineData("http://www.example.com", 0)]
        public void VisitedUrlIsFoundInTheBase64History(string url, double expected)
        {
            // The history file holds the base64 of UTF-8 text with one URL per CRLF-ended line.
            File.WriteAllText(Path.Combine(ks, "history.dat"), Convert.ToBase64String(Encoding.UTF8.GetBytes("http://a.org/\r\nhttp://www.example.com/\r\n")));
            Assert.Equal(expected, Score("Http", "PropKey='UrlIsVisited' PropKeyParam='" + url + "' FileName='history.dat'"));
            Assert.Equal(0, Score("Http", "PropKey='UrlIsVisited' PropKeyParam='" + url + "' FileName='none.dat'"));
        }

        [Theory]
        [InlineData("PropKey='MailIsReceived'", 2)]
        [InlineData("PropKey='MailIsExist' PropKeyParam='Sendboxs' To='Bob@a.com' Subject='Hi' Attach='r.doc' MailContent='see'", 2)]
        [InlineData("PropKey='MailIsExist' PropKeyParam='Inboxs' To='bob@a.com'", 0)]
        [InlineData("PropKey='MailIsExist' Subject='Other'", 0)]
        [InlineData("PropKey='ContactGroupIsExist' GroupName='Friends'", 2)]
        [InlineData("PropKey='ContactIsExist' GroupName='Friends' ContactName='Ann' ContactEmail='ann@a.com'", 2)]
        [InlineData("PropKey='ContactIsExist' GroupName='DefaultGroup' ContactName='Ann'", 0)]
        public void MailClientStoreIsChecked(string findParams, double expected)
        {
            // The OE simulator's store: base64 of the XML its OutlookDAL writes.
            string store = "<Outlook Receive='1'><Inboxs/><Sendboxs><Mail SID='1' From='me@a.com' To='bob@a.com' Cc='' Subject='Hi' Attach='c:\\r.doc' Flag='' ReadState='1' Time=''>please see</Mail></Sendboxs>"
                + "<Contacts><Group Name='DefaultGroup'/><Group Name='Friends'><Contact SID='2' Email='ann@a.com' Name='Ann'/></Group></Contacts></Outlook>";
            File.WriteAllText(Path.Combine(ks, "oe.dat"), Convert.ToBase64String(Encoding.UTF8.GetBytes(store)));
            Assert.Equal(expected, Score("Outlook", findParams + " FileName='oe.dat'"));
        }

        [Fact]
        public void MailSentByTheOESimulatorIsFound()
        {
            // The store as the OE simulator itself writes it: its seed, then a mail sent through its service.
            WELSAVIO.OE.Common.InitInfo.StudentPath = ks;
            // StudentPath and OEDataPath are static settings of the mail-client library, set
            // before its service is used.
            WELSAVIO.OE.Common.InitInfo.OEDataPath = Path.Combine(ks, WELSAVIO.OE.Common.InitInfo.OEDataFile);
            // The seed oe.data must sit next to the test assembly, and File.Copy fails if the
            // target already exists.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "oe.data"), WELSAVIO.OE.Common.InitInfo.OEDataPath);
            new WELSAVIO.OE.BLL.OutlookService().AddEamil(WELSAVIO.OE.Common.InitInfo.SendboxsName, new WELSAVIO.OE.Model.Email { From = "TALVEVEX", To = "bob@a.com", Subject = "Hi", Content = "please see", Time = DateTime.Now });
            Assert.Equal(2, Score("Outlook", "PropKey='MailIsExist' PropKeyParam='Sendboxs' To='bob@a.com' Subject='Hi' FileName='oe.data'"));
        }

        [Fact]
        public void EmptyMailStoreIsAnError()
        {
            // An empty store file is reported as an error rather than scored.
            File.WriteAllText(Path.Combine(ks, "oe.dat"), "");
            var ka = (KsAnswerOfString)new OperParseParamOfOutlook { PropKey = "MailIsReceived", FileName = "oe.dat" }.GetKsAnswer(ks, dir);
            Assert.Equal("考生OE文件为空!", ka.ErrInfo);
        }

        [Fact]
        public void AnswerStateListsFilesAndFolders()
        {
            // DetermineFile values are split on ####. A.TXT is dropped as a case-insensitive
            // duplicate of a.txt, the space before b.doc is trimmed, and the JudgeAnswerFolder
            // follows the files.
            Quest quest = Parse("OperFileSys", "PropKey='FileIsExist'", "DetermineFile='a.txt####A.TXT#### b.doc' JudgeAnswerFolder='docs'");
            var sd = ScoringStateConvertor.ConvertStateToScoringDetermine(quest.GetAnswerStateDetermine(ks, dir, ""));
            // The files carry 0 and the folder carries 1, in that order.
            Assert.Equal(new[] { "a.txt:0", "b.doc:0", "docs:1" }, sd.Entries.Select(e => e.Key + ":" + e.Value).ToArray());
        }

        [Fact]
        public void UnknownQuestionTypeIsRejected()
        {
            // Ftp is not a ScorePoint type the parser knows, so parsing throws.
            Assert.Throws<CommonUtils.IllegalMarkParamException>(() => Parse("Ftp", "PropKey='FileIsExist'"));
        }
    }
}
