/*
 * 005 QB.Exchange: qb-copy copies one paper's question-bank data (one division) from a SQLite
 * package into a store, replacing what the store had of it, inside transactions.
 * 010 DC.EMS_CBT: bmk-check checks a testing's registration list against its reference list.
 * A store is a SQLite file (made from the CBT template if missing; the tables it lacks
 * are added), or "config" for the server store of App.config: CBTServerStore = SQLite (the file
 * CBTServerSQLiteFile) or MSSQL (connection string CBTServer).
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.DAO.Imp.EntLib.MSSQL;
using TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.DAO.Imp.EntLib.NSQLite;
using TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.DAO.Inf;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;
using TelleRio.SubSystem.CBT.DAL.Resource;
using TelleRio.SubSystem.CBT.QB.Exchange.BLL.Services;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.MSSQL;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.Resource;
using TelleRio.Support.Functions;

namespace BackEnd
{
    internal static partial class Program
    {
        /// <summary>
        /// The SQLite file of a store argument (a missing one is made from the CBT template), or
        /// null when "config" names the SQL Server store.
        /// </summary>
        private static string SQLiteStoreFile(string store)
        {
            if (store == "config")
            {
                if (ConfigurationManager.AppSettings["CBTServerStore"] == "MSSQL")
                    return null;
                store = ConfigurationManager.AppSettings["CBTServerSQLiteFile"];
            }
            if (!File.Exists(store))
            {
                using (Stream template = CBTDALEmbeddedResource.GetCBTDBFileTemplate())
                using (FileStream file = File.Create(store))
                    template.CopyTo(file);
            }
            return store;
        }

        private static string ServerConnectionString
        {
            get { return ConfigurationManager.ConnectionStrings["CBTServer"].ConnectionString; }
        }

        /// <summary>
        /// Adds 010's registration tables (WELSAVIO_BMK and its check list) that the SQLite file lacks.
        /// </summary>
        private static void CreateBmkTables(string file)
        {
            NSQLiteDatabase.ExecuteScript(file, EmbeddedResourceHelper.GetStringEmbeddedResource(typeof(INCREODIDAOFactory).Assembly, "TALVEVEX.WELSAVIO.DC.EMS_CBT.Resource.SQLite.WELSAVIO_BMK_TABLES.sql"));
        }

        private static int QBCopy(string[] args)
        {
            string file = SQLiteStoreFile(args[2]);
            ICBTQBDAOFactory target = file == null ? (ICBTQBDAOFactory)new EntLibMSSQLCBTQBDAOFactory(ServerConnectionString)
                : new EntLibSQLiteCBTQBDAOFactory(NSQLiteDatabase.FormatConnectionString(file));
            if (file != null)
                CBTQBEmbeddedResource.CreateSQLiteTables(file);
            // As the review packages do: the paper's division is removed from the store, then copied in.
            CBTQBDataPackageExchangeService service = new CBTQBDataPackageExchangeService();
            service.DeleteDataToCBTByPaperWithTrans(target, new BasicInfo(args[1]), args[3]);
            service.ImportDataToCBTFromQBSQLiteFileWithTrans(args[0], null, target, new BasicInfo(args[1]), args[3]);
            CBT_QB_PAPER paper = target.GetCBTQBPaperDAO().LoadPaperBySID(args[1], args[3]);
            if (paper == null)
            {
                Console.WriteLine("paper {0} not found in division {1}", args[1], args[3]);
                return 1;
            }
            Console.WriteLine("{0} {1}: {2} pages, {3} items", paper.SID, paper.NAME, paper.PAGE_COUNT,
                target.GetCBTQBPoolItemReferDAO().LoadItemSIDsByPaperSID(args[1], args[3]).Count);
            return 0;
        }

        private static int BmkCheck(string[] args)
        {
            string file = SQLiteStoreFile(args.Length > 2 ? args[2] : "config");
            if (file != null)
                CreateBmkTables(file);
            INCREODIDAOFactory factory = file == null ? (INCREODIDAOFactory)new EntLibMSSQLNCREODIDAOFactory(ServerConnectionString)
                : new NSQLiteNCREODIDAOFactory(NSQLiteDatabase.FormatConnectionString(file));
            Console.WriteLine("org\tmissing\textra\tname differs");
            foreach (DataRow row in factory.GetNCREODIBmkCheckDAO().LoadCheckData(args[0], args.Length > 1 ? args[1] : "").Rows)
                Console.WriteLine("{0}\t{1}\t{2}\t{3}", row["org"], row["losecount"], row["morecount"], row["nosamecount"]);
            return 0;
        }
    }
}
