/*
 * Stores manual mark data entries in a single table file reached through the base class's OleDb
 * Database, and the create and insert statements use the file path itself as the table name.
 * CreateDataFile replaces any file at that path with an empty table.
 * InsertMarkingManualMarkDataEntry adds one row per call, so the table has to be created first
 * when the file is absent. The export and distinct-value queries read the same table back through
 * the base class's TableName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using System.Data;
using System.Data.Common;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib
{
    public class EntLibOleDbDbfNCRECBMMarkingManualMarkDataEntryDAO : EntLibOleDbDbfDAO, INCRECBMMKManualMarkDataEntryDAO
    {
        /// <summary>
        /// The {0} slot receives the table file path. The eight columns match the eight parameters
        /// of the insert pattern: EMFS and FS hold one decimal place and ZDZT holds whole numbers.
        /// </summary>
        private const string COMMAND_TEXT_PATTERN_CREATE = "create table {0} (ZKZH Character(16),KMH Character(8),INCODE Character(64),TIH Character(64),TAOH Character(64),EMFS Numeric(4,1),ZDZT Numeric(4,0),FS Numeric(4,1))";
        private const string COMMAND_TEXT_PATTERN_INSERT = "insert into {0} (ZKZH,KMH,INCODE,TIH,TAOH,EMFS,ZDZT,FS) values(@ZKZH,@KMH,@INCODE,@TIH,@TAOH,@EMFS,@ZDZT,@FS)";

        public EntLibOleDbDbfNCRECBMMarkingManualMarkDataEntryDAO(string tableFilePath)
            : base(tableFilePath)
        {
        }

        #region INCRECBMMarkingManualMarkDataEntryDAO members
        public bool ExistsDataFile()
        {
            return System.IO.File.Exists(TableFilePath);
        }
        public void CreateDataFile()
        {
            // Deleting first means any rows already in the file are lost, and the create statement
            // always runs against a path with no file on it.
            if (System.IO.File.Exists(TableFilePath)) { System.IO.File.Delete(TableFilePath); }
            String cmdText1 = String.Format(COMMAND_TEXT_PATTERN_CREATE, TableFilePath);
            DbCommand command1 = GetSqlStringCommand(Database, cmdText1);
            Database.ExecuteNonQuery(command1);

        }
        /// <summary>
        /// The reader comes back open; the caller owns it and must dispose it.
        /// </summary>
        public IDataReader ExportMarkingManualMarkDataEntries()
        {
            string cmdText = "select * from " + TableName;
            DbCommand command = GetSqlStringCommand(Database, cmdText);
            return Database.ExecuteReader(command);
        }

        public int InsertMarkingManualMarkDataEntry(WELSAVIO_CBM_MARKING_MANUAL_MARK_DATA_ENTRY entity)
        {
            String cmdText = String.Format(COMMAND_TEXT_PATTERN_INSERT, TableFilePath);
            DbCommand command = GetSqlStringCommand(Database, cmdText);
            Database.AddInParameter(command, "ZKZH", DbType.String, entity.ZKZH);
            Database.AddInParameter(command, "KMH", DbType.String, entity.KMH);
            Database.AddInParameter(command, "INCODE", DbType.String, entity.INCODE);
            Database.AddInParameter(command, "TIH", DbType.String, entity.TIH);
            Database.AddInParameter(command, "TAOH", DbType.String, entity.TAOH);
            Database.AddInParameter(command, "EMFS", DbType.Single, SQLValue.FromSingle(entity.EMFS));
            // ZDZT is cast to float so that all three numeric values go through the same
            // SQLValue.FromSingle conversion and are bound as DbType.Single.
            Database.AddInParameter(command, "ZDZT", DbType.Single, SQLValue.FromSingle((float)entity.ZDZT));
            Database.AddInParameter(command, "FS", DbType.Single, SQLValue.FromSingle(entity.FS));
            return Database.ExecuteNonQuery(command);

        }


        public List<string> LoadDistinctKMHs()
        {
            string cmdText = "select distinct KMH from " + TableName;
            DbCommand command = GetSqlStringCommand(Database, cmdText);
            // The using block disposes the reader only after the helper has copied every KMH value
            // into the returned list.
            using (IDataReader dataReader = Database.ExecuteReader(command))
            {
                return SQLValue.MakeFieldAllFromDataReader<string>(dataReader, "KMH");
            }
        }

        public List<string> LoadDistinctINCodes()
        {
            string cmdText = "select distinct INCODE from " + TableName;
            DbCommand command = GetSqlStringCommand(Database, cmdText);
            using (IDataReader dataReader = Database.ExecuteReader(command))
            {
                return SQLValue.MakeFieldAllFromDataReader<string>(dataReader, "INCODE");
            }
        }
        #endregion
    }
}
