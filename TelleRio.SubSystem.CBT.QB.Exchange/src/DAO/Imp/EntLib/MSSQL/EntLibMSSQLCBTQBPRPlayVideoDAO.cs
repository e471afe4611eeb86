/*
 * Stores and reads paper play-video rows of CBT_QB_PR_PLAY_VIDEOS in SQL Server through the
 * Enterprise Library Database object inherited from EntLibMSSQLDAO, which is built from the
 * constructor's connection string. Export and delete build SQL text whose placeholder is the
 * split-value column name prefixed with @. They then add a parameter of that name and run the
 * command. Insert runs one INSERT per entity and sums the affected-row counts. Import goes through
 * the inherited ImportRecordsForEach with the column list from TABLE_CBT_QB_PR_PLAY_VIDEOS.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// 试题播放视频DAO企业库MSSQL实现
    /// </summary>
    public class EntLibMSSQLCBTQBPRPlayVideoDAO : EntLibMSSQLDAO, ICBTQBPRPlayVideoDAO
    {
        #region 构造
        /// <summary>
        /// 试题播放视频DAO企业库MSSQL实现
        /// </summary>
        /// <param name="connectionString">连接字符串</param>
        public EntLibMSSQLCBTQBPRPlayVideoDAO(string connectionString)
			: base(connectionString)
		{
		}
        #endregion

        #region 导入导出操作 - 试题播放视频
        /// <summary>
        /// 导入试题播放视频记录
        /// </summary>
        /// <param name="dataReader">数据读取器</param>
        /// <returns>导入成功的记录数</returns>
        public int ImportPRPlayVideoRecords(IDataReader dataReader)
        {
            // The column list pairs each name with a string or integer kind. The table literal
            // here must match the one used in the SQL of the other methods.
            return ImportRecordsForEach(dataReader, "CBT_QB_PR_PLAY_VIDEOS", TABLE_CBT_QB_PR_PLAY_VIDEOS.GetFields());
        }

        /// <summary>
        /// 导出试题播放视频记录
        /// </summary>
        /// <param name="divVal">分割值</param>
        /// <returns>数据读取器</returns>
        public IDataReader ExportPRPlayVideoRecordsByDivVal(string divVal)
        {
            // Only constant column names go into the SQL text, and the caller's divVal travels as
            // a parameter value. For a column named N this builds "select * from
            // CBT_QB_PR_PLAY_VIDEOS where N=@N".
            string sql = "select * from " + "CBT_QB_PR_PLAY_VIDEOS" +
                " where " + TABLE_CBT_QB_PR_PLAY_VIDEOS.FIELD_NAME_DIV_VAL + "=@" + TABLE_CBT_QB_PR_PLAY_VIDEOS.FIELD_NAME_DIV_VAL;
            // Creates a text command for that SQL on the inherited Database.
            DbCommand command = GetSqlStringCommand(Database, sql);
            // The parameter name is the column name without @, and it must stay identical to the
            // text after @ in the SQL so that the value binds to the placeholder.
            Database.AddInParameter(command, TABLE_CBT_QB_PR_PLAY_VIDEOS.FIELD_NAME_DIV_VAL, DbType.String, divVal);
            // The returned reader is still open on the query. The caller reads it and must dispose
            // it when done.
            return Database.ExecuteReader(command);
        }

        /// <summary>
        /// 删除试题播放视频记录
        /// </summary>
        /// <param name="divVal">分割值</param>
        /// <returns>删除的记录数</returns>
        public int DeletePRPlayVideoRecordsByDivVal(string divVal)
        {
            string sql = "delete from " + "CBT_QB_PR_PLAY_VIDEOS" +
                " where " + TABLE_CBT_QB_PR_PLAY_VIDEOS.FIELD_NAME_DIV_VAL + "=@" + TABLE_CBT_QB_PR_PLAY_VIDEOS.FIELD_NAME_DIV_VAL;
            DbCommand command = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(command, TABLE_CBT_QB_PR_PLAY_VIDEOS.FIELD_NAME_DIV_VAL, DbType.String, divVal);
            // Returns the number of rows the server reports deleted, which is 0 when no row has
            // that split value.
            return Database.ExecuteNonQuery(command);
        }
        #endregion

        #region 操作试题播放视频
        /// <summary>
        /// 插入一批试题播放视频
        /// </summary>
        /// <param name="entities">实体对象集合</param>
        /// <returns>插入成功的记录数</returns>
        public int InsertPRPlayVideos(IEnumerable<CBT_QB_PR_PLAY_VIDEO> entities)
        {
            // Three columns and three placeholders appear in the same order, each placeholder
            // being @ plus its column name. A column added here needs both a placeholder and a
            // matching AddInParameter in the loop.
            string sql = "insert into " +
                "CBT_QB_PR_PLAY_VIDEOS" +
                "(" +
                                TABLE_CBT_QB_PR_PLAY_VIDEOS.FIELD_NAME_SID + "," +
                                TABLE_CBT_QB_PR_PLAY_VIDEOS.FIELD_NAME_POSITION_VALUE + "," +
                                TABLE_CBT_QB_PR_PLAY_VIDEOS.FIELD_NAME_DIV_VAL +
                ") values(" +
                                "@" + TABLE_CBT_QB_PR_PLAY_VIDEOS.FIELD_NAME_SID + "," +
                                "@" + TABLE_CBT_QB_PR_PLAY_VIDEOS.FIELD_NAME_POSITION_VALUE + "," +
                                "@" + TABLE_CBT_QB_PR_PLAY_VIDEOS.FIELD_NAME_DIV_VAL +
                ")";
            // Running total of the rows reported inserted. It stays 0 for an empty entities
            // sequence because the loop body never runs.
            int successCount = 0;
            foreach (CBT_QB_PR_PLAY_VIDEO entity in entities)
            {
                // A new command for each entity means each command carries only that entity's
                // three parameters.
                DbCommand command = GetSqlStringCommand(Database, sql);
                Database.AddInParameter(command, TABLE_CBT_QB_PR_PLAY_VIDEOS.FIELD_NAME_SID, DbType.String, entity.SID);
                Database.AddInParameter(command, TABLE_CBT_QB_PR_PLAY_VIDEOS.FIELD_NAME_POSITION_VALUE, DbType.Int32, entity.POSITION_VALUE);
                Database.AddInParameter(command, TABLE_CBT_QB_PR_PLAY_VIDEOS.FIELD_NAME_DIV_VAL, DbType.String, entity.DIV_VAL);
                // Each statement runs separately, and the method starts no transaction of its own.
                // An exception from one insert ends the loop, leaves the earlier inserts to
                // whatever transaction the caller holds, and the count is not returned. For
                // example, three entities that each insert one row give 3.
                successCount += Database.ExecuteNonQuery(command);
            }
            return successCount;
        }
        #endregion
	}
}
