/*
 * Moves play-video rows of the CBT_QB_PR_PLAY_VIDES table into and out of a SQLite database
 * through the inherited EntLibSQLiteDAO helpers. Rows are grouped by DIV_VAL: export returns a
 * reader over one group and delete removes one group. Import copies rows from another reader, and
 * insert adds rows from entity objects. Every statement binds its values as named parameters
 * instead of building them into the SQL text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Transactions;


using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite
{
    public class EntLibSQLiteCBTQBPRPlayVideoDAO : EntLibSQLiteDAO, ICBTQBPRPlayVideoDAO
    {
        #region 构造函数
        public EntLibSQLiteCBTQBPRPlayVideoDAO(string connectionString)
            :base(connectionString)
        {

        }
        #endregion

        #region ICBTQBPRPlayVideoDAO 成员

        public int ImportPRPlayVideoRecords(IDataReader dataReader)
        {
            // The column list from TABLE_CBT_QB_PR_PLAY_VIDEOS goes with the table name to the
            // inherited ImportRecordsForEach, whose count is returned unchanged.
            return this.ImportRecordsForEach(dataReader, "CBT_QB_PR_PLAY_VIDES", TABLE_CBT_QB_PR_PLAY_VIDEOS.GetFields());
        }

        public IDataReader ExportPRPlayVideoRecordsByDivVal(string divVal)
        {
            string sql = "select * from CBT_QB_PR_PLAY_VIDES where DIV_VAL=@DIV_VAL";
            return ExecuteReaderBySql(sql,
                command =>
                {
                    Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
                });
        }

        public int DeletePRPlayVideoRecordsByDivVal(string divVal)
        {
            string sql = "delete from CBT_QB_PR_PLAY_VIDES where DIV_VAL=@DIV_VAL";
            // Returns the number of rows the delete affected, so 0 means no row had that DIV_VAL.
            return ExecuteNonQueryBySql(sql, command =>
            {
                Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            }, null);
        }
        #endregion


        #region ICBTQBPRPlayVideoDAO 成员


        public int InsertPRPlayVideos(IEnumerable<CBT_QB_PR_PLAY_VIDEO> entities)
        {
            string sql = "insert into CBT_QB_PR_PLAY_VIDES(SID,POSITION_VALUE,DIV_VAL) values(@SID,@POSITION_VALUE,@DIV_VAL)";

            int effect = 0;
            // Each entity runs its own insert and the affected counts are summed. For example,
            // three entities inserting one row each return 3, and an empty sequence returns 0.
            foreach (CBT_QB_PR_PLAY_VIDEO entity in entities)
            {
                effect += ExecuteNonQueryBySql(sql, command =>
                {
                    Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                    Database.AddInParameter(command, "POSITION_VALUE", DbType.Int32, entity.POSITION_VALUE);
                    Database.AddInParameter(command, "DIV_VAL", DbType.String, entity.DIV_VAL);
                }, null);
            }
            return effect;
        }

        #endregion
    }
}
