/*
 * 032 WELSAVIO CBT data layer: import a testing's candidate registrations and print its
 * collection statistics, over the store of App.config: CBTServerStore = SQLite (the file
 * CBTServerSQLiteFile, which also gets 010's registration tables and 032's tables) or MSSQL (CBTServer).
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.MSSQL;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.NSQLite;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using TALVEVEX.WELSAVIO.CBT.DAL.Resource;
using TALVEVEX.WELSAVIO.CBT.Model.Stat;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;

namespace BackEnd
{
    internal static partial class Program
    {
        private static INCRECBTDAOFactory MakeWelsavioCBTDAOFactory()
        {
            string file = SQLiteStoreFile("config");
            if (file == null)
                return new EntLibMSSQLNCRECBTDAOFactory(ServerConnectionString);
            CreateBmkTables(file);
            WELSAVIOCBTEmbeddedResource.CreateSQLiteTables(file);
            return new EntLibSQLiteNCRECBTDAOFactory(NSQLiteDatabase.FormatConnectionString(file));
        }

        /// <summary>
        /// import-candidates &lt;testing SID&gt; &lt;registrations file&gt; [assessment SID=code ...]: the file is
        /// tab-separated with a header line (zkzh, bmh, Xm, Zjh, Blcjzl, Kch, Pch and optional columns);
        /// the given assessments are stored for the testing first.
        /// </summary>
        private static int ImportCandidates(string[] args)
        {
            INCRECBTDAOFactory factory = MakeWelsavioCBTDAOFactory();
            foreach (string[] assessment in args.Skip(2).Select(a => a.Split('=')))
                if (factory.GetCBTTestingAssessmentDAO().LoadTestingAssessmentBySID(assessment[0]) == null)
                    factory.GetCBTTestingAssessmentDAO().InsertTestingAssessment(new WELSAVIO_CBT_TESTING_ASSESSMENT(assessment[0], assessment[1], assessment[1], 0, 0, DateTime.Now, DateTime.Now, args[0]));
            string[] lines = File.ReadAllLines(args[1]).Where(l => l.Trim().Length > 0).ToArray();
            DataTable table = new DataTable();
            foreach (string column in lines[0].Split('\t'))
                table.Columns.Add(column.Trim());
            foreach (string line in lines.Skip(1))
                table.Rows.Add(line.Split('\t'));
            List<WELSAVIO_CBT_TESTING_ASSESSMENT> assessments = factory.GetCBTTestingAssessmentDAO().LoadTestingAssessmentsByTesting(args[0]);
            factory.GetTestCandidateDAO().ImportEMCandidates(table, args[0], assessments);
            Console.WriteLine("candidates: {0}, centers: {1}, rooms: {2}, batches: {3}", factory.GetTestCandidateDAO().LoadCandidateCountByTestingSID(args[0]),
                factory.GetCBTTestingCenterDAO().LoadTestingCentersByTesting(args[0]).Count, factory.GetCBTTestingRoomDAO().LoadTestingRoomsByTesting(args[0]).Count,
                factory.GetCBTTestingOpenDAO().LoadTestingOpensByTesting(args[0]).Count);
            return 0;
        }

        /// <summary>
        /// recycle-stats &lt;testing SID&gt; [batch SID]: per room and batch, the arranged, absent, finished and
        /// unfinished counts and the state.
        /// </summary>
        private static int RecycleStats(string[] args)
        {
            WELSAVIOTestingStatDataBundle bundle = MakeWelsavioCBTDAOFactory().GetCBTTestingRecycleDAO().GetRecycleTestingReportData(args[0], args.Length > 1 ? args[1] : "");
            Console.WriteLine("room\tbatch\tarranged\tabsent\tfinished\tunfinished\tstate");
            foreach (WELSAVIOTestingOpenStatDataBundle open in bundle.TestingOpenStatDatas)
                Console.WriteLine("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}", open.TestRoomInfo.Code, open.TestingOpenInfo.Code, open.KaoSCount, open.QueKCount, open.YiWCCount, open.WeiWCCount, open.StateText);
            return 0;
        }
    }
}
