/*
 * The start of the back end: one typed command runs one job of the parts, with the settings in
 * App.config, and prints its result. With no command, or an unknown one, it lists the commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BackEnd
{
    internal static partial class Program
    {
        /// <summary>
        /// One row of the command table: Main matches Name against the first argument, prints Name,
        /// Usage and Description only in the listing, and hands the remaining arguments to Run.
        /// </summary>
        private class Command
        {
            /// <summary>
            /// Usage and Description are free text shown only by the listing; an empty Usage, as
            /// for review-init and resources, prints the name followed by a single trailing space.
            /// </summary>
            public string Name, Usage, Description;
            /// <summary>
            /// Run receives the arguments that follow the command name, and its return value
            /// becomes the process exit code; for "extract a b" it gets ["a", "b"]. A method group
            /// with one string[] parameter and an int result converts to this type, so Run =
            /// BuildPackage binds the one-parameter overload, not BuildPackage(string[], bool).
            /// </summary>
            public Func<string[], int> Run;
        }

        /// <summary>
        /// The list order is both the order of the usage listing and the search order of Main. Its
        /// FirstOrDefault takes the first entry with a matching name, so a later entry reusing a
        /// name would never run. Names can share one method: export-testing and import-testing both
        /// run CopyTesting and differ only in the argument order their Usage shows. build-package
        /// and deploy-package reach the same BuildPackage body through the one- and two-parameter
        /// overloads, with deploy false and true.
        /// </summary>
        private static readonly List<Command> Commands = new List<Command>
        {
            // one line a command: new Command { Name = "…", Usage = "…", Description = "…", Run = Method },
            new Command { Name = "pack", Usage = "<folder> <segment dir> <name> <segment count>", Description = "zip the folder's subfolders, split into <name>_N.ds segments and save the divide list beside them", Run = Pack },
            new Command { Name = "unpack", Usage = "<segment dir> <dest folder>", Description = "join the segments listed by the divide list and extract them into <dest folder>/<name>", Run = Unpack },
            new Command { Name = "spec", Usage = "<saved operator file> <value1> <value2>", Description = "load a saved match operator (OperatorFactory text or family code) and print whether value1 matches value2", Run = MatchSpecification },
            new Command { Name = "mark", Usage = "<testing SID> <assessment SID>", Description = "generate the marking units of the assessment's papers, mark its candidates from the test-run store (CBTServer), store the results (CBMMarkingSQLiteFile) and print each candidate's score", Run = MarkingMark },
            new Command { Name = "results", Usage = "<testing SID> <assessment SID> <province code>", Description = "print the marking results stored for an assessment and province (marking store CBMMarkingSQLiteFile): assessment code, sittings, score and topic number", Run = MarkingResults },
            new Command { Name = "topic-no", Usage = "<testing SID> <province code> <assessment code>...", Description = "compute the topic numbers (section and partition of each marked unit, e.g. 0103,0210) of the stored results and save them", Run = MarkingTopicNo },
            new Command { Name = "candidate-stats", Usage = "<candidate SID> <assessment SID> <testing SID> <exam SID> <paper package folder>", Description = "print the per-question statistics of a candidate's marked papers (answer state, flag, marked, score, error per question number) and their totals", Run = CandidateStats },
            new Command { Name = "review-init", Usage = "", Description = "wire the review back end (029) with the stores (CBTServerStore: SQLite files or SQL Server connection strings) and Review* folders of App.config and print its services", Run = ReviewInit },
            new Command { Name = "review-mark", Usage = "<paper SID> <username> <password> [answer]", Description = "start a reviewer's sitting of the paper through the review back end (029: V2 package from ReviewPaperPackageV2Url, deployed under ReviewCBTDir), answer each page's items with the answer text (default A), then mark and save the sitting and print each paper's score", Run = ReviewMark },
            new Command { Name = "page-view", Usage = "<paper package folder> <page SID> [out file]", Description = "load the paper of a paper package, render one page (Pages/<page SID>/PageTemplate.xsl over its section's items) through the XSLT page view, and print the HTML or write it to the file", Run = PaperPageView },
            new Command { Name = "signin-choices", Usage = "<candidate test code>", Description = "print the exams in use and the candidate's enabled, effective testings with their assessments in use (server store of App.config)", Run = SignInChoices },
            new Command { Name = "delete-testing", Usage = "<testing SID>", Description = "delete every record of a testing from the server store of App.config", Run = DeleteTesting },
            new Command { Name = "build-package", Usage = "<testing SID> <candidate SID> <out folder>", Description = "build the candidate's exam data package of each assessment in use (papers from TestingRunPaperLookupDir, question-bank data from TestingRunQBDataPackageCacheDir) and print where each is", Run = BuildPackage },
            new Command { Name = "deploy-package", Usage = "<testing SID> <candidate SID> <deploy folder>", Description = "as build-package, then move each package into <deploy folder>/<assessment SID>, replacing what was there", Run = DeployPackage },
            new Command { Name = "generate-paper", Usage = "<QB data package db> <paper SID> <out folder> [division]", Description = "build a runnable paper from a question-bank data package (DP V2), print it, and write its V1 paper package to <out folder>/<paper SID>", Run = GeneratePaper },
            new Command { Name = "review", Usage = "<paper SID> <username> <password> [answer]", Description = "sign a reviewer in (question-bank account), run the paper from the reviewer's libraries in review mode through the engine (each page opened, its items answered with the answer text, default A) and print the stored attempt", Run = Review },
            new Command { Name = "show-page", Usage = "<page html file> [seconds] [message json...]", Description = "show a test page in the browser display view (018) and print each message the page sends; the given JSON messages are sent as from the page's script", Run = ShowPage },
            new Command { Name = "vm-window", Usage = "<vm name> [seconds]", Description = "open the full-screen VM window (023) over the VirtualBox machine manager, closed after the seconds", Run = VMWindow },
            new Command { Name = "extract", Usage = "<paper template folder> <out folder>", Description = "draw a candidate's paper from a paper template package (least-drawn group per section), shuffle and number it, and save it to <out folder>/<paper SID> with its preprocess results", Run = ExtractPaper },
            new Command { Name = "package", Usage = "<assessment folder> <out folder>", Description = "build a candidate's assessment data package from the paper packages (named by paper SID) in <assessment folder>: segments and divide list in <out folder>/<assessment>", Run = PackageAssessment },
            new Command { Name = "import-candidates", Usage = "<testing SID> <registrations file> [assessment SID=code ...]", Description = "import a testing's candidate registrations (tab-separated, header zkzh bmh Xm Zjh Blcjzl Kch Pch) into the WELSAVIO store of App.config, replacing its candidates, centers, rooms, batches and arranges (the given assessments are stored first), and print the counts", Run = ImportCandidates },
            new Command { Name = "recycle-stats", Usage = "<testing SID> [batch SID]", Description = "print a testing's collection statistics per room and batch: arranged, absent, finished, unfinished and state", Run = RecycleStats },
            new Command { Name = "export-testing", Usage = "<server db|config> <testing SID> <package db>", Description = "copy a testing's records from the server store to a SQLite package (made from the template if missing) and print each table's count", Run = CopyTesting },
            new Command { Name = "import-testing", Usage = "<package db> <testing SID> <server db|config>", Description = "copy a testing's records from a SQLite package back to the server store and print each table's count", Run = CopyTesting },
            new Command { Name = "qb-copy", Usage = "<source package db> <paper SID> <target db|config> <division>", Description = "copy one paper's question-bank data (the division's rows of the 31 QB tables) from a SQLite package into the target store, replacing what it had of it, and print the paper", Run = QBCopy },
            new Command { Name = "bmk-check", Usage = "<testing SID> [province code] [store db|config]", Description = "check the testing's registration list (WELSAVIO_BMK) against its reference list (WELSAVIO_BMK_CHECK) and print the missing, extra and differing counts per province (per center with a province)", Run = BmkCheck },
            new Command { Name = "biz-resource", Usage = "<assessment code>", Description = "print the WELSAVIO business metadata entry, instruction and requirement of an assessment code and the size of its instruction image", Run = BizResource },
            new Command { Name = "package-item-view", Usage = "<paper package folder> <item SID>", Description = "render one item of a paper package (Items/<item SID>/ItemTemplate.xsl over Item.xml) through the XSLT item view and print the HTML", Run = PackageItemView },
            new Command { Name = "resources", Usage = "", Description = "list by category the resource families that the start registers from resourceConfigSection (App.config)", Run = ResourceFamilies },
            new Command { Name = "item-view", Usage = "<item.xml>", Description = "render an item (item XML) to HTML through its XSL template and print the HTML", Run = ItemView },
            new Command { Name = "score", Usage = "<engine: programming|oan|mysql|access|vfp|office|wps> <scoring.xml> <answer folder> [resource folder]", Description = "score an answer folder with a DorsaLin engine and print each scoring point and the total", Run = Score },
            new Command { Name = "codes", Usage = "nation|education|occupation|idtype [code]", Description = "list a reference code list (Chinese and English names), or look one entry up by its code", Run = CodeList },
            new Command { Name = "vm", Usage = "start|stop|pause|resume|reset|info <vm name> | exec <vm name> <guest program> [arguments] | kill", Description = "drive a VirtualBox machine through VBoxManage (VBoxManageFilePath in App.config); kill ends the VirtualBox host processes", Run = VirtualMachine },
            new Command { Name = "device-settings", Usage = "[seconds]", Description = "open the device settings window (closed after the seconds, if given)", Run = DeviceSettings },
            new Command { Name = "play", Usage = "<audio file>", Description = "play an audio file (WAV) and print its position until it ends", Run = PlayAudio },
            new Command { Name = "play-video", Usage = "<video file>", Description = "play a video file in a window and print its position until it ends", Run = PlayVideo },
            new Command { Name = "record", Usage = "<wav file> [seconds]", Description = "record the microphone into a WAV file, printing the level", Run = RecordAudio },
            new Command { Name = "record-video", Usage = "<video file> [seconds]", Description = "record the camera and microphone into a file with a preview window", Run = RecordVideo },
            new Command { Name = "mic", Usage = "[seconds]", Description = "check for a microphone, then print the capture devices found each second", Run = WatchMicrophone },
            new Command { Name = "volume", Usage = "<percent>", Description = "set the volume and print its standard value (-5000..0)", Run = SetVolume },
        };

        /// <summary>
        /// Exit codes: 0 after listing the commands for an empty call, 1 for a name that matches no
        /// entry, 2 for an exception thrown by a command, and otherwise whatever the command's Run
        /// returns. The global setup runs only once a command is found, between the lookup and the
        /// call.
        /// </summary>
        private static int Main(string[] args)
        {
            // The empty check comes first because args[0] would throw on an empty array. Names are
            // compared with ==, an exact, case-sensitive ordinal match, so "Pack" or " pack" finds
            // nothing and falls through to the listing.
            Command command = args.Length == 0 ? null : Commands.FirstOrDefault(c => c.Name == args[0]);
            // A null command covers both a bare call and an unknown name; both print the same
            // listing and differ only in the exit code below.
            if (command == null)
            {
                Console.WriteLine("usage: BackEnd.exe <command> [arguments]");
                foreach (Command c in Commands)
                {
                    // Each entry takes two lines: the name and usage, then the description
                    // indented on the next line. For pack it prints "  pack <folder> <segment dir>
                    // <name> <segment count>" followed by its description.
                    Console.WriteLine("  {0} {1}\n      {2}", c.Name, c.Usage, c.Description);
                }
                // The result is 0 when no command was typed and 1 when one was typed but is
                // unknown, so a script can tell a bare call from a misspelt command.
                return args.Length == 0 ? 0 : 1;
            }
            // the stored answers and the packages' item files are encrypted with the DES key and vector of App.config
            TelleRio.Support.Functions.Security.DES.DefaultKey = System.Configuration.ConfigurationManager.AppSettings["AnswerDESKey"];
            // The DES defaults and resource families are set only after a command was found, so
            // printing the listing reads nothing from App.config. They are process-wide static
            // values that the command run below sees.
            TelleRio.Support.Functions.Security.DES.DefaultIV = System.Configuration.ConfigurationManager.AppSettings["AnswerDESIV"];
            // The profile helper gets its key and vector read back from the DES defaults just set,
            // so both hold the same two values. This must follow the two assignments above, or the
            // helper would get whatever the DES defaults held before.
            TelleRio.Biz.Profile.ProfileFileHelper.Crypt_DES_DefaultKey = TelleRio.Support.Functions.Security.DES.DefaultKey;
            // A missing AnswerDESIV setting reads as null from AppSettings and is passed on as
            // null to both the DES default and the profile helper.
            TelleRio.Biz.Profile.ProfileFileHelper.Crypt_DES_DefaultIV = TelleRio.Support.Functions.Security.DES.DefaultIV;
            // the resource families that papers' resources and timelines name
            TelleRio.Biz.Model.Resource.Config.ResourceConfigSection.Init((TelleRio.Biz.Model.Resource.Config.ResourceConfigSection)System.Configuration.ConfigurationManager.GetSection(TelleRio.Biz.Model.Resource.Config.ResourceConfigSection.CONFIG_SECTION_NAME));
            // Only the command itself is inside the try; an exception from the App.config reads or
            // ResourceConfigSection.Init above is not turned into exit code 2 and leaves Main
            // unhandled.
            try
            {
                // Skip(1) drops the command name, so each Run indexes its own arguments from 0.
                // Commands such as extract, which read args[0] and args[1] directly, throw
                // IndexOutOfRangeException when given fewer, and land in the catch below.
                return command.Run(args.Skip(1).ToArray());
            }
            catch (Exception e)
            {
                // Only the exception's type name and message are printed, to standard error, with
                // no stack trace or inner exception. GetType().Name carries no namespace, so the
                // line starts with ArgumentException rather than System.ArgumentException.
                Console.Error.WriteLine("{0}: {1}", e.GetType().Name, e.Message);
                // The code 2 keeps a failed run apart from 1 and 0. A command that returns
                // non-zero without throwing, such as generate-paper's 1 for a paper not found,
                // shares the code 1 with an unknown name.
                return 2;
            }
        }
    }
}
