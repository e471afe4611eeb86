/*
 * Stores and reads paper play-audio rows in SQLite through helpers of EntLibSQLiteDAO, which is
 * built from the given connection string. Every method addresses the table by the literal
 * CBT_QB_PR_PLAY_AUDIS, while column names and kinds come from TABLE_CBT_QB_PR_PLAY_AUDIOS. Export
 * and delete pass their SQL to ExecuteReaderBySql or ExecuteNonQueryBySql, together with a
 * callback that adds the split-value parameter to the command the helper builds. Insert calls the
 * non-query helper once per entity and adds up the results.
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

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// 试题播放语音DAO企业库SQLite实现
    /// </summary>
    public class EntLibSQLiteCBTQBPRPlayAudioDAO : EntLibSQLiteDAO, ICBTQBPRPlayAudioDAO
    {
        #region 构造
        /// <summary>
        /// 试题播放语音DAO企业库SQLite实现
        /// </summary>
        /// <param name="connectionString">连接字符串</param>
        public EntLibSQLiteCBTQBPRPlayAudioDAO(string connectionString)
			: base(connectionString)
		{
		}
        #endregion

		#region 导入导出操作 - 试题播放语音
		/// <summary>
		/// 导入试题播放语音记录
		/// </summary>
		/// <param name="dataReader">数据读取器</param>
		/// <returns>导入成功的记录数</returns>
        public int ImportPRPlayAudioRecords(IDataReader dataReader)
		{
			// Returns the helper's count of imported records. The column list decides which fields
			// are taken and whether each is a string or an integer.
			return ImportRecordsForEach(dataReader, "CBT_QB_PR_PLAY_AUDIS", TABLE_CBT_QB_PR_PLAY_AUDIOS.GetFields());
		}
		
		/// <summary>
		/// 导出试题播放语音记录
		/// </summary>
        /// <param name="divVal">分割值</param>
		/// <returns>数据读取器</returns>
        public IDataReader ExportPRPlayAudioRecordsByDivVal(string divVal)
		{
            // The placeholder is @ plus the split-value column name, and it must match the name of
            // the parameter the callback adds.
            string sql = "select * from " + "CBT_QB_PR_PLAY_AUDIS" +
                " where " + TABLE_CBT_QB_PR_PLAY_AUDIOS.FIELD_NAME_DIV_VAL + "=@" + TABLE_CBT_QB_PR_PLAY_AUDIOS.FIELD_NAME_DIV_VAL;
            // The helper hands its command to this callback, which adds the split-value parameter
            // before the command runs. The caller gets the reader back and must dispose it.
            return ExecuteReaderBySql(sql,
                (command) =>
                {
                    Database.AddInParameter(command, TABLE_CBT_QB_PR_PLAY_AUDIOS.FIELD_NAME_DIV_VAL, DbType.String, divVal);
                });
		}
		
		/// <summary>
		/// 删除试题播放语音记录
		/// </summary>
        /// <param name="divVal">分割值</param>
		/// <returns>删除的记录数</returns>
        public int DeletePRPlayAudioRecordsByDivVal(string divVal)
		{
            string sql = "delete from " + "CBT_QB_PR_PLAY_AUDIS" +
                " where " + TABLE_CBT_QB_PR_PLAY_AUDIOS.FIELD_NAME_DIV_VAL + "=@" + TABLE_CBT_QB_PR_PLAY_AUDIOS.FIELD_NAME_DIV_VAL;
            // Returns the count the helper reports for the delete, which is the number of rows
            // with that split value that were removed.
            return ExecuteNonQueryBySql(sql,
                (command) =>
                {
                    Database.AddInParameter(command, TABLE_CBT_QB_PR_PLAY_AUDIOS.FIELD_NAME_DIV_VAL, DbType.String, divVal);
                });
		}
		#endregion

		#region 操作试题播放语音
		/// <summary>
		/// 插入一批试题播放语音
		/// </summary>
		/// <param name="entities">实体对象集合</param>
		/// <returns>插入成功的记录数</returns>
		public int InsertPRPlayAudios(IEnumerable<CBT_QB_PR_PLAY_AUDIO> entities)
		{
			// Two columns and two placeholders appear in the same order, and each placeholder is @
			// plus the column name the callback below binds.
			string sql = "insert into " +
				"CBT_QB_PR_PLAY_AUDIS" +
				"(" +
								TABLE_CBT_QB_PR_PLAY_AUDIOS.FIELD_NAME_SID + "," + 
								TABLE_CBT_QB_PR_PLAY_AUDIOS.FIELD_NAME_DIV_VAL +
				") values(" +
								"@" + TABLE_CBT_QB_PR_PLAY_AUDIOS.FIELD_NAME_SID + "," + 
								"@" + TABLE_CBT_QB_PR_PLAY_AUDIOS.FIELD_NAME_DIV_VAL +
				")";
			int successCount = 0;
			foreach (CBT_QB_PR_PLAY_AUDIO entity in entities)
			{
				// Each entity gets its own helper call and its own command. The lambda captures
				// that iteration's entity and is used within the call, so it binds this entity's
				// SID and split value. An empty sequence returns 0, and two entities that each
				// insert one row give 2. No transaction is opened here, so an exception ends the
				// loop without returning the count.
				successCount += ExecuteNonQueryBySql(sql,
                    (command) => {
                        Database.AddInParameter(command, TABLE_CBT_QB_PR_PLAY_AUDIOS.FIELD_NAME_SID, DbType.String, entity.SID);
                        Database.AddInParameter(command, TABLE_CBT_QB_PR_PLAY_AUDIOS.FIELD_NAME_DIV_VAL, DbType.String, entity.DIV_VAL);
                    });
			}
			return successCount;
		}
		#endregion
	}
}
