/*
 * Stores and queries marking-unit rows in WELSAVIO_CBM_MK_UNITS through the EntLibSQLiteDAO base
 * helpers. Units belong to a marking paper through MK_PAPER. Queries by TR paper go through
 * WELSAVIO_CBM_MK_PAPES, either by a join or by a subquery that turns PAPER (and sometimes
 * MK_TESTING) into the paper SIDs held in MK_PAPER. Bulk import, export and delete methods handle
 * the whole table or one paper. Entity methods insert units, delete them by paper, and load one
 * unit, lists of units or just their SIDs. Each read that builds objects disposes its reader,
 * while the export methods hand an open reader to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TALVEVEX.WELSAVIO.CBM.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite
{
    //-------------------------------------------------------------------
    public class EntLibSQLiteNCRECBMMKUnitDAO : EntLibSQLiteDAO, INCRECBMMKUnitDAO
    {
        //-------------------------------------------------------------------
        public EntLibSQLiteNCRECBMMKUnitDAO(string connectionString)
            : base(connectionString)
        {
        }

        #region 数据
        //-------------------------------------------------------------------
        public int ImportMKUnitRecords(IDataReader dataReader)
        {
            // Imports each row separately through the base class, using the column list from
            // TABLE_WELSAVIO_CBM_MK_UNITS; the returned count comes from that helper.
            const string tableName = "WELSAVIO_CBM_MK_UNITS";
            return ImportRecordsForEach(dataReader, tableName, TABLE_WELSAVIO_CBM_MK_UNITS.GetFields());
        }
        /// <summary>
        /// Batch counterpart of ImportMKUnitRecords. It writes to the same table with the same
        /// field list, and only the base import helper differs.
        /// </summary>
        public int ImportMKUnitRecordsForBatch(IDataReader dataReader)
        {
            const string tableName = "WELSAVIO_CBM_MK_UNITS";
            return ImportRecordsForBatchWithoutTrans(dataReader, tableName, TABLE_WELSAVIO_CBM_MK_UNITS.GetFields());
        }
        //-------------------------------------------------------------------
        public IDataReader ExportMKUnitRecords()
        {
            string sql;

            // The reader is returned undisposed, and the caller is responsible for closing it.
            sql = "select * from WELSAVIO_CBM_MK_UNITS";
            return this.ExecuteReaderBySql(sql, null);
        }
        /// <summary>
        /// Only trPaperSID reaches the query; trTestingSID is not bound, so matching units of that
        /// paper are returned whichever marking testing their paper row belongs to.
        /// </summary>
        public IDataReader ExportMKUnitRecordsByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            string sql;

            // The join with WELSAVIO_CBM_MK_PAPES makes "select *" return the paper's columns beside
            // the unit's, so readers expecting only unit columns may see extra or duplicate names
            // such as SID.
            sql = "select * from WELSAVIO_CBM_MK_UNITS mkus,WELSAVIO_CBM_MK_PAPES mkps where mkus.MK_PAPER=mkps.SID and mkps.PAPER=@PAPER";
            return this.ExecuteReaderBySql(sql, command =>
            {
                Database.AddInParameter(command, "PAPER", DbType.String, trPaperSID);
            });
        }
        //-------------------------------------------------------------------
        public int DeleteMKUnitRecords()
        {
            string sql;

            // Empties the whole units table. Paper rows in WELSAVIO_CBM_MK_PAPES are left in
            // place.
            sql = "delete from WELSAVIO_CBM_MK_UNITS";
            return this.ExecuteNonQueryBySql(sql, null, null);
        }
        public int DeleteMKUnitRecordsByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            string sql;

            // The subquery collects every marking-paper SID whose PAPER matches, and units under
            // any of them are deleted. trTestingSID is not used, unlike
            // DeleteMarkingUnitByTRPaperSID, which also filters on MK_TESTING.
            sql = "delete from WELSAVIO_CBM_MK_UNITS where MK_PAPER in (select SID from WELSAVIO_CBM_MK_PAPES where PAPER=@PAPER)";
            return this.ExecuteNonQueryBySql(sql, command =>
            {
                Database.AddInParameter(command, "PAPER", DbType.String, trPaperSID);
            }, null);
        }
        //-------------------------------------------------------------------
        public int LoadMKUnitRecordCountByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            // Throws NotSupportedException, so a unit count by TR paper is not available from this
            // implementation.
            throw new NotSupportedException();
        }
        //-------------------------------------------------------------------
        public int InsertMarkingUnit(WELSAVIO_CBM_MARKING_UNIT entity)
        {
            string sql;

            // Nine columns paired by position with nine placeholders. Every name here must also
            // appear as a parameter in the callback below.
            sql = "insert into WELSAVIO_CBM_MK_UNITS"
                + "(SID,MK_PAPER,NAME,SEQ,MARK_MODE,SN,INTF_CODE,INTF_PARAMS,ZGT_PARAMS)"
                + " values("
                + "@SID,@MK_PAPER,@NAME,@SEQ,@MARK_MODE,@SN,@INTF_CODE,@INTF_PARAMS,@ZGT_PARAMS"
                + ")";
            return this.ExecuteNonQueryBySql(sql, command =>
            {
                Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                Database.AddInParameter(command, "MK_PAPER", DbType.String, entity.MK_PAPER);
                Database.AddInParameter(command, "NAME", DbType.String, entity.NAME);
                // SEQ and MARK_MODE are bound as Int32, and all other values as strings. Changing
                // either entity property's type means changing its DbType here too.
                Database.AddInParameter(command, "SEQ", DbType.Int32, entity.SEQ);
                Database.AddInParameter(command, "MARK_MODE", DbType.Int32, entity.MARK_MODE);
                Database.AddInParameter(command, "SN", DbType.String, entity.SN);
                Database.AddInParameter(command, "INTF_CODE", DbType.String, entity.INTF_CODE);
                Database.AddInParameter(command, "INTF_PARAMS", DbType.String, entity.INTF_PARAMS);
                Database.AddInParameter(command, "ZGT_PARAMS", DbType.String, entity.ZGT_PARAMS);
            }, null);
        }
        //-------------------------------------------------------------------
        public int DeleteMarkingUnitByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            string sql;

            // Narrows the subquery by both MK_TESTING and PAPER. For example, the same paper under
            // testings T1 and T2 has two paper rows, and only T1's units are removed when T1 is
            // passed.
            sql = "delete from WELSAVIO_CBM_MK_UNITS where MK_PAPER in (select SID from WELSAVIO_CBM_MK_PAPES where MK_TESTING=@MK_TESTING and PAPER=@PAPER)";
            return this.ExecuteNonQueryBySql(sql, command =>
            {
                Database.AddInParameter(command, "MK_TESTING", DbType.String, trTestingSID);
                Database.AddInParameter(command, "PAPER", DbType.String, trPaperSID);
            }, null);
        }
        public int DeleteMarkingUnitByMKPaperSID(string mkPaperSID)
        {
            string sql;

            // Deletes directly by the marking-paper SID, with no lookup in WELSAVIO_CBM_MK_PAPES.
            sql = "delete from WELSAVIO_CBM_MK_UNITS where MK_PAPER=@MK_PAPER";
            return this.ExecuteNonQueryBySql(sql, command =>
            {
                Database.AddInParameter(command, "MK_PAPER", DbType.String, mkPaperSID);
            }, null);
        }
        //-------------------------------------------------------------------
        public WELSAVIO_CBM_MARKING_UNIT LoadMarkingUnitBySID(string markingUnitSID)
        {
            string sql;

            // The reader is disposed when the using block ends, after MakeFromDataReader has
            // produced the unit.
            sql = "select * from WELSAVIO_CBM_MK_UNITS where SID=@SID";
            using (IDataReader dataReader = this.ExecuteReaderBySql(sql, command =>
            {
                Database.AddInParameter(command, "SID", DbType.String, markingUnitSID);
            }))
            { return WELSAVIO_CBM_MARKING_UNIT.MakeFromDataReader(dataReader); }
        }
        //-------------------------------------------------------------------
        public List<WELSAVIO_CBM_MARKING_UNIT> LoadMarkingUnitsByMarkingPaper(string markingPaperSID)
        {
            string sql;

            // Returns the units of one marking paper, selected directly on MK_PAPER.
            sql = "select * from WELSAVIO_CBM_MK_UNITS where MK_PAPER=@MK_PAPER";
            using (IDataReader dataReader = this.ExecuteReaderBySql(sql, command =>
            {
                Database.AddInParameter(command, "MK_PAPER", DbType.String, markingPaperSID);
            }))
            { return WELSAVIO_CBM_MARKING_UNIT.MakeAllFromDataReader(dataReader); }
        }
        //-------------------------------------------------------------------
        public List<WELSAVIO_CBM_MARKING_UNIT> LoadMarkingUnitsByPaper(string testing, string paper)
        {
            string sql;

            // Resolves the paper SIDs for this testing and paper pair first, then returns all
            // units under those SIDs. The list is empty when no paper row matches.
            sql = "select * from WELSAVIO_CBM_MK_UNITS where MK_PAPER in (select SID from WELSAVIO_CBM_MK_PAPES where MK_TESTING=@MK_TESTING and PAPER=@PAPER)";
            using (IDataReader dataReader = this.ExecuteReaderBySql(sql, command =>
            {
                Database.AddInParameter(command, "MK_TESTING", DbType.String, testing);
                Database.AddInParameter(command, "PAPER", DbType.String, paper);
            }))
            { return WELSAVIO_CBM_MARKING_UNIT.MakeAllFromDataReader(dataReader); }
        }
        #endregion

        #region 特定
        //-------------------------------------------------------------------
        public List<string> LoadMarkingUnitSIDsByMarkingPaper(string markingPaperSID)
        {
            string sql;

            // Selects only the SID column, and SQLValue reads that field from each row into a list
            // of strings, so no unit entities are built.
            sql = "select SID from WELSAVIO_CBM_MK_UNITS where MK_PAPER=@MK_PAPER";
            using (IDataReader dataReader = this.ExecuteReaderBySql(sql, command =>
            {
                Database.AddInParameter(command, "MK_PAPER", DbType.String, markingPaperSID);
            }))
            { return SQLValue.MakeFieldAllFromDataReader<string>(dataReader, "SID"); }
        }
        #endregion
    }
}
