/*
 * Reads, writes and deletes marking item standard rows in SQL Server through the base class's
 * Database object. Paper-scoped operations reach the standards through a chain of keys: a
 * standard's MARKING_ITEM points to an item SID, the item's UNIT to a unit SID, and the unit's
 * MK_PAPER to a marking paper SID, which carries PAPER and MK_TESTING. Import and export move rows
 * as IDataReader streams, and import uses the column list from
 * TABLE_WELSAVIO_CBM_MK_ITEM_STANDARDS. LoadMarkingItemStandardsByUnits groups the loaded entities
 * by unit and then by marking item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Util;
using TALVEVEX.WELSAVIO.CBM.DAL.Struct;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.MSSQL
{
    public class EntLibMSSQLNCRECBMMKItemStandardDAO : EntLibMSSQLDAO, INCRECBMMKItemStandardDAO
    {
       
        public EntLibMSSQLNCRECBMMKItemStandardDAO(string connectionString)
            : base(connectionString)
        {
        }
        #region INCRECBMMKItemStandardDAO 成员

        /// <summary>
        /// Imports rows one record at a time. The field list from TABLE_WELSAVIO_CBM_MK_ITEM_STANDARDS
        /// decides which reader columns are copied.
        /// </summary>
        public int ImportMKItemStandardRecords(IDataReader dataReader)
        {
            return ImportRecordsForEach(dataReader, "WELSAVIO_CBM_MARKING_ITEM_STANDARDS", TABLE_WELSAVIO_CBM_MK_ITEM_STANDARDS.GetFields());
        }

        /// <summary>
        /// Uses the base class's batch import routine instead of the per-record one, with the same
        /// target table and field list.
        /// </summary>
        public int ImportMKItemStandardRecordsForBatch(IDataReader dataReader)
        {
            return ImportRecordsForBatchWithoutTrans(dataReader, "WELSAVIO_CBM_MARKING_ITEM_STANDARDS", TABLE_WELSAVIO_CBM_MK_ITEM_STANDARDS.GetFields());
        }

        /// <summary>
        /// Returns an open reader over every standard row; the caller owns it and must dispose it.
        /// </summary>
        public IDataReader ExportMKItemStandardRecords()
        {
            string cmdText = "select * from WELSAVIO_CBM_MARKING_ITEM_STANDARDS";
            DbCommand command = GetSqlStringCommand(Database, cmdText);
            return Database.ExecuteReader(command);
        }

        public IDataReader ExportMKItemStandardRecordsByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            // Joins standards to items, units and marking papers, so only standards whose chain
            // ends at a marking paper with the given PAPER are returned.
            string cmdText = "select * from WELSAVIO_CBM_MARKING_ITEM_STANDARDS mkiss,WELSAVIO_CBM_MARKING_ITEMS mkis,WELSAVIO_CBM_MARKING_UNITS mkus,WELSAVIO_CBM_MARKING_PAPERS mkps where mkiss.MARKING_ITEM=mkis.SID and mkis.UNIT=mkus.SID and mkus.MK_PAPER=mkps.SID and mkps.PAPER=@PAPER";

            DbCommand command = GetSqlStringCommand(Database, cmdText);
            Database.AddInParameter(command, "PAPER", DbType.String, trPaperSID);
            return Database.ExecuteReader(command);
        }

        public int DeleteMKItemStandardRecords()
        {
            string cmdText = "delete from WELSAVIO_CBM_MARKING_ITEM_STANDARDS";
            DbCommand command = GetSqlStringCommand(Database, cmdText);
            return Database.ExecuteNonQuery(command);
        }

        public int DeleteMKItemStandardRecordsByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            // The "delete alias from" join form, which SQL Server accepts, removes only rows of
            // the standards table. The items, units and papers matched by the join are kept.
            string cmdText = "delete mkiss from WELSAVIO_CBM_MARKING_ITEM_STANDARDS mkiss,WELSAVIO_CBM_MARKING_ITEMS mkis,WELSAVIO_CBM_MARKING_UNITS mkus,WELSAVIO_CBM_MARKING_PAPERS mkps where mkiss.MARKING_ITEM=mkis.SID and mkis.UNIT=mkus.SID and mkus.MK_PAPER=mkps.SID and mkps.PAPER=@PAPER";
            DbCommand command = GetSqlStringCommand(Database, cmdText);
            Database.AddInParameter(command, "PAPER", DbType.String, trPaperSID);
            return Database.ExecuteNonQuery(command);
        }

        public int LoadMKItemStandardRecordCountByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            // Uses count(*) over the same join as the paper-scoped export, so the result equals
            // the number of rows that export would return. Convert.ToInt32 turns the returned
            // scalar into an int.
            string cmdText = "select count(*) from WELSAVIO_CBM_MARKING_ITEM_STANDARDS mkiss,WELSAVIO_CBM_MARKING_ITEMS mkis,WELSAVIO_CBM_MARKING_UNITS mkus,WELSAVIO_CBM_MARKING_PAPERS mkps where mkiss.MARKING_ITEM=mkis.SID and mkis.UNIT=mkus.SID and mkus.MK_PAPER=mkps.SID and mkps.PAPER=@PAPER";
            DbCommand command = GetSqlStringCommand(Database, cmdText);
            Database.AddInParameter(command, "PAPER", DbType.String, trPaperSID);
            return Convert.ToInt32(Database.ExecuteScalar(command));
        }

        public int InsertMarkingItemStandard(Entity.WELSAVIO_CBM_MARKING_ITEM_STANDARD entity)
        {
            // Writes one standard row, binding SEQ as Int32 and every other column as a string,
            // and returns the affected row count.
            String cmdText = "insert into WELSAVIO_CBM_MARKING_ITEM_STANDARDS(SID,MARKING_ITEM,MARK_STANDARD,MARK_STANDARD_NAME,SEQ,SN) values(@SID,@MARKING_ITEM,@MARK_STANDARD,@MARK_STANDARD_NAME,@SEQ,@SN)";
            DbCommand command = GetSqlStringCommand(Database, cmdText);
            Database.AddInParameter(command, "SID", DbType.String, entity.SID);
            Database.AddInParameter(command, "MARKING_ITEM", DbType.String, entity.MARKING_ITEM);
            Database.AddInParameter(command, "MARK_STANDARD", DbType.String, entity.MARK_STANDARD);
            Database.AddInParameter(command, "MARK_STANDARD_NAME", DbType.String, entity.MARK_STANDARD_NAME);
            Database.AddInParameter(command, "SEQ", DbType.Int32, entity.SEQ);
            Database.AddInParameter(command, "SN", DbType.String, entity.SN);
            return Database.ExecuteNonQuery(command);

        }

        public int DeleteMarkingItemStandardsByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            // Nested IN subqueries narrow the rows step by step: first marking papers matching
            // both MK_TESTING and PAPER, then their units, then their items, then the standards.
            // The join-based delete above matches on PAPER only.
            String cmdText = "delete from WELSAVIO_CBM_MARKING_ITEM_STANDARDS where MARKING_ITEM in (select SID from WELSAVIO_CBM_MARKING_ITEMS where UNIT in (select SID from WELSAVIO_CBM_MARKING_UNITS where MK_PAPER in (select SID from WELSAVIO_CBM_MARKING_PAPERS where MK_TESTING=@MK_TESTING and PAPER=@PAPER)))";
            DbCommand command = GetSqlStringCommand(Database, cmdText);
            Database.AddInParameter(command, "MK_TESTING", DbType.String, trTestingSID);
            Database.AddInParameter(command, "PAPER", DbType.String, trPaperSID);
            return Database.ExecuteNonQuery(command);
        }

        public int DeleteMarkingItemStandardsByMKPaperSID(string mkPaperSID)
        {
            // Follows the same chain, but starts one level lower, at units whose MK_PAPER is the
            // given marking paper SID.
            String cmdText = "delete from WELSAVIO_CBM_MARKING_ITEM_STANDARDS where MARKING_ITEM in (select SID from WELSAVIO_CBM_MARKING_ITEMS where UNIT in (select SID from WELSAVIO_CBM_MARKING_UNITS where MK_PAPER=@MK_PAPER))";
            DbCommand command = GetSqlStringCommand(Database, cmdText);
            Database.AddInParameter(command, "MK_PAPER", DbType.String, mkPaperSID);
            return Database.ExecuteNonQuery(command);
        }

        public List<Entity.WELSAVIO_CBM_MARKING_ITEM_STANDARD> LoadMarkingItemStandardsByMKPaperSID(string mkPaperSID)
        {
            String cmdText = "select * from WELSAVIO_CBM_MARKING_ITEM_STANDARDS where MARKING_ITEM in (select SID from WELSAVIO_CBM_MARKING_ITEMS where UNIT in (select SID from WELSAVIO_CBM_MARKING_UNITS where MK_PAPER=@MK_PAPER))";
            DbCommand command = GetSqlStringCommand(Database, cmdText);
            Database.AddInParameter(command, "MK_PAPER", DbType.String, mkPaperSID);
            // The list stays empty when no standards match; otherwise each row becomes one entity
            // through ReadFromDataReader.
            List<Entity.WELSAVIO_CBM_MARKING_ITEM_STANDARD> list = new List<Entity.WELSAVIO_CBM_MARKING_ITEM_STANDARD>();
            using (IDataReader dataReader = Database.ExecuteReader(command))
            {
                while (dataReader.Read())
                {
                    TALVEVEX.WELSAVIO.CBM.DAL.Entity.WELSAVIO_CBM_MARKING_ITEM_STANDARD entity = TALVEVEX.WELSAVIO.CBM.DAL.Entity.WELSAVIO_CBM_MARKING_ITEM_STANDARD.ReadFromDataReader(dataReader);
                    list.Add(entity);
                }
                return list;
            }
        }

        /// <summary>
        /// The result maps unit SID to marking item SID, and each marking item to its standards in
        /// read order. A unit with no standards gets no key.
        /// </summary>
        public Dictionary<string, Dictionary<string, List<Entity.WELSAVIO_CBM_MARKING_ITEM_STANDARD>>> LoadMarkingItemStandardsByUnits(IEnumerable<string> units)
        {
            Dictionary<string, Dictionary<string, List<Entity.WELSAVIO_CBM_MARKING_ITEM_STANDARD>>> retVal = new Dictionary<string, Dictionary<string, List<Entity.WELSAVIO_CBM_MARKING_ITEM_STANDARD>>>();
            // An empty sequence returns at once, which also avoids building an "in ()" clause with
            // no values, which SQL rejects.
            if (units.Count() == 0)
            {
                return retVal;
            }
            else
            {
                List<string> unitList = units.ToList();
                List<string> unitParamNames = new List<string>();
                // Creates one numbered placeholder per unit. For three units the clause becomes in
                // (@UNIT0,@UNIT1,@UNIT2), and the second loop binds UNIT0 to unitList[0] and so
                // on. Both loops must therefore walk the list in the same index order.
                for (int i = 0; i < unitList.Count; i++)
                {
                    unitParamNames.Add("@UNIT" + i);
                }
                String cmdText = "select WELSAVIO_CBM_MARKING_ITEMS.UNIT,WELSAVIO_CBM_MARKING_ITEM_STANDARDS.* from WELSAVIO_CBM_MARKING_ITEM_STANDARDS,WELSAVIO_CBM_MARKING_ITEMS where WELSAVIO_CBM_MARKING_ITEM_STANDARDS.MARKING_ITEM=WELSAVIO_CBM_MARKING_ITEMS.SID and WELSAVIO_CBM_MARKING_ITEMS.UNIT in (" + String.Join(",", unitParamNames) + ")";
                DbCommand command = GetSqlStringCommand(Database, cmdText);
                for (int i = 0; i < unitList.Count; i++)
                {
                    Database.AddInParameter(command, "UNIT" + i, DbType.String, unitList[i]);
                }
                using (IDataReader dataReader = Database.ExecuteReader(command))
                {
                    while (dataReader.Read())
                    {
                        // UNIT comes from the joined item table, selected ahead of the standard's
                        // own columns, which ReadFromDataReader then reads from the same row.
                        string unit = SQLValue.ReadFieldFromDataReader<string>(dataReader, "UNIT");
                        TALVEVEX.WELSAVIO.CBM.DAL.Entity.WELSAVIO_CBM_MARKING_ITEM_STANDARD entity = TALVEVEX.WELSAVIO.CBM.DAL.Entity.WELSAVIO_CBM_MARKING_ITEM_STANDARD.ReadFromDataReader(dataReader);
                        // The inner dictionary and list are created the first time a unit or an
                        // item is seen, so rows can arrive in any order.
                        if (!retVal.ContainsKey(unit))
                        {
                            retVal.Add(unit, new Dictionary<string, List<Entity.WELSAVIO_CBM_MARKING_ITEM_STANDARD>>());
                        }
                        if (!retVal[unit].ContainsKey(entity.MARKING_ITEM))
                        {
                            retVal[unit].Add(entity.MARKING_ITEM, new List<Entity.WELSAVIO_CBM_MARKING_ITEM_STANDARD>());
                        }
                        retVal[unit][entity.MARKING_ITEM].Add(entity);
                    }
                    return retVal;
                }
            }
        }

        #endregion
    }
}
