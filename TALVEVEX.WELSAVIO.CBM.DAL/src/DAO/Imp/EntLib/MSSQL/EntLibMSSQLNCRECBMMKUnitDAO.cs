/*
 * Reads and writes the marking units table on SQL Server through the Enterprise Library Database
 * that EntLibMSSQLDAO holds. Each method builds a SQL string, binds values as named parameters,
 * and runs it. Load methods map rows to WELSAVIO_CBM_MARKING_UNIT objects or SID strings and
 * dispose the reader before returning. Export methods hand back the open reader, which the caller
 * must dispose. Queries that select by paper reach units through the marking papers table, whose
 * SID is the units' MK_PAPER. Bulk import goes through base helpers using the field list from
 * TABLE_WELSAVIO_CBM_MK_UNITS.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Data;


using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.Reader;
using TelleRio.Biz.Model.Status;

using TALVEVEX.WELSAVIO.CBM.DAL.Struct;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.MSSQL
{
    public class EntLibMSSQLNCRECBMMKUnitDAO : EntLibMSSQLDAO, INCRECBMMKUnitDAO
    {
        #region INCRECBMMKUnitDAO Members

        public EntLibMSSQLNCRECBMMKUnitDAO(string connectionString)
            : base(connectionString)
        {
        }

        /// <summary>
        /// Imports row by row from the reader into the marking units table, using the field list
        /// from TABLE_WELSAVIO_CBM_MK_UNITS.
        /// </summary>
        public int ImportMKUnitRecords(IDataReader dataReader)
        {
            return base.ImportRecordsForEach(dataReader, TABLE_WELSAVIO_CBM_MK_UNITS.TABLE_NAME, TABLE_WELSAVIO_CBM_MK_UNITS.GetFields());
        }

        public int ImportMKUnitRecordsForBatch(IDataReader dataReader)
        {
            // The batch path calls ImportRecordsForBatchWithoutTrans, a different base helper from
            // the one the testing DAO's batch import uses. It passes the same table name and
            // fields as the row-by-row import.
            return base.ImportRecordsForBatchWithoutTrans(dataReader, TABLE_WELSAVIO_CBM_MK_UNITS.TABLE_NAME, 
                TABLE_WELSAVIO_CBM_MK_UNITS.GetFields());
        }

        public IDataReader ExportMKUnitRecords()
        {
            string strSQL = "select * from " + TABLE_WELSAVIO_CBM_MK_UNITS.TABLE_NAME;
            DbCommand command = GetSqlStringCommand(base.Database, strSQL);
            // The reader is returned still open, and the caller must dispose it to release the
            // command's resources.
            return base.Database.ExecuteReader(command);
        }

        public IDataReader ExportMKUnitRecordsByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            // The join returns the columns of both tables for each unit, and selects units whose
            // paper row has PAPER equal to trPaperSID. Column names shared by the two tables
            // appear twice in each row.
            string strSQL = "select * from WELSAVIO_CBM_MARKING_UNITS mkus,WELSAVIO_CBM_MARKING_PAPERS mkps where mkus.MK_PAPER=mkps.SID and mkps.PAPER=@PAPER";
            DbCommand command = GetSqlStringCommand(base.Database, strSQL);
            base.Database.AddInParameter(command, "PAPER", DbType.String, trPaperSID);
            return base.Database.ExecuteReader(command);
        }

        public int DeleteMKUnitRecords()
        {
            string strSQL = "delete from " + TABLE_WELSAVIO_CBM_MK_UNITS.TABLE_NAME;
            DbCommand command = GetSqlStringCommand(base.Database, strSQL);
            return base.Database.ExecuteNonQuery(command);
        }

        public int DeleteMKUnitRecordsByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            // This matches paper rows on PAPER alone. DeleteMarkingUnitByTRPaperSID also requires
            // MK_TESTING to match, so the two can remove different sets of units for the same
            // paper value.
            string strSQL = "delete from WELSAVIO_CBM_MARKING_UNITS where MK_PAPER in (select SID from WELSAVIO_CBM_MARKING_PAPERS where PAPER=@PAPER)";
            DbCommand command = GetSqlStringCommand(base.Database, strSQL);
            base.Database.AddInParameter(command, "PAPER", DbType.String, trPaperSID);

            return base.Database.ExecuteNonQuery(command);
        }

        public int LoadMKUnitRecordCountByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            // Counting by paper is not implemented here, so callers get NotSupportedException.
            throw new NotSupportedException();
        }

        public int InsertMarkingUnit(WELSAVIO_CBM_MARKING_UNIT entity)
        {
            // The columns and parameter names line up one to one. SEQ and MARK_MODE are bound as
            // Int32 and the rest as strings, so the entity must carry all nine values. The result
            // is the number of rows affected, for example 1 for a single insert.
            string strSQL =
@"insert into WELSAVIO_CBM_MARKING_UNITS(SID,MK_PAPER,NAME,SEQ,MARK_MODE,SN,INTF_CODE,INTF_PARAMS,ZGT_PARAMS) values(@SID,@MK_PAPER,@NAME,@SEQ,@MARK_MODE,@SN,@INTF_CODE,@INTF_PARAMS,@ZGT_PARAMS)";

            DbCommand command = GetSqlStringCommand(base.Database, strSQL);
            base.Database.AddInParameter(command, "SID", DbType.String, entity.SID);
            base.Database.AddInParameter(command, "MK_PAPER", DbType.String, entity.MK_PAPER);
            base.Database.AddInParameter(command, "NAME", DbType.String, entity.NAME);
            base.Database.AddInParameter(command, "SEQ", DbType.Int32, entity.SEQ);
            base.Database.AddInParameter(command, "MARK_MODE", DbType.Int32, entity.MARK_MODE);
            base.Database.AddInParameter(command, "SN", DbType.String, entity.SN);
            base.Database.AddInParameter(command, "INTF_CODE", DbType.String, entity.INTF_CODE);
            base.Database.AddInParameter(command, "INTF_PARAMS", DbType.String, entity.INTF_PARAMS);
            base.Database.AddInParameter(command, "ZGT_PARAMS", DbType.String, entity.ZGT_PARAMS);

            return base.Database.ExecuteNonQuery(command);
        }


        public int DeleteMarkingUnitByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            // Both the testing and the paper must match a paper row before its units are deleted.
            // This limits the delete to one testing's copy of the paper.
            string strSQL = "delete from WELSAVIO_CBM_MARKING_UNITS where MK_PAPER in (select SID from WELSAVIO_CBM_MARKING_PAPERS where MK_TESTING=@MK_TESTING and PAPER=@PAPER)";
            DbCommand command = GetSqlStringCommand(base.Database, strSQL);
            base.Database.AddInParameter(command, "MK_TESTING", DbType.String, trTestingSID);
            base.Database.AddInParameter(command, "PAPER", DbType.String, trPaperSID);
            return base.Database.ExecuteNonQuery(command);
        }


        /// <summary>
        /// Filters directly on MK_PAPER with no subquery. Use this when the marking paper SID is
        /// already known.
        /// </summary>
        public int DeleteMarkingUnitByMKPaperSID(string mkPaperSID)
        {
            string strSQL = "delete from WELSAVIO_CBM_MARKING_UNITS where MK_PAPER=@MK_PAPER";
            DbCommand command = GetSqlStringCommand(base.Database, strSQL);
            base.Database.AddInParameter(command, "MK_PAPER", DbType.String, mkPaperSID);
            return base.Database.ExecuteNonQuery(command);
        }

        public WELSAVIO_CBM_MARKING_UNIT LoadMarkingUnitBySID(string markingUnitSID)
        {
            string strSQL = "select * from WELSAVIO_CBM_MARKING_UNITS where SID=@SID";
            DbCommand command = GetSqlStringCommand(base.Database, strSQL);
            base.Database.AddInParameter(command, "SID", DbType.String, markingUnitSID);
            // The using block closes the reader after mapping. MakeFromDataReader takes at most
            // the first row, so a missing SID gives whatever the mapper returns for an empty
            // reader.
            using (IDataReader reader = base.Database.ExecuteReader(command))
            {
                return WELSAVIO_CBM_MARKING_UNIT.MakeFromDataReader(reader);
            }
        }


        public List<WELSAVIO_CBM_MARKING_UNIT> LoadMarkingUnitsByMarkingPaper(string markingPaperSID)
        {
            string strSQL = "select * from WELSAVIO_CBM_MARKING_UNITS where MK_PAPER=@MK_PAPER";
            DbCommand command = GetSqlStringCommand(base.Database, strSQL);
            base.Database.AddInParameter(command, "MK_PAPER", DbType.String, markingPaperSID);
            using (IDataReader reader = base.Database.ExecuteReader(command))
            {
                // The list is fully built before the reader is disposed, so the caller gets no
                // open database resources back.
                return WELSAVIO_CBM_MARKING_UNIT.MakeAllFromDataReader(reader);
            }
        }

        public List<WELSAVIO_CBM_MARKING_UNIT> LoadMarkingUnitsByPaper(string testing, string paper)
        {
            // Uses the same testing and paper filter as DeleteMarkingUnitByTRPaperSID, so it loads
            // exactly the units that method would delete.
            string strSQL = "select * from WELSAVIO_CBM_MARKING_UNITS where MK_PAPER in (select SID from WELSAVIO_CBM_MARKING_PAPERS where MK_TESTING=@MK_TESTING and PAPER=@PAPER)";
            DbCommand command = GetSqlStringCommand(base.Database, strSQL);
            base.Database.AddInParameter(command, "MK_TESTING", DbType.String, testing);
            base.Database.AddInParameter(command, "PAPER", DbType.String, paper);
            using (IDataReader reader = base.Database.ExecuteReader(command))
            {
                return WELSAVIO_CBM_MARKING_UNIT.MakeAllFromDataReader(reader);
            }
        }

        public List<string> LoadMarkingUnitSIDsByMarkingPaper(string markingPaperSID)
        {
            string strSQL = "select SID from WELSAVIO_CBM_MARKING_UNITS where MK_PAPER=@MK_PAPER";
            DbCommand command = GetSqlStringCommand(base.Database, strSQL);
            base.Database.AddInParameter(command, "MK_PAPER", DbType.String, markingPaperSID);
            using (IDataReader reader = base.Database.ExecuteReader(command))
            {
                // Only the SID column is selected and collected as strings. This is cheaper than
                // loading whole entities when only keys are needed.
                return SQLValue.MakeFieldAllFromDataReader<string>(reader, "SID");
            }
        }


        #endregion
    }
}
