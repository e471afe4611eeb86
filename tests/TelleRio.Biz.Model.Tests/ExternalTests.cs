/*
 * Checks the external application registry: which application family an interaction code resolves
 * to by priority and using state, and how families are found by file extension. It also covers a
 * handler starting its executable, Base64 XML round trips of interaction info, and handlers
 * rewriting a simulator's config file. Registry entries, the handler executable path and the app
 * start folder are static, so each test that changes one restores it in finally. The start test
 * runs a shell script through /bin/sh and chmod, so it needs a Unix-like system.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using TelleRio.Biz.DataField;
using TelleRio.Biz.Model.External.Application;
using TelleRio.Biz.Model.External.Extend.Imp;
using TelleRio.Biz.Model.External.Interaction;
using TelleRio.Support.Functions;
using Xunit;

namespace TelleRio.Biz.Model.Tests
{
    // 外部应用族、处理器登记的是静态状态，这些测试放在同一个类里按顺序执行
    public class ExternalTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ext_" + Guid.NewGuid().ToString("N"));

        public ExternalTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { FileHelper.DeleteDir(dir); }

        [Fact]
        public void HandlerOfFinalFamilyStartsTheApplication()
        {
            // The script writes this marker, so its presence proves the handler ran the swapped
            // executable.
            string marker = Path.Combine(dir, "started.txt");
            string script = Path.Combine(dir, "app.sh");
            // The script outlives the handler's start: the helper closes the process on exit.
            File.WriteAllText(script, "#!/bin/sh\necho started > '" + marker + "'\nsleep 2\n");
            // chmod makes the script runnable, and WaitForExit ensures that happens before the
            // handler starts it.
            Process.Start("chmod", "+x '" + script + "'").WaitForExit();
            string exePath = ExternalAPPHandler_MSNotepad._EXEPath;
            ExternalAPPHandler_MSNotepad._EXEPath = script;
            try
            {
                // Interaction code 100111 resolves to family 10011101, whose handler starts the
                // executable path swapped above.
                ExternalAPPFamily family = new ExternalInteractionAPPInfo("100111").GetFinalExternalAPPFamily();
                Assert.Equal("10011101", family.Code);
                Assert.True(family.EAHandler.ValidateAPPInstall());
                family.EAHandler.StartAPP();
                // Polls up to 50 times at 100 ms, giving the script about five seconds to write
                // the marker.
                for (int i = 0; i < 50 && !File.Exists(marker); i++) Thread.Sleep(100);
                Assert.True(File.Exists(marker));
            }
            finally
            {
                ExternalAPPHandler_MSNotepad._EXEPath = exePath;
            }
        }

        [Fact]
        public void FinalFamilyFollowsPriorityAndUsingState()
        {
            ExternalAPPFamily word = ExternalAPPFamily._Registry.GetFamilyByCode("11121101");
            // With all families in use, 111211 resolves to 11121101; disabling that family moves
            // the choice to 51111101.
            Assert.Equal("11121101", new ExternalInteractionAPPInfo("111211").GetFinalExternalAPPFamily().Code);
            word.UsingState = UsingState.UsingStateValue.Disable;
            try
            {
                Assert.Equal("51111101", new ExternalInteractionAPPInfo("111211").GetFinalExternalAPPFamily().Code);
                // Lookup by several codes skips the disabled family and the unknown code 999999,
                // leaving only 51111101.
                Assert.Equal(new[] { "51111101" }, ExternalInteractionAPPFamilyRegistry.GetEAFsByEIFCodes(new[] { "111211", "511111", "999999" }).Select(f => f.Code));
                // 指定的应用族即使停用也被采用
                Assert.Same(word, new ExternalInteractionAPPInfo("111211") { EAFCodeCustom = "11121101" }.GetFinalExternalAPPFamily());
            }
            finally
            {
                // Restores the shared registry entry, which the other tests expect to be in use.
                word.UsingState = UsingState.UsingStateValue.Using;
            }
            // An unknown custom code and an unknown interaction code both give null rather than a
            // fallback.
            Assert.Null(new ExternalInteractionAPPInfo("111211") { EAFCodeCustom = "00000000" }.GetFinalExternalAPPFamily());
            Assert.Null(new ExternalInteractionAPPInfo("999999").GetFinalExternalAPPFamily());
        }

        [Fact]
        public void FamiliesAreFoundByFileExtensionInRegistrationOrder()
        {
            // Extension matching ignores case (.DOCX) and returns families in registration order;
            // an unknown extension gives an empty list.
            Assert.Equal(new[] { "11121101", "51111101" }, ExternalAPPFamily._Registry.GetFamiliesByFileExtension(".DOCX").Select(f => f.Code));
            Assert.Empty(ExternalAPPFamily._Registry.GetFamiliesByFileExtension(".none"));
            var ema = new ExternalMaterialAPPInfo { FileName = "table.xlsx" };
            // GetFileExtension keeps the leading dot of the file name's extension.
            Assert.Equal(".xlsx", ema.GetFileExtension());
            Assert.Equal("EXCEL.EXE", ExternalAPPFamily._Registry.GetFamiliesByFileExtension(ema.GetFileExtension())[0].ProcessName);
            // One family's default start file is a full path, another's a bare executable name.
            Assert.Equal(@"C:\Windows\explorer.exe", ExternalAPPFamily._Registry.GetFamilyByCode("11141101").GetValidDefaultStartFilePath());
            Assert.Equal("WINWORD.EXE", ExternalAPPFamily._Registry.GetFamilyByCode("11121101").GetValidDefaultStartFilePath());
        }

        [Fact]
        public void AppInfoRoundTripsThroughBase64Xml()
        {
            var info = new ExternalInteractionAPPInfo("111211");
            info.EIAParameters.MSOfficeWordFileName = "答题.docx";
            // The material info is placed in the Word-file parameters of the 111211 interaction.
            info.EIAParameters.MSOfficeWordEMAInfos = new ExternalMaterialAPPInfoList
            {
                new ExternalMaterialAPPInfo { EIFCode = "111212", EAMId = "m1", Name = "素材", FileName = "data.xlsx" }
            };
            info.MarkResourceRefers = new List<ExternalInteractionAPPMarkResourceRefer>
            {
                new ExternalInteractionAPPMarkResourceRefer { EAMId = "m1", MarkResourceSID = "r1" }
            };

            // The Base64 XML round trip must keep the start file name, the material infos and the
            // mark resource references.
            var back = ExternalInteractionAPPInfo.LoadObjFromXMLWithBASE64(ExternalInteractionAPPInfo.SaveXMLFromObjWithBASE64(info));

            ExternalInteractionFamily family = back.GetExternalInteractionFamily();
            Assert.Equal("111211", family.Code);
            Assert.Equal("答题.docx", ExternalInteractionAPPParameters.GetStartFileName(family, back.EIAParameters));
            ExternalMaterialAPPInfo ema = ExternalInteractionAPPParameters.GetMaterialInfos(family, back.EIAParameters).Single();
            Assert.Equal("data.xlsx", ema.FileName);
            // The material's own code 111212 resolves to family 11121201.
            Assert.Equal("11121201", ema.GetFinalExternalAPPFamily().Code);
            Assert.Equal("r1", back.MarkResourceRefers.Single().MarkResourceSID);
            Assert.Single(back.EIAParameters.GetEMAInfos());
            // Reading the same parameters through family 111212 gives null; the material infos
            // come back only through 111211 here.
            Assert.Null(ExternalInteractionAPPParameters.GetMaterialInfos(ExternalInteractionFamily._Registry["111212"], info.EIAParameters));
            // SaveXMLFromObj rejects null with ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => ExternalInteractionAPPInfo.SaveXMLFromObj(null));
        }

        [Theory]
        [InlineData(typeof(ExternalAPPHandler_NEEAMSIESimulator), "TALVEVEX.WELSAVIO.IESimulator.exe.config", "HtmlPath")]
        [InlineData(typeof(ExternalAPPHandler_NEEAMSOfficeOESimulator), "TALVEVEX.WELSAVIO.OESimulator.exe.config", "StudentPath")]
        [InlineData(typeof(ExternalAPPHandler_NEEAORAMySQLShell), "TALVEVEX.WELSAVIO.MySQLShell.exe.config", "dirPath_kswjj")]
        public void SimulatorDocPathIsWrittenToItsConfig(Type handlerType, string configName, string key)
        {
            // Handlers look for their config file in the app start folder, redirected here to the
            // temp folder and restored in finally.
            string appStart = ExternalAPPHandlerContext._DirPath_AppStart;
            ExternalAPPHandlerContext._DirPath_AppStart = dir;
            try
            {
                var handler = (IExternalAPPHandler)Activator.CreateInstance(handlerType);
                string config = Path.Combine(dir, configName);
                // A config without the handler's key makes ModifyAPPDocPath throw
                // ArgumentOutOfRangeException instead of adding the key.
                File.WriteAllText(config, "<configuration><appSettings><add key=\"other\" value=\"\"/></appSettings></configuration>");
                string previous;
                Assert.Throws<ArgumentOutOfRangeException>(() => handler.ModifyAPPDocPath("/tmp/docs", out previous));

                File.WriteAllText(config, "<configuration><appSettings><add key=\"" + key + "\" value=\"old\"/></appSettings></configuration>");
                // With the key present, the old value comes back through previous and the new path
                // is written into that entry's value.
                handler.ModifyAPPDocPath("/tmp/docs", out previous);
                Assert.Equal("old", previous);
                Assert.Contains("value=\"/tmp/docs\"", File.ReadAllText(config));
            }
            finally
            {
                ExternalAPPHandlerContext._DirPath_AppStart = appStart;
            }
        }

        [Fact]
        public void MySQLShellAcceptsOnlyItsListedCommands()
        {
            var handler = new ExternalAPPHandler_NEEAORAMySQLShell();
            // GetAPPCommandCount agrees with the number of listed command infos.
            Assert.Equal(handler.GetAPPCommandCount(), handler.GetAPPCommandInfos().Count);
            // Both an unlisted command and a start with no command are rejected with
            // ArgumentOutOfRangeException.
            Assert.Throws<ArgumentOutOfRangeException>(() => handler.StartAPP("shell"));
            Assert.Throws<ArgumentOutOfRangeException>(() => handler.StartAPP());
        }
    }
}
