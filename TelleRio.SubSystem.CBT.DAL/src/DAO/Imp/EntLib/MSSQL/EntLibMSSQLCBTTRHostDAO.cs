/*
 * Reads and writes rows of the CBT_TR_HOSTS table in SQL Server through the inherited Database
 * object, where each row describes a host by SID, NAME, MAC, IP and TESTING. Bulk import passes an
 * IDataReader and the table's field list to base-class helpers, which either go row by row or work
 * in batches. Every other method builds a parameterised SQL string command with
 * GetSqlStringCommand and binds string parameters with AddInParameter. It then runs the command as
 * a reader, a non-query or a scalar. Apart from the SID lookup, queries filter on TESTING, so the
 * same MAC or IP can exist under different TESTING values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Struct;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    public class EntLibMSSQLCBTTRHostDAO : EntLibMSSQLDAO, ICBTTRHostDAO, ICBTRecordImport
    {
        #region 構造函數
        /// <summary>
        /// Only forwards the connection string to EntLibMSSQLDAO; the class declares no fields of
        /// its own.
        /// </summary>
        public EntLibMSSQLCBTTRHostDAO(string connectionString)
            : base(connectionString)
        {
        }
        #endregion

        #region 方法成員，實現ICBTRecordImport的接口方法
        public int ImportHostRecords(IDataReader dataReader)
        {
            // Hands the reader, the target table name and the column list from TABLE_CBT_TR_HOSTS
            // to the base helper, and returns its count unchanged.
            return this.ImportRecordsForEach(dataReader,
                                             "CBT_TR_HOSTS",
                                             TABLE_CBT_TR_HOSTS.GetFields());
        }

        public int ImportHostRecordsForBatch(IDataReader dataReader)
        {
            // Same inputs as ImportHostRecords, but delegates to the batch helper instead of the
            // per-record one.
            return this.ImportRecordsForBatch(dataReader,
                                              "CBT_TR_HOSTS",
                                              TABLE_CBT_TR_HOSTS.GetFields());
        }
        #endregion

        #region 方法成員，實現ICBTTRHostDAO的接口方法
        public IDataReader ExportHostRecordsByTesting(string testing)
        {
            string strSQL = "select * from CBT_TR_HOSTS where TESTING=@TESTING";
            DbCommand dbCommand = this.GetSqlStringCommand(this.Database, strSQL);
            this.Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            // The reader is returned still open and is not wrapped in using, so the caller must
            // dispose it, unlike the Load methods below.
            return this.Database.ExecuteReader(dbCommand);
        }

        public int DeleteHostRecordsByTesting(string testing)
        {
            string strSQL = "delete from CBT_TR_HOSTS where TESTING=@TESTING";
            DbCommand dbCommand = this.GetSqlStringCommand(this.Database, strSQL);
            this.Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            // ExecuteNonQuery returns the number of rows deleted, which is 0 when no host has this
            // TESTING value.
            return this.Database.ExecuteNonQuery(dbCommand);
        }

        public int InsertHost(CBT_TR_HOST entity)
        {
            // All five columns are bound as DbType.String, and a null entity throws
            // NullReferenceException when entity.SID is read. On success the result is the
            // affected-row count, 1 for a single insert.
            string strSQL = "insert into CBT_TR_HOSTS(SID,NAME,MAC,IP,TESTING) values(@SID,@NAME,@MAC,@IP,@TESTING)";
            DbCommand dbCommand = this.GetSqlStringCommand(this.Database, strSQL);
            this.Database.AddInParameter(dbCommand, "SID", DbType.String, entity.SID);
            this.Database.AddInParameter(dbCommand, "NAME", DbType.String, entity.NAME);
            this.Database.AddInParameter(dbCommand, "MAC", DbType.String, entity.MAC);
            this.Database.AddInParameter(dbCommand, "IP", DbType.String, entity.IP);
            this.Database.AddInParameter(dbCommand, "TESTING", DbType.String, entity.TESTING);
            return this.Database.ExecuteNonQuery(dbCommand);
        }

        public CBT_TR_HOST LoadHostBySID(string hostSID)
        {
            string strSQL = "select * from CBT_TR_HOSTS where SID=@SID";
            DbCommand dbCommand = this.GetSqlStringCommand(this.Database, strSQL);
            this.Database.AddInParameter(dbCommand, "SID", DbType.String, hostSID);
            // The entity must be built inside the using block, because the reader is disposed as
            // soon as MakeFromDataReader returns.
            using (IDataReader reader = this.Database.ExecuteReader(dbCommand))
            {
                return CBT_TR_HOST.MakeFromDataReader(reader);
            }
        }

        public CBT_TR_HOST LoadHostByMAC(string testing, string mac)
        {
            string strSQL = "select * from CBT_TR_HOSTS where MAC=@MAC and TESTING=@TESTING";
            DbCommand dbCommand = this.GetSqlStringCommand(this.Database, strSQL);
            this.Database.AddInParameter(dbCommand, "MAC", DbType.String, mac);
            this.Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            // Both MAC and TESTING must match, so a MAC registered only under another TESTING
            // value is not found here.
            using (IDataReader reader = this.Database.ExecuteReader(dbCommand))
            {
                return CBT_TR_HOST.MakeFromDataReader(reader);
            }
        }

        public CBT_TR_HOST LoadHostByIP(string testing, string ip)
        {
            string strSQL = "select * from CBT_TR_HOSTS where IP=@IP and TESTING=@TESTING";
            DbCommand dbCommand = this.GetSqlStringCommand(this.Database, strSQL);
            this.Database.AddInParameter(dbCommand, "IP", DbType.String, ip);
            this.Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            // Like LoadHostByMAC, this matches on IP within one TESTING value only.
            using (IDataReader reader = this.Database.ExecuteReader(dbCommand))
            {
                return CBT_TR_HOST.MakeFromDataReader(reader);
            }
        }

        public List<CBT_TR_HOST> LoadHostsByTesting(string testing)
        {
            string strSQL = "select * from CBT_TR_HOSTS where TESTING=@TESTING";
            DbCommand dbCommand = this.GetSqlStringCommand(this.Database, strSQL);
            this.Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            using (IDataReader reader = this.Database.ExecuteReader(dbCommand))
            {
                // The whole list is materialised before the reader is closed at the end of the
                // using block.
                return CBT_TR_HOST.MakeAllFromDataReader(reader);
            }
        }

        public int LoadHostCountByMAC(string testing, string mac)
        {
            string strSQL = "select count(*) from CBT_TR_HOSTS where MAC=@MAC and TESTING=@TESTING";
            DbCommand dbCommand = this.GetSqlStringCommand(this.Database, strSQL);
            this.Database.AddInParameter(dbCommand, "MAC", DbType.String, mac);
            this.Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            // count(*) always yields exactly one row, so the scalar is 0 rather than null when
            // nothing matches. For example, two hosts sharing this MAC and TESTING give 2.
            object result = this.Database.ExecuteScalar(dbCommand);
            return Convert.ToInt32(result);
        }

        public int LoadHostCountByIP(string testing, string ip)
        {
            string strSQL = "select count(*) from CBT_TR_HOSTS where IP=@IP and TESTING=@TESTING";
            DbCommand dbCommand = this.GetSqlStringCommand(this.Database, strSQL);
            this.Database.AddInParameter(dbCommand, "IP", DbType.String, ip);
            this.Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            object result = this.Database.ExecuteScalar(dbCommand);
            // Convert.ToInt32 turns the scalar from count(*) into the int result; it mirrors
            // LoadHostCountByMAC but filters on IP.
            return Convert.ToInt32(result);
        }
        #endregion
    }
}
