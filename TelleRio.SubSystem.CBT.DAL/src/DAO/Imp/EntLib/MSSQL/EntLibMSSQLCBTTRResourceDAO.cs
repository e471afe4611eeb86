/*
 * Stores and queries the binary resources of a testing in CBT_TR_RESOURCES. Each method builds one
 * parameterised SQL command on the shared Database and runs it once. The write methods return the
 * affected-row count, so deleting an unknown SID returns 0. The read methods return either a list
 * of entities or a count for a testing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.Exception;
using System.Data.Common;
using System.Transactions;
using TelleRio.SubSystem.CBT.DAL.Entity;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.Struct;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    public class EntLibMSSQLCBTTRResourceDAO : EntLibMSSQLDAO, ICBTTRResourceDAO
    {
        public EntLibMSSQLCBTTRResourceDAO(String connectionString)
            : base(connectionString) {
        }
        public int InsertTRResource(CBT_TR_RESOURCE entity) {
            // All five columns are written, so every property of the entity is stored as given.
            String sql = @"insert into CBT_TR_RESOURCES(SID,TESTING,NAME,TYPE,CONTENT) values(@SID,@TESTING,@NAME,@TYPE,@CONTENT)";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "SID", DbType.String, entity.SID);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, entity.TESTING);
            Database.AddInParameter(dbCommand, "NAME", DbType.String, entity.NAME);
            // TYPE is sent as a 32-bit integer, and CONTENT as raw bytes.
            Database.AddInParameter(dbCommand, "TYPE", DbType.Int32, entity.TYPE);
            Database.AddInParameter(dbCommand, "CONTENT", DbType.Binary, entity.CONTENT);
            return Database.ExecuteNonQuery(dbCommand);
        }
        public int DeleteTRResourceBySID(String testingRunResourceSID){
            String sql = @"delete from CBT_TR_RESOURCES where SID=@SID";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "SID", DbType.String, testingRunResourceSID);
            return Database.ExecuteNonQuery(dbCommand);
        }
        public int DeleteTRResourcesByTesting(String testingSID){
            // Removes every resource of the testing in one statement and returns how many rows
            // went.
            String sql = @"delete from CBT_TR_RESOURCES where TESTING=@TESTING";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testingSID);
            return Database.ExecuteNonQuery(dbCommand);
        }
        public List<CBT_TR_RESOURCE> LoadTRResourcesByTesting(String testingSID) {
            String sql = @"select * from CBT_TR_RESOURCES where TESTING=@TESTING";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testingSID);
            // The using block closes the reader only after MakeAllFromDataReader has read all of
            // its rows. A testing with no resources yields an empty list.
            using (IDataReader reader = Database.ExecuteReader(dbCommand)) {
                return CBT_TR_RESOURCE.MakeAllFromDataReader(reader);
            }
        }
        public int LoadTRResourceCountByTesting(String testingSID) {
            String sql = @"select count(*) from CBT_TR_RESOURCES where TESTING=@TESTING";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testingSID);
            // ExecuteScalar returns the single count value, which SQLValue.GetInt converts to an
            // int.
            return CBT.DAL.Util.SQLValue.GetInt(Database.ExecuteScalar(dbCommand));
        }
    }
}
