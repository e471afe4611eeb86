/*
 * Implements the SQLite DAO for the run resources table. Each row ties a named, typed binary
 * CONTENT blob to a testing. The DAO inserts a resource, deletes one by SID or all of a testing's
 * resources, loads by SID, by testing, or by testing and name, and counts a testing's rows. The
 * NoContent and ByName loads select every column except CONTENT, which keeps large blobs out of
 * memory when only names and types are needed. Each method runs one parameterised statement on
 * Database through the base class's command helper.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelleRio.SubSystem.CBT.DAL.Util;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// 考试场次运行资源DAO
    /// </summary>
    public class EntLibSQLiteNCRECBTTestingRunResourceDAO : EntLibSQLiteDAO, INCRECBTTestingRunResourceDAO
    {

        /// <summary>
        /// The connection string goes to the base class, which supplies Database.
        /// </summary>
        public EntLibSQLiteNCRECBTTestingRunResourceDAO(string connectionString)
            : base(connectionString)
        { }

        public int InsertTestingRunResource(WELSAVIO_CBT_TESTING_RUN_RESOURCE entity)
        {
            
                // TYPE is bound as Int32 and CONTENT as Binary, so the bytes in entity.CONTENT are
                // written as they are.
                string sql = "insert into WELSAVIO_CBT_TT_RUN_RESOS(SID,TESTING,NAME,TYPE,CONTENT) values(@SID,@TESTING,@NAME,@TYPE,@CONTENT)";
                DbCommand dbCommand = this.GetSqlStringCommand(this.Database, sql);
                Database.AddInParameter(dbCommand, "SID", System.Data.DbType.String, entity.SID);
                Database.AddInParameter(dbCommand, "TESTING", System.Data.DbType.String, entity.TESTING);
                Database.AddInParameter(dbCommand, "NAME", System.Data.DbType.String, entity.NAME);
                Database.AddInParameter(dbCommand, "TYPE", System.Data.DbType.Int32, entity.TYPE);
                Database.AddInParameter(dbCommand, "CONTENT", System.Data.DbType.Binary, entity.CONTENT);

                // Returns the number of rows inserted, which is 1 when the insert succeeds.
                return Database.ExecuteNonQuery(dbCommand);
        }

        public int  DeleteTestingRunResourceBySID(string testingRunResourceSID)
        {
            
                string sql = "delete from WELSAVIO_CBT_TT_RUN_RESOS where SID=@SID";
                DbCommand dbCommand = this.GetSqlStringCommand(this.Database, sql);
                Database.AddInParameter(dbCommand, "SID", System.Data.DbType.String, testingRunResourceSID);
                // Returns 0 when no resource has that SID.
                return Database.ExecuteNonQuery(dbCommand);
        }

        public int DeleteTestingRunResourcesByTesting(String testingSID)
        {

            // Removes every resource of the testing in one statement. The returned count says how
            // many rows were removed, or 0 if the testing had none.
            string sql = "delete from WELSAVIO_CBT_TT_RUN_RESOS where TESTING=@TESTING";
            DbCommand dbCommand = this.GetSqlStringCommand(this.Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", System.Data.DbType.String, testingSID);
            return Database.ExecuteNonQuery(dbCommand);
        }

        public WELSAVIO_CBT_TESTING_RUN_RESOURCE LoadTestingRunResourceBySid(string testingRunResourceSID)
        {

            string sql = "select * from WELSAVIO_CBT_TT_RUN_RESOS where SID=@SID";
            DbCommand dbCommand = this.GetSqlStringCommand(this.Database, sql);
            Database.AddInParameter(dbCommand, "SID", System.Data.DbType.String, testingRunResourceSID);
            using (var reader = this.Database.ExecuteReader(dbCommand))
            {
                // The whole row, CONTENT included, is read into the entity before the reader is
                // disposed.
                return WELSAVIO_CBT_TESTING_RUN_RESOURCE.MakeFromDataReader(reader);
            }
        }

        public List<WELSAVIO_CBT_TESTING_RUN_RESOURCE> LoadTestingRunResourcesByTesting(string testingSID)
        {

            string sql = "select * from WELSAVIO_CBT_TT_RUN_RESOS where TESTING=@TESTING";
            DbCommand dbCommand = this.GetSqlStringCommand(this.Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", System.Data.DbType.String, testingSID);
            using (var reader = this.Database.ExecuteReader(dbCommand))
            {
                // Every row of the testing is loaded with its CONTENT, so memory use grows with
                // the total size of that testing's blobs.
                return WELSAVIO_CBT_TESTING_RUN_RESOURCE.MakeAllFromDataReader(reader);
            }
        }

        public List<WELSAVIO_CBT_TESTING_RUN_RESOURCE> LoadTestingRunResourcesNoContentByTesting(string testingSID)
        {

            // The entity helper receives a reader with only these four columns, so CONTENT is
            // never read from the file.
            string sql = "select SID,TESTING,NAME,TYPE from WELSAVIO_CBT_TT_RUN_RESOS where TESTING=@TESTING";
            DbCommand dbCommand = this.GetSqlStringCommand(this.Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", System.Data.DbType.String, testingSID);
            using (var reader = this.Database.ExecuteReader(dbCommand))
            {
                return WELSAVIO_CBT_TESTING_RUN_RESOURCE.MakeAllFromDataReader(reader);
            }
        }

        public List<WELSAVIO_CBT_TESTING_RUN_RESOURCE> LoadTestingRunResourcesByName(string testingSID,string fileName)
        {

            // Name is matched exactly within the one testing. A list is returned because nothing
            // in this statement limits the match to one row.
            string sql = "select SID,TESTING,NAME,TYPE from WELSAVIO_CBT_TT_RUN_RESOS where TESTING=@TESTING and NAME=@NAME";
            DbCommand dbCommand = this.GetSqlStringCommand(this.Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", System.Data.DbType.String, testingSID);
            Database.AddInParameter(dbCommand, "NAME", System.Data.DbType.String, fileName);
            using (var reader = this.Database.ExecuteReader(dbCommand))
            {
                return WELSAVIO_CBT_TESTING_RUN_RESOURCE.MakeAllFromDataReader(reader);
            }
        }

        public int LoadTestingRunResourceCountByTesting(string testingSID)
        {

            string sql = "select count(*) from WELSAVIO_CBT_TT_RUN_RESOS where TESTING=@TESTING";
            DbCommand dbCommand = this.GetSqlStringCommand(this.Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", System.Data.DbType.String, testingSID);
            // SQLValue.GetInt converts the boxed scalar to an int. count(*) gives 0 for a testing
            // with no resources.
            return SQLValue.GetInt(this.Database.ExecuteScalar(dbCommand));
        }
    }
}
