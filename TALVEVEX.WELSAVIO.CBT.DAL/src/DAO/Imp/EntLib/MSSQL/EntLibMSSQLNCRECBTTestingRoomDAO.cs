/*
 * Provides insert, rename, delete and load operations for testing-room rows in
 * WELSAVIO_CBT_TESTING_ROOMS. Every statement runs as its own parameterised command. Rename and
 * delete match on both the room SID and the testing, and loads return either all rooms of a
 * testing or those of one testing center within it. Write methods return the affected-row count
 * from ExecuteNonQuery.
 */
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using TelleRio.Biz.DataField;
    using TelleRio.Infrastructure.DataType;
    using TelleRio.SubSystem.CBT.DAL.Util;
    using Microsoft.Practices.EnterpriseLibrary.Data;

    public class EntLibMSSQLNCRECBTTestingRoomDAO : TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib.EntLibMSSQLDAO, INCRECBTTestingRoomDAO
    {
        #region 构造函数
        public EntLibMSSQLNCRECBTTestingRoomDAO(string connectionString)
            : base(connectionString)
        { 
        }
        #endregion

        #region 实现接口
        public int InsertTestingRoom(WELSAVIO_CBT_TESTING_ROOM entity)
        {
            // All five columns, including the SID, are taken from the entity; the database does
            // not generate any of them here.
            string sql = "insert into WELSAVIO_CBT_TESTING_ROOMS(SID,NAME,CODE,TESTING_CENTER,TESTING) values(@SID,@NAME,@CODE,@TESTING_CENTER,@TESTING)";
            DbCommand cmd = base.GetSqlStringCommand(base.Database, sql);

            base.Database.AddInParameter(cmd, "SID", DbType.String, entity.SID);
            base.Database.AddInParameter(cmd, "NAME", DbType.String, entity.NAME);
            base.Database.AddInParameter(cmd, "CODE", DbType.String, entity.CODE);
            base.Database.AddInParameter(cmd, "TESTING_CENTER", DbType.String, entity.TESTING_CENTER);
            base.Database.AddInParameter(cmd, "TESTING", DbType.String, entity.TESTING);

            return base.Database.ExecuteNonQuery(cmd);
        }

        public int UpdateTestingRoomNameBySID(string testing, string testingRoomSID, string testingRoomName)
        {
            // Matching on TESTING as well as SID means a SID belonging to another testing updates
            // nothing, and the method returns 0.
            string sql = "update WELSAVIO_CBT_TESTING_ROOMS set NAME=@NAME where SID=@SID and TESTING=@TESTING";
            DbCommand cmd = base.GetSqlStringCommand(base.Database, sql);

            base.Database.AddInParameter(cmd, "SID", DbType.String, testingRoomSID);
            base.Database.AddInParameter(cmd, "NAME", DbType.String, testingRoomName);
            base.Database.AddInParameter(cmd, "TESTING", DbType.String, testing);

            return base.Database.ExecuteNonQuery(cmd);
        }

        public int DeleteTestingRoomBySID(string testing, string testingRoomSID)
        {
            // As with the rename, the delete is scoped to one testing, and it returns 0 when no
            // room matches.
            string sql = "delete from WELSAVIO_CBT_TESTING_ROOMS where SID=@SID and TESTING=@TESTING";
            DbCommand cmd = base.GetSqlStringCommand(base.Database, sql);

            base.Database.AddInParameter(cmd, "SID", DbType.String, testingRoomSID);
            base.Database.AddInParameter(cmd, "TESTING", DbType.String, testing);

            return base.Database.ExecuteNonQuery(cmd);
        }

        public List<WELSAVIO_CBT_TESTING_ROOM> LoadTestingRoomsByTesting(string testing)
        {
            string sql = "select * from WELSAVIO_CBT_TESTING_ROOMS where TESTING=@TESTING";
            DbCommand cmd = base.GetSqlStringCommand(base.Database, sql);

            base.Database.AddInParameter(cmd, "TESTING", DbType.String, testing);

            // MakeAllFromDataReader must consume the reader fully before the using block disposes
            // it.
            using (IDataReader reader = base.Database.ExecuteReader(cmd))
            {
                return WELSAVIO_CBT_TESTING_ROOM.MakeAllFromDataReader(reader);
            }
        }

        public List<WELSAVIO_CBT_TESTING_ROOM> LoadTestingRoomsByTestingCenter(string testing, string testingCenterSID)
        {
            // Both conditions must hold, so a center SID from a different testing yields an empty
            // list.
            string sql = "select * from WELSAVIO_CBT_TESTING_ROOMS where TESTING=@TESTING and TESTING_CENTER=@TESTING_CENTER";
            DbCommand cmd = base.GetSqlStringCommand(base.Database, sql);

            base.Database.AddInParameter(cmd, "TESTING", DbType.String, testing);
            base.Database.AddInParameter(cmd, "TESTING_CENTER", DbType.String, testingCenterSID);

            using (IDataReader reader = base.Database.ExecuteReader(cmd))
            {
                return WELSAVIO_CBT_TESTING_ROOM.MakeAllFromDataReader(reader);
            }
        }
        #endregion
    }
}
