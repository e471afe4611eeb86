/*
 * Manages testing rows in CBT_TR_TESTINGS and their version rows in CBT_TR_TESTING_VERSIONS, both
 * keyed by string IDs. Archive import and export work as in the other DAOs: import passes each
 * table's field list to the base class, and export returns open readers that the caller must
 * dispose. The insert, update, delete and load methods build a SQL string command on the shared
 * Database and bind named parameters. They return a row count, a scalar, or entities built by the
 * entity classes' MakeFromDataReader and MakeAllFromDataReader inside a using block. The testing
 * delete methods touch only CBT_TR_TESTINGS, so versions are removed through their own delete
 * methods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
	/// <summary>
	/// 考试计划操作类(EntLib + SQL Server 实现)
	/// </summary>
	public class EntLibMSSQLCBTTRTestingDAO:EntLibMSSQLDAO,ICBTTRTestingDAO,ICBTRecordImport
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="connectionString">连接字符串</param>
		public EntLibMSSQLCBTTRTestingDAO(string connectionString)
			: base(connectionString)
		{

		}

        /// <summary>
        /// 导入归档数据
        /// </summary>
        /// <param name="dataReader">数据源读取器</param>
        /// <returns>导入的记录数</returns>
        public int ImportTestingRecords(IDataReader dataReader)
        {
            // Passes CBT_TR_TESTINGS and the field list from TABLE_CBT_TR_TESTINGS.GetFields() to
            // the base class's row-by-row import.
            return this.ImportRecordsForEach(dataReader, "CBT_TR_TESTINGS", TABLE_CBT_TR_TESTINGS.GetFields());
        }

        /// <summary>
        /// 导入归档数据(分批实现)
        /// </summary>
        /// <param name="dataReader">数据源读取器</param>
        /// <returns>导入的记录数</returns>
        /// <remarks>分批实现会大大降低数据库响应次数, 效率比逐条的方式高2.35倍</remarks>
        public int ImportTestingRecordsForBatch(IDataReader dataReader)
        {
            // Uses the same table and field list as the per-row import, but sends them through the
            // base class's batched import.
            return this.ImportRecordsForBatch(dataReader, "CBT_TR_TESTINGS", TABLE_CBT_TR_TESTINGS.GetFields());
        }

        /// <summary>
        /// 导出试卷记录
        /// </summary>
        /// <param name="testing">指定的所属考试</param>
        /// <returns>数据读取器</returns>
        public IDataReader ExportTestingRecordsByTesting(string testing)
        {
            // The argument is compared with SID, the testing's own ID, so this exports that
            // testing's row rather than rows that refer to it.
            var strQuery = @"select * from CBT_TR_TESTINGS where SID=@SID";

            var dbCommandWrapper = this.GetSqlStringCommand(Database, strQuery);

            Database.AddInParameter(dbCommandWrapper, "SID", DbType.String, testing);

            // The reader is returned open, and the caller is responsible for disposing it.
            return Database.ExecuteReader(dbCommandWrapper);
        }

        /// <summary>
        /// 删除指定的试卷记录
        /// </summary>
        /// <param name="testing">指定的所属考试</param>
        /// <returns>删除的记录数</returns>
        public int DeleteTestingRecordsByTesting(string testing)
        {
            // Runs the same statement as DeleteTRTestingBySID; neither one removes rows from
            // CBT_TR_TESTING_VERSIONS.
            var strQuery = @"delete from CBT_TR_TESTINGS where SID=@SID";

            var dbCommandWrapper = this.GetSqlStringCommand(Database, strQuery);

            Database.AddInParameter(dbCommandWrapper, "SID", DbType.String, testing);

            return Database.ExecuteNonQuery(dbCommandWrapper);
        }

        #region ICBTTRTestingDAO 成员

        /// <summary>
        /// 插入一个考试
        /// </summary>
        /// <param name="entity">待插入的考试实体</param>
        /// <returns>成功插入的记录数</returns>
        public int InsertTRTesting(CBT_TR_TESTING entity)
        {
            // CREATE_TIME comes from the server's getdate() at insert time, so any CREATE_TIME set
            // on the entity is ignored.
            var strQuery = @"insert into CBT_TR_TESTINGS(SID,EXAM,CREATE_TIME,NAME,CODE,ATTR_VALS,USING_STATE,EFFECTIVE_BEGIN_TIME,EFFECTIVE_END_TIME,VERSION_SEQ)
                    values(@SID,@EXAM,getdate(),@NAME,@CODE,@ATTR_VALS,@USING_STATE,@EFFECTIVE_BEGIN_TIME,@EFFECTIVE_END_TIME,@VERSION_SEQ)";

            var dbCommandWrapper = this.GetSqlStringCommand(this.Database, strQuery);

            this.Database.AddInParameter(dbCommandWrapper, "SID", DbType.String, entity.SID);
            this.Database.AddInParameter(dbCommandWrapper, "EXAM", DbType.String, entity.EXAM);
            this.Database.AddInParameter(dbCommandWrapper, "NAME", DbType.String, entity.NAME);
            this.Database.AddInParameter(dbCommandWrapper, "CODE", DbType.String, entity.CODE);
            this.Database.AddInParameter(dbCommandWrapper, "ATTR_VALS", DbType.String, entity.ATTR_VALS);
            this.Database.AddInParameter(dbCommandWrapper, "USING_STATE", DbType.Int32, entity.USING_STATE);
            // Both effective dates go through SQLValue.FromDateTime instead of being bound
            // directly, so that helper decides the value stored for each entity date.
            this.Database.AddInParameter(dbCommandWrapper, "EFFECTIVE_BEGIN_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.EFFECTIVE_BEGIN_TIME));
            this.Database.AddInParameter(dbCommandWrapper, "EFFECTIVE_END_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.EFFECTIVE_END_TIME));
            // VERSION_SEQ is stored as given. This insert adds no row to CBT_TR_TESTING_VERSIONS;
            // that is done by InsertTRTestingVersion.
            this.Database.AddInParameter(dbCommandWrapper, "VERSION_SEQ", DbType.Int32, entity.VERSION_SEQ);

            return this.Database.ExecuteNonQuery(dbCommandWrapper);
        }

        /// <summary>
        /// 修改试题使用状态
        /// </summary>
        /// <param name="testingSID">试题SID标识</param>
        /// <param name="usingState">使用状态值</param>
        /// <returns>修改的记录数</returns>
        public int UpdateTRTestingUsingStateBySID(string testingSID, int usingState)
        {
            // Changes only USING_STATE. It returns 0 when no testing has the SID.
            var strQuery = @"update CBT_TR_TESTINGS set USING_STATE=@USING_STATE where SID=@SID";

            var dbCommandWrapper = this.GetSqlStringCommand(this.Database, strQuery);

            this.Database.AddInParameter(dbCommandWrapper, "SID", DbType.String, testingSID);
            this.Database.AddInParameter(dbCommandWrapper, "USING_STATE", DbType.Int32, usingState);

            return this.Database.ExecuteNonQuery(dbCommandWrapper);
        }

        /// <summary>
        /// 删除指定的考试
        /// </summary>
        /// <param name="testingSID">待删除的考试的SID</param>
        /// <returns>成功删除的记录数</returns>
        public int DeleteTRTestingBySID(string testingSID)
        {
            var strQuery = @"delete from CBT_TR_TESTINGS where SID=@SID";

            var dbCommandWrapper = this.GetSqlStringCommand(this.Database, strQuery);

            this.Database.AddInParameter(dbCommandWrapper, "SID", DbType.String, testingSID);

            return this.Database.ExecuteNonQuery(dbCommandWrapper);
        }

        /// <summary>
        /// 根据SID标识读取考试
        /// </summary>
        /// <param name="testingSID">试题SID标识</param>
        /// <returns>试题实体</returns>
        public CBT_TR_TESTING LoadTRTestingBySID(string testingSID)
        {
            var strQuery = @"select * from CBT_TR_TESTINGS where SID=@SID";

            var dbCommandWrapper = this.GetSqlStringCommand(this.Database, strQuery);

            this.Database.AddInParameter(dbCommandWrapper, "SID", DbType.String, testingSID);

            using (IDataReader dataReader = this.Database.ExecuteReader(dbCommandWrapper))
            {
                // The reader is passed before any Read call, so MakeFromDataReader decides how the
                // first row is read and what a SID with no row yields.
                return CBT_TR_TESTING.MakeFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// 根据SID标识批量读取测试
        /// </summary>
        /// <param name="testingSIDs">测试SID标识</param>
        /// <returns>测试实体</returns>
        public List<CBT_TR_TESTING> LoadTRTestingsBySIDs(IEnumerable<string> testingSIDs)
        {
            // The SIDs are written into the SQL text by FormatParamsToString, so the statement has
            // no bound parameters. There is no empty check here, so an empty testingSIDs goes to
            // the formatter as is.
            var strQuery = @"select * from CBT_TR_TESTINGS where SID in (" + SQLHelper.FormatParamsToString(testingSIDs) + @")";

            var dbCommandWrapper = this.GetSqlStringCommand(this.Database, strQuery);

            using (IDataReader dataReader = this.Database.ExecuteReader(dbCommandWrapper))
            {
                return CBT_TR_TESTING.MakeAllFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// 根据SID标识批量读取测试，且属于指定的考试
        /// </summary>
        /// <param name="examSID">考试SID标识</param>
        /// <param name="testingSIDs">测验SID标识</param>
        /// <returns>测验实体</returns>
        public List<CBT_TR_TESTING> LoadTRTestingsByExamAndSIDs(string examSID, IEnumerable<string> testingSIDs)
        {
            // EXAM narrows the SID list. SIDs that belong to another exam, or to none, are dropped
            // without notice, so the result can be shorter than the input.
            var strQuery = @"select * from CBT_TR_TESTINGS where EXAM=@EXAM and SID in (" + SQLHelper.FormatParamsToString(testingSIDs) + @")";

            var dbCommandWrapper = this.GetSqlStringCommand(this.Database, strQuery);

            this.Database.AddInParameter(dbCommandWrapper, "EXAM", DbType.String, examSID);

            using (IDataReader dataReader = this.Database.ExecuteReader(dbCommandWrapper))
            {
                return CBT_TR_TESTING.MakeAllFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// 根据使用状态读取考试
        /// </summary>
        /// <param name="usingState">使用状态</param>
        /// <returns>试题实体</returns>
        public List<CBT_TR_TESTING> LoadTRTestingsByUsingState(int usingState)
        {
            // Matches every testing in that state, across all exams.
            var strQuery = @"select * from CBT_TR_TESTINGS where USING_STATE=@USING_STATE";

            var dbCommandWrapper = this.GetSqlStringCommand(this.Database, strQuery);

            this.Database.AddInParameter(dbCommandWrapper, "USING_STATE", DbType.Int32, usingState);

            using (IDataReader dataReader = this.Database.ExecuteReader(dbCommandWrapper))
            {
                return CBT_TR_TESTING.MakeAllFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// 根据考试SID避免及使用状态读取考试
        /// </summary>
        /// <param name="examSID">考试SID标识</param>
        /// <param name="usingState">使用状态</param>
        /// <returns>考试实体集合</returns>
        public List<CBT_TR_TESTING> LoadTRTestingsByExamAndUsingState(string examSID, int usingState)
        {
            // Both EXAM and USING_STATE must match; the two are bound as separate named
            // parameters.
            var strQuery = @"select * from CBT_TR_TESTINGS where EXAM=@EXAM and USING_STATE=@USING_STATE";

            var dbCommandWrapper = this.GetSqlStringCommand(this.Database, strQuery);

            this.Database.AddInParameter(dbCommandWrapper, "EXAM", DbType.String, examSID);

            this.Database.AddInParameter(dbCommandWrapper, "USING_STATE", DbType.Int32, usingState);

            using (IDataReader dataReader = this.Database.ExecuteReader(dbCommandWrapper))
            {
                return CBT_TR_TESTING.MakeAllFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// 根据SID标识读取考试使用状态
        /// </summary>
        /// <param name="testingSID">试题SID标识</param>
        /// <returns>读取的使用状态</returns>
        public int LoadTRTestingUsingStateBySID(string testingSID)
        {
            var strQuery = @"select USING_STATE from CBT_TR_TESTINGS where SID=@SID";

            var dbCommandWrapper = this.GetSqlStringCommand(this.Database, strQuery);

            this.Database.AddInParameter(dbCommandWrapper, "SID", DbType.String, testingSID);

            // ExecuteScalar returns the first column of the first row, or null when no testing has
            // the SID. SQLValue.GetInt then decides the int returned for that null and for a
            // stored DBNull.
            object result = this.Database.ExecuteScalar(dbCommandWrapper);

            return SQLValue.GetInt(result);
        }

        /// <summary>
        /// 根据SID标识读取指定的考试数量
        /// </summary>
        /// <param name="testingSID">试题SID标识</param>
        /// <returns>读取的考试数量</returns>
        public int LoadTRTestingCountBySID(string testingSID)
        {
            // count(*) always yields one row, so a missing SID gives 0 rather than null. This
            // makes the method usable as an existence check before InsertTRTesting.
            var strQuery = @"select count(*) from CBT_TR_TESTINGS where SID=@SID";

            var dbCommandWrapper = this.GetSqlStringCommand(this.Database, strQuery);

            this.Database.AddInParameter(dbCommandWrapper, "SID", DbType.String, testingSID);

            object result = this.Database.ExecuteScalar(dbCommandWrapper);

            return SQLValue.GetInt(result);
        }

        #endregion

        #region 实现ICBTTRTestingDAO的考试版本操作接口
        /// <summary>
        /// 导入归档数据
        /// </summary>
        /// <param name="dataReader">数据源读取器</param>
        /// <returns>导入的记录数</returns>
        public int ImportTestingVersionRecords(IDataReader dataReader)
        {
            // Version rows have only this per-row import; there is no batched variant for
            // CBT_TR_TESTING_VERSIONS.
            return this.ImportRecordsForEach(dataReader, "CBT_TR_TESTING_VERSIONS", TABLE_CBT_TR_TESTING_VERSIONS.GetFields());
        }

        /// <summary>
        /// 导出试卷记录
        /// </summary>
        /// <param name="testing">指定的所属考试</param>
        /// <returns>数据读取器</returns>
        public IDataReader ExportTestingVersionRecordsByTesting(string testing)
        {
            // Here the argument matches the TESTING column, so every version of that testing is
            // exported. The reader is left open for the caller to dispose.
            var strQuery = @"select * from CBT_TR_TESTING_VERSIONS where TESTING=@TESTING";

            var dbCommandWrapper = this.GetSqlStringCommand(Database, strQuery);

            Database.AddInParameter(dbCommandWrapper, "TESTING", DbType.String, testing);

            return Database.ExecuteReader(dbCommandWrapper);
        }

        /// <summary>
        /// 删除指定的试卷记录
        /// </summary>
        /// <param name="testing">指定的所属考试</param>
        /// <returns>删除的记录数</returns>
        public int DeleteTestingVersionRecordsByTesting(string testing)
        {
            // Runs the same delete as DeleteTRTestingVersionByTesting and returns the number of
            // version rows removed.
            var strQuery = @"delete from CBT_TR_TESTING_VERSIONS where TESTING=@TESTING";

            var dbCommandWrapper = this.GetSqlStringCommand(Database, strQuery);

            Database.AddInParameter(dbCommandWrapper, "TESTING", DbType.String, testing);

            return Database.ExecuteNonQuery(dbCommandWrapper);
        }

        /// <summary>
        /// 插入一个试卷
        /// </summary>
        /// <param name="entity">待插入的试卷实体</param>
        /// <returns>成功插入的记录数</returns>
        public int InsertTRTestingVersion(CBT_TR_TESTING_VERSION entity)
        {
            // CREATE_TIME comes from getdate() here too, and LoadTRTestingVersionsByTesting sorts
            // on it. Version order therefore follows the server clock at insert, not SEQ, and rows
            // with equal getdate() values have no defined relative order.
            var strQuery = @"insert into CBT_TR_TESTING_VERSIONS(SID,CREATE_TIME,TESTING,SEQ,CONTENT)
                    values(@SID,getdate(),@TESTING,@SEQ,@CONTENT)";

            var dbCommandWrapper = this.GetSqlStringCommand(this.Database, strQuery);

            this.Database.AddInParameter(dbCommandWrapper, "SID", DbType.String, entity.SID);
            this.Database.AddInParameter(dbCommandWrapper, "TESTING", DbType.String, entity.TESTING);
            // SEQ is stored as passed; nothing here derives it from the existing versions.
            this.Database.AddInParameter(dbCommandWrapper, "SEQ", DbType.Int32, entity.SEQ);
            this.Database.AddInParameter(dbCommandWrapper, "CONTENT", DbType.String, entity.CONTENT);

            return this.Database.ExecuteNonQuery(dbCommandWrapper);
        }

        /// <summary>
        /// 根据考试SID标识删除考试版本
        /// </summary>
        /// <param name="testing">考试SID标识</param>
        /// <returns>成功删除的记录数</returns>
        public int DeleteTRTestingVersionByTesting(string testing)
        {
            var strQuery = @"delete from CBT_TR_TESTING_VERSIONS where TESTING=@TESTING";

            var dbCommandWrapper = this.GetSqlStringCommand(this.Database, strQuery);

            this.Database.AddInParameter(dbCommandWrapper, "TESTING", DbType.String, testing);

            return this.Database.ExecuteNonQuery(dbCommandWrapper);
        }

        /// <summary>
        /// 根据考试SID标识读取考试版本列表
        /// 按照创建时间顺序排序
        /// </summary>
        /// <param name="testing">考试SID标识</param>
        /// <returns>考试版本实体列表</returns>
        public List<CBT_TR_TESTING_VERSION> LoadTRTestingVersionsByTesting(string testing)
        {
            // Sorted ascending on CREATE_TIME, so the oldest version comes first and SEQ plays no
            // part in the order.
            var strQuery = @"select * from CBT_TR_TESTING_VERSIONS where TESTING=@TESTING order by CREATE_TIME";

            var dbCommandWrapper = this.GetSqlStringCommand(this.Database, strQuery);

            this.Database.AddInParameter(dbCommandWrapper, "TESTING", DbType.String, testing);

            using (IDataReader dataReader = this.Database.ExecuteReader(dbCommandWrapper))
            {
                // The whole list is built before the using block disposes the reader.
                return CBT_TR_TESTING_VERSION.MakeAllFromDataReader(dataReader);
            }
        }
        #endregion
    }
}
