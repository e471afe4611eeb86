/*
 * Reads and writes two SQLite tables for tests. CBT_TR_TTS holds one row per test, keyed by SID.
 * CBT_TR_TT_VERSS holds version rows that are matched to a test through their TESTING column. Each
 * method builds a parameterized SQL string and passes it to an inherited Execute* helper, together
 * with a callback that binds every value through Database.AddInParameter, so only generated
 * placeholder names ever enter the SQL text. Readers are either turned into entities inside a
 * using block or, for the Export methods, returned open for the caller to read and dispose.
 * Removing a test and its versions takes two calls, because each delete statement here names a
 * single table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.Struct;
using System.Data.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// SQLite题库测试模块增删改查类库
    /// </summary>
    public class EntLibSQLiteCBTTRTestingDAO : EntLibSQLiteDAO, ICBTTRTestingDAO, ICBTRecordImport
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="connectionString">连接字符串</param>
        public EntLibSQLiteCBTTRTestingDAO(String connectionString)
            : base(connectionString)
        {
        }

        /// <summary>
        /// 导入指定数据读取器包含的题库测试记录，是逐行导入
        /// </summary>
        /// <param name="dataReader">数据读取器</param>
        /// <returns>成功导入的记录数</returns>
        public int ImportTestingRecords(IDataReader dataReader)
        {
            // Rows go to the inherited importer along with the target table name and the column
            // list from TABLE_CBT_TR_TESTINGS, which tells that helper which reader columns to
            // copy. ImportTestingRecordsForBatch below passes the same two arguments and differs
            // only in which helper it calls.
            return ImportRecordsForEach(dataReader,
                "CBT_TR_TTS",
                TABLE_CBT_TR_TESTINGS.GetFields());
        }

        /// <summary>
        /// 导入指定数据读取器包含的题库测试记录，是按批导入
        /// </summary>
        /// <param name="dataReader">数据读取器</param>
        /// <returns>成功导入的记录数</returns>
        public int ImportTestingRecordsForBatch(IDataReader dataReader)
        {
            return ImportRecordsForBatch(dataReader,
                "CBT_TR_TTS",
                TABLE_CBT_TR_TESTINGS.GetFields());
        }

        /// <summary>
        /// 根据题库测试查询出对应的记录数据读取器
        /// </summary>
        /// <param name="testing">题库测试</param>
        /// <returns>数据读取器</returns>
        public IDataReader ExportTestingRecordsByTesting(String testing)
        {
            // The reader is returned unread and open, so the caller owns it and must dispose it.
            // The Load methods below, by contrast, close their reader before returning.
            String sql = "select * from CBT_TR_TTS where SID=@SID";
            return ExecuteReaderBySql(sql,
                delegate(DbCommand command)
                {
                    Database.AddInParameter(command, "SID",
                        DbType.String, testing);
                });
        }

        /// <summary>
        /// 根据题库测试删除对应的记录
        /// </summary>
        /// <param name="testing">题库测试</param>
        /// <returns>删除记录数</returns>
        public int DeleteTestingRecordsByTesting(String testing)
        {
            // This runs the same statement as DeleteTRTestingBySID. It names only CBT_TR_TTS, so
            // version rows are removed by the separate TESTING-keyed deletes further down.
            String sql = "delete from CBT_TR_TTS where SID=@SID";
            return ExecuteNonQueryBySql(sql,
                delegate(DbCommand command)
                {
                    Database.AddInParameter(command, "SID",
                        DbType.String, testing);
                },
                null);
        }

        /// <summary>
        /// 插入一个题库测试
        /// </summary>
        /// <param name="entity">插入的数据</param>
        /// <returns>影响的记录数</returns>
        public int InsertTRTesting(CBT_TR_TESTING entity)
        {
            // CREATE_TIME is not taken from the entity. SQLite's datetime('now', 'localtime')
            // stamps it at insert time as text in YYYY-MM-DD HH:MM:SS form, in the database host's
            // local time zone, so any CREATE_TIME set on the entity is ignored.
            String sql = "insert into CBT_TR_TTS" +
                "(SID,EXAM,CREATE_TIME,NAME,CODE,ATTR_VALS,USING_STATE," +
                "EFFECTIVE_BEGIN_TIME,EFFECTIVE_END_TIME,VERSION_SEQ) " +
                "values(@SID,@EXAM,datetime('now', 'localtime'),@NAME,@CODE,@ATTR_VALS,@USING_STATE," +
                "@EFFECTIVE_BEGIN_TIME,@EFFECTIVE_END_TIME,@VERSION_SEQ)";

            // The callback binds one parameter for each of the nine @ placeholders, and each name
            // must match its placeholder in the SQL text.
            return ExecuteNonQueryBySql(sql,
                (command) =>
                {
                    Database.AddInParameter(command, "SID",
                        DbType.String, entity.SID);
                    Database.AddInParameter(command, "EXAM",
                        DbType.String, entity.EXAM);
                    Database.AddInParameter(command, "NAME",
                        DbType.String, entity.NAME);
                    Database.AddInParameter(command, "CODE",
                        DbType.String, entity.CODE);
                    Database.AddInParameter(command, "ATTR_VALS",
                        DbType.String, entity.ATTR_VALS);
                    Database.AddInParameter(command, "USING_STATE",
                        DbType.Int32, entity.USING_STATE);
                    // Both validity bounds pass through SQLValue.FromDateTime before binding, so
                    // the stored value is whatever that helper produces from the entity's
                    // DateTime.
                    Database.AddInParameter(command, "EFFECTIVE_BEGIN_TIME",
                        DbType.DateTime, SQLValue.FromDateTime(entity.EFFECTIVE_BEGIN_TIME));
                    Database.AddInParameter(command, "EFFECTIVE_END_TIME",
                        DbType.DateTime, SQLValue.FromDateTime(entity.EFFECTIVE_END_TIME));
                    Database.AddInParameter(command, "VERSION_SEQ",
                        DbType.Int32, entity.VERSION_SEQ);
                },
                null);
        }

        /// <summary>
        /// 根据题库测试内码，修改题库测试启用状态
        /// </summary>
        /// <param name="testingSID">题库测试内码</param>
        /// <param name="usingState">启用状态</param>
        /// <returns>影响的记录数</returns>
        public int UpdateTRTestingUsingStateBySID(String testingSID, Int32 usingState)
        {
            // Only USING_STATE changes. The affected-row count is 0 when no row has this SID,
            // which lets callers tell a missing test from an applied update.
            String sql = "update CBT_TR_TTS set USING_STATE=@USING_STATE where SID=@SID";
            return ExecuteNonQueryBySql(sql,
                (command) =>
                {
                    Database.AddInParameter(command, "SID",
                        DbType.String, testingSID);
                    Database.AddInParameter(command, "USING_STATE",
                        DbType.Int32, usingState);
                },
                null);
        }

        /// <summary>
        /// 根据题库测试内码，删除题库测试
        /// </summary>
        /// <param name="testingSID">题库测试内码</param>
        /// <returns>影响的记录数</returns>
        public int DeleteTRTestingBySID(String testingSID)
        {
            String sql = "delete from CBT_TR_TTS where SID=@SID";
            return ExecuteNonQueryBySql(sql,
                (command) =>
                {
                    Database.AddInParameter(command, "SID",
                        DbType.String, testingSID);
                },
                null);
        }

        /// <summary>
        /// 根据题库测试内码，装载对应的记录数据
        /// </summary>
        /// <param name="testingSID">题库测试内码</param>
        /// <returns>题库测试</returns>
        public CBT_TR_TESTING LoadTRTestingBySID(String testingSID)
        {
            // The using block closes the reader once CBT_TR_TESTING.MakeFromDataReader has built
            // the entity, and the return inside it still triggers disposal.
            String sql = "select * from CBT_TR_TTS where SID=@SID";
            using (IDataReader dataReader = ExecuteReaderBySql(sql,
                (command) =>
                {
                    Database.AddInParameter(command, "SID",
                        DbType.String, testingSID);
                }))
            {
                return CBT_TR_TESTING.MakeFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// 根据题库测试内码，装载对应的记录数据
        /// </summary>
        /// <param name="testingSIDs">题库测试内码</param>
        /// <returns>题库测试</returns>
        public List<CBT_TR_TESTING> LoadTRTestingsBySIDs(IEnumerable<String> testingSIDs)
        {
            // The sequence is copied to a list once, so the placeholder text and the bound
            // parameters come from the same items in the same order. A null argument becomes an
            // empty list.
            List<String> sidList = testingSIDs == null ? new List<String>() : testingSIDs.ToList();
            // There is one numbered placeholder per SID. For three SIDs the clause reads in
            // (@SID0,@SID1,@SID2). With no SIDs it becomes in (), which SQLite accepts and which
            // matches no row.
            String sql = "select * from CBT_TR_TTS where SID in (" +
                String.Join(",", sidList.Select((sid, index) => "@SID" + index)) + ")";
            using (IDataReader dataReader = ExecuteReaderBySql(sql,
                (command) =>
                {
                    for (int index = 0; index < sidList.Count; index++)
                    {
                        // Parameter SID plus index pairs with the placeholder @SID plus the same
                        // index built above, so sidList[1] binds to @SID1.
                        Database.AddInParameter(command, "SID" + index,
                            DbType.String, sidList[index]);
                    }
                }))
            {
                return CBT_TR_TESTING.MakeAllFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// 根据考试和题库测试内码，装载对应的记录数据
        /// </summary>
        /// <param name="examSID">考试内码</param>
        /// <param name="testingSIDs">题库测试内码</param>
        /// <returns>题库测试</returns>
        public List<CBT_TR_TESTING> LoadTRTestingsByExamAndSIDs(String examSID, IEnumerable<String> testingSIDs)
        {
            // This uses the same placeholder scheme as LoadTRTestingsBySIDs, with the EXAM filter
            // added. A listed SID whose row has a different EXAM value is left out of the result.
            List<String> sidList = testingSIDs == null ? new List<String>() : testingSIDs.ToList();
            String sql = "select * from CBT_TR_TTS where EXAM=@EXAM and SID in (" +
                String.Join(",", sidList.Select((sid, index) => "@SID" + index)) + ")";
            using (IDataReader dataReader = ExecuteReaderBySql(sql,
                (command) =>
                {
                    Database.AddInParameter(command, "EXAM",
                        DbType.String, examSID);
                    for (int index = 0; index < sidList.Count; index++)
                    {
                        Database.AddInParameter(command, "SID" + index,
                            DbType.String, sidList[index]);
                    }
                }))
            {
                return CBT_TR_TESTING.MakeAllFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// 根据启用状态，装载对应的记录数据
        /// </summary>
        /// <param name="usingState">启用状态</param>
        /// <returns>题库测试</returns>
        public List<CBT_TR_TESTING> LoadTRTestingsByUsingState(Int32 usingState)
        {
            // All tests with this state are returned, whatever their exam.
            String sql = "select * from CBT_TR_TTS where USING_STATE=@USING_STATE";
            using (IDataReader dataReader = ExecuteReaderBySql(sql,
                (command) =>
                {
                    Database.AddInParameter(command, "USING_STATE",
                        DbType.Int32, usingState);
                }))
            {
                return CBT_TR_TESTING.MakeAllFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// 根据考试和启用状态，装载对应的记录数据
        /// </summary>
        /// <param name="examSID">考试内码</param>
        /// <param name="usingState">启用状态</param>
        /// <returns>题库测试</returns>
        public List<CBT_TR_TESTING> LoadTRTestingsByExamAndUsingState(String examSID, Int32 usingState)
        {
            String sql = "select * from CBT_TR_TTS where EXAM=@EXAM and USING_STATE=@USING_STATE";
            using (IDataReader dataReader = ExecuteReaderBySql(sql,
                (command) =>
                {
                    Database.AddInParameter(command, "EXAM",
                        DbType.String, examSID);
                    Database.AddInParameter(command, "USING_STATE",
                        DbType.Int32, usingState);
                }))
            {
                return CBT_TR_TESTING.MakeAllFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// 根据题库测试内码，装载对应的记录启用状态
        /// </summary>
        /// <param name="testingSID">题库测试内码</param>
        /// <returns>启用状态</returns>
        public Int32 LoadTRTestingUsingStateBySID(String testingSID)
        {
            // ExecuteScalarBySql yields the USING_STATE of the first row with this SID, and
            // SQLValue.GetInt converts that object to Int32. When the SID is absent there is no
            // row to read, and the result is whatever GetInt returns for the scalar it then
            // receives.
            String sql = "select USING_STATE from CBT_TR_TTS where SID=@SID";
            object value = ExecuteScalarBySql(sql,
                (command) =>
                {
                    Database.AddInParameter(command, "SID",
                        DbType.String, testingSID);
                });
            return SQLValue.GetInt(value);
        }

        /// <summary>
        /// 根据题库测试内码，装载对应的记录个数
        /// </summary>
        /// <param name="testingSID">题库测试内码</param>
        /// <returns>题库测试记录个数</returns>
        public Int32 LoadTRTestingCountBySID(String testingSID)
        {
            // count(*) always yields one row, so the scalar is a number even when nothing matches.
            // A result of 0 means no test has this SID, and a value above 1 means the SID occurs
            // more than once.
            String sql = "select count(*) from CBT_TR_TTS where SID=@SID";
            object value = ExecuteScalarBySql(sql,
                (command) =>
                {
                    Database.AddInParameter(command, "SID",
                        DbType.String, testingSID);
                });
            return SQLValue.GetInt(value);
        }

        /// <summary>
        /// 导入指定数据读取器包含的题库测试版本记录，是逐行导入
        /// </summary>
        /// <param name="dataReader">数据读取器</param>
        /// <returns>成功导入的记录数</returns>
        public int ImportTestingVersionRecords(IDataReader dataReader)
        {
            // Version rows have only this per-row import. The field list comes from
            // TABLE_CBT_TR_TESTING_VERSIONS and the target table is CBT_TR_TT_VERSS.
            return ImportRecordsForEach(dataReader,
                "CBT_TR_TT_VERSS",
                TABLE_CBT_TR_TESTING_VERSIONS.GetFields());
        }

        /// <summary>
        /// 根据题库测试查询出对应的记录数据读取器
        /// </summary>
        /// <param name="testing">题库测试</param>
        /// <returns>数据读取器</returns>
        public IDataReader ExportTestingVersionRecordsByTesting(String testing)
        {
            // Versions are matched on their TESTING column, not on their own SID. The reader is
            // returned open for the caller to read and dispose.
            String sql = "select * from CBT_TR_TT_VERSS where TESTING=@TESTING";
            return ExecuteReaderBySql(sql,
                delegate(DbCommand command)
                {
                    Database.AddInParameter(command, "TESTING",
                        DbType.String, testing);
                });
        }

        /// <summary>
        /// 根据题库测试删除对应的记录
        /// </summary>
        /// <param name="testing">题库测试</param>
        /// <returns>删除记录数</returns>
        public int DeleteTestingVersionRecordsByTesting(String testing)
        {
            // This runs the same statement as DeleteTRTestingVersionByTesting below and removes
            // every version row whose TESTING equals the argument.
            String sql = "delete from CBT_TR_TT_VERSS where TESTING=@TESTING";
            return ExecuteNonQueryBySql(sql,
                delegate(DbCommand command)
                {
                    Database.AddInParameter(command, "TESTING",
                        DbType.String, testing);
                },
                null);
        }

        /// <summary>
        /// 插入一个题库测试版本
        /// </summary>
        /// <param name="entity">插入的数据</param>
        /// <returns>影响的记录数</returns>
        public int InsertTRTestingVersion(CBT_TR_TESTING_VERSION entity)
        {
            // As in InsertTRTesting, SQLite stamps CREATE_TIME rather than the entity.
            // LoadTRTestingVersionsByTesting sorts on this column, so insert time decides the
            // order in which versions are listed.
            String sql = "insert into CBT_TR_TT_VERSS" +
            "(SID,CREATE_TIME,TESTING,SEQ,CONTENT) " +
            "values(@SID,datetime('now', 'localtime'),@TESTING,@SEQ,@CONTENT)";

            return ExecuteNonQueryBySql(sql,
                (command) =>
                {
                    Database.AddInParameter(command, "SID",
                        DbType.String, entity.SID);
                    Database.AddInParameter(command, "TESTING",
                        DbType.String, entity.TESTING);
                    Database.AddInParameter(command, "SEQ",
                        DbType.Int32, entity.SEQ);
                    Database.AddInParameter(command, "CONTENT",
                        DbType.String, entity.CONTENT);
                },
                null);
        }

        /// <summary>
        /// 根据题库测试，删除一个题库测试版本
        /// </summary>
        /// <param name="testing">题库测试</param>
        /// <returns>影响的记录数</returns>
        public int DeleteTRTestingVersionByTesting(String testing)
        {
            // The TESTING filter removes all version rows of that test, not a single one, so the
            // effect equals DeleteTestingVersionRecordsByTesting.
            String sql = "delete from CBT_TR_TT_VERSS where TESTING=@TESTING";
            return ExecuteNonQueryBySql(sql,
                (command) =>
                {
                    Database.AddInParameter(command, "TESTING",
                        DbType.String, testing);
                },
                null);
        }

        /// <summary>
        /// 根据题库测试，装载对应的记录数据
        /// </summary>
        /// <param name="testing">题库测试</param>
        /// <returns>题库测试版本</returns>
        public List<CBT_TR_TESTING_VERSION> LoadTRTestingVersionsByTesting(String testing)
        {
            // CREATE_TIME has one-second resolution, so versions inserted within the same second
            // tie, and this query does not fix their relative order. SEQ is not part of the sort.
            String sql = "select * from CBT_TR_TT_VERSS where TESTING=@TESTING order by CREATE_TIME";
            using (IDataReader dataReader = ExecuteReaderBySql(sql,
                (command) =>
                {
                    Database.AddInParameter(command, "TESTING",
                        DbType.String, testing);
                }))
            {
                // The using block disposes the reader after MakeAllFromDataReader has built the
                // list.
                return CBT_TR_TESTING_VERSION.MakeAllFromDataReader(dataReader);
            }
        }
    }
}
