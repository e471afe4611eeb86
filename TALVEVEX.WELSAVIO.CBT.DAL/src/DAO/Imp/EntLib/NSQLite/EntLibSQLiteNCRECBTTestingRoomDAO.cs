/*
 * Manages exam rooms in the WELSAVIO_CBT_TT_ROOMS table of a SQLite database through the
 * ExecuteNonQueryBySql and ExecuteReaderBySql helpers of EntLibSQLiteDAO. Each call supplies SQL
 * and a lambda that adds named parameters to the command the helper builds. A room row holds both
 * the SID of its testing center and the SID of its testing. Updates and deletes match on the room
 * SID plus the testing, while the lookups filter by the testing alone or by the testing and center
 * together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// NCRE考场的EntLibSQLite实现
    /// </summary>
    public class EntLibSQLiteNCRECBTTestingRoomDAO : EntLibSQLiteDAO, INCRECBTTestingRoomDAO
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="connectionString">连接字符串</param>
        public EntLibSQLiteNCRECBTTestingRoomDAO(string connectionString)
            : base(connectionString)
        {

        }
        #endregion

        #region INCRECBTTestingRoomDAO 成员

        /// <summary>
        /// Inserts a room under a center and a testing, storing both parent SIDs exactly as the
        /// entity gives them.
        /// </summary>
        public int InsertTestingRoom(WELSAVIO_CBT_TESTING_ROOM entity)
        {
            string sql = "insert into WELSAVIO_CBT_TT_ROOMS"
                + "(SID,NAME,CODE,TESTING_CENTER,TESTING) values"
                + "(@SID,@NAME,@CODE,@TESTING_CENTER,@TESTING)";
            return base.ExecuteNonQueryBySql(sql,
                command =>
                {
                  
                    this.Database.AddInParameter(command, "SID", System.Data.DbType.String, entity.SID);
                    this.Database.AddInParameter(command, "NAME", System.Data.DbType.String, entity.NAME);
                    this.Database.AddInParameter(command, "CODE", System.Data.DbType.String, entity.CODE);
                    this.Database.AddInParameter(command, "TESTING_CENTER", System.Data.DbType.String, entity.TESTING_CENTER);
                    this.Database.AddInParameter(command, "TESTING", System.Data.DbType.String, entity.TESTING);
                }
            );
        }

        /// <summary>
        /// Changes only NAME, so CODE and TESTING_CENTER keep their values; the center DAO's
        /// update, by contrast, also rewrites CODE. The row must match both the room SID and the
        /// testing.
        /// </summary>
        public int UpdateTestingRoomNameBySID(string testing, string testingRoomSID, string testingRoomName)
        {
            string sql = "update WELSAVIO_CBT_TT_ROOMS set NAME=@NAME where SID=@SID and TESTING=@TESTING";
            return base.ExecuteNonQueryBySql(sql,
                command =>
                {
                    this.Database.AddInParameter(command, "SID", System.Data.DbType.String, testingRoomSID);
                    this.Database.AddInParameter(command, "NAME", System.Data.DbType.String, testingRoomName); 
                    this.Database.AddInParameter(command, "TESTING", System.Data.DbType.String, testing);
                }
            );
        }

        /// <summary>
        /// Deletes the room only when its SID and its testing both match. The center the room
        /// belongs to plays no part in the match.
        /// </summary>
        public int DeleteTestingRoomBySID(string testing, string testingRoomSID)
        {
            string sql = "delete from WELSAVIO_CBT_TT_ROOMS where SID=@SID and TESTING=@TESTING";
            return base.ExecuteNonQueryBySql(sql,
                command =>
                {
                    this.Database.AddInParameter(command, "SID", System.Data.DbType.String, testingRoomSID); 
                    this.Database.AddInParameter(command, "TESTING", System.Data.DbType.String, testing);
                }
            );
        }

        /// <summary>
        /// Returns every room of one testing, across all of its centers.
        /// </summary>
        public List<WELSAVIO_CBT_TESTING_ROOM> LoadTestingRoomsByTesting(string testing)
        {
            string sql = "select * from WELSAVIO_CBT_TT_ROOMS where TESTING=@TESTING";
            using (IDataReader reader = base.ExecuteReaderBySql(sql,
                command =>
                {
                    this.Database.AddInParameter(command, "TESTING", System.Data.DbType.String, testing);
                }))
            {
                return WELSAVIO_CBT_TESTING_ROOM.MakeAllFromDataReader(reader);
            }
        }

        /// <summary>
        /// Narrows the lookup to one center within one testing, so a center SID paired with the
        /// wrong testing yields no rows. As in the other readers, the list is built before the
        /// using block closes the reader.
        /// </summary>
        public List<WELSAVIO_CBT_TESTING_ROOM> LoadTestingRoomsByTestingCenter(string testing, string testingCenterSID)
        {
            string sql = "select * from WELSAVIO_CBT_TT_ROOMS where TESTING=@TESTING and TESTING_CENTER=@TESTING_CENTER";
            using (IDataReader reader = base.ExecuteReaderBySql(sql,
                command =>
                {
                    this.Database.AddInParameter(command, "TESTING", System.Data.DbType.String, testing);
                    this.Database.AddInParameter(command, "TESTING_CENTER", System.Data.DbType.String, testingCenterSID);
                }))
            {
                return WELSAVIO_CBT_TESTING_ROOM.MakeAllFromDataReader(reader);
            }
        }
        #endregion
    }


}
