/*
 * Reads and writes rows of the SQLite table CBT_TR_ASSES, where each record is keyed by the pair
 * TESTING plus ASSESSMENT_SID. Every method builds constant SQL text and passes it to a base-class
 * helper (ExecuteReaderBySql, ExecuteNonQueryBySql or ExecuteScalarBySql) together with a lambda
 * that adds named input parameters to the command. Readers that are turned into entities inside a
 * method are wrapped in using, so they are disposed before the method returns. The two Export
 * methods hand their reader back open, so the caller owns it and must dispose it. The set-based
 * loaders expand an IN list into one numbered parameter per value, so no value is ever written
 * into the SQL text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Linq;
using System.Transactions;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite {
    /// <summary>
    /// 测试的答题卡管理
    /// </summary>
    public class EntLibSQLiteCBTTRAssessmentDAO : EntLibSQLiteDAO, ICBTTRAssessmentDAO , ICBTRecordImport {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="connectionString">连接字符串</param>
        public EntLibSQLiteCBTTRAssessmentDAO(string connectionString)
            : base(connectionString) {
        }

        #region ICBTRecordImport 成员
        /// <summary>
        /// 导入记录
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        public int ImportAssessmentRecords(IDataReader dataReader) {
            // Both import methods pass the same table name and the same field list from
            // TABLE_CBT_TR_ASSESSMENTS to their base helpers, so a column added to the table has
            // to be reflected in that field list for both import paths.
            return ImportRecordsForEach(dataReader, "CBT_TR_ASSES", TABLE_CBT_TR_ASSESSMENTS.GetFields());
        }
        /// <summary>
        /// 导入记录 By Batch
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        public int ImportAssessmentRecordsForBatch(IDataReader dataReader) {
            // The arguments match those of ImportAssessmentRecords; only the base helper that is
            // called differs.
            return ImportRecordsForBatch(dataReader, "CBT_TR_ASSES", TABLE_CBT_TR_ASSESSMENTS.GetFields());
        }
        /// <summary>
        /// 导出记录
        /// </summary>
        /// <param name="testing"></param>
        /// <returns></returns>
        public IDataReader ExportAssessmentRecordsByTesting(string testing) {
            // The reader is returned without a using block, so it stays open and the caller is
            // responsible for disposing it.
            const string sql = "select * from CBT_TR_ASSES where TESTING=@TESTING";
            return ExecuteReaderBySql(sql, command => Database.AddInParameter(command, "TESTING", DbType.String, testing));
        }
        /// <summary>
        /// 导出记录
        /// </summary>
        /// <param name="testing"></param>
        /// <param name="assessmentSID"></param>
        /// <returns></returns>
        public IDataReader ExportAssessmentRecordsBySID(string testing, string assessmentSID) {
            // The parameters are bound by name, so the order in which the lambda adds
            // ASSESSMENT_SID and TESTING does not have to follow their order in the WHERE clause.
            const string sql = "select * from CBT_TR_ASSES where ASSESSMENT_SID=@ASSESSMENT_SID and TESTING=@TESTING";
            return ExecuteReaderBySql(
                sql,
                command => {
                    Database.AddInParameter(command, "ASSESSMENT_SID", DbType.String, assessmentSID);
                    Database.AddInParameter(command, "TESTING", DbType.String, testing);
                }
                );
        }
        /// <summary>
        /// 删测试的答题卡记录
        /// </summary>
        /// <param name="testing">测试产品编码</param>        
        /// <returns></returns>
        public int DeleteAssessmentRecordsByTesting(string testing) {
            // Removes every row for the given testing in a single statement and returns the number
            // of rows deleted, which is 0 when none match.
            const string sql = "delete from CBT_TR_ASSES where TESTING=@TESTING";
            return ExecuteNonQueryBySql(
                                        sql,
                                        command => Database.AddInParameter(command, "TESTING", DbType.String, testing)
                );
        }
        #endregion

        #region ICBTTRAssessmentDAO 成员
        /// <summary>
        /// 插入测试的答题卡
        /// USING_STATE 是给定的
        /// CREATE_TIME 是系统当前时间
        /// </summary>
        /// <param name="entity">答题卡对象</param>
        /// <returns>插入的记录数</returns>
        public int InsertTRAssessment(CBT_TR_ASSESSMENT entity) {
            // CREATE_TIME is filled in by SQLite's datetime('now', 'localtime') rather than by a
            // parameter, so any CREATE_TIME set on the entity is ignored and the stored value is
            // the database host's local time. SETTING_TIP_TIMING_REMAIN is not in the column list,
            // so a new row gets whatever the table defines for that column.
            const string sql = "insert into CBT_TR_ASSES(ASSESSMENT_SID,TESTING,CREATE_TIME,NAME,CODE,ATTR_VALS,USING_STATE,EFFECTIVE_BEGIN_TIME,EFFECTIVE_END_TIME,TIMING_MAX_DURATION) values(@ASSESSMENT_SID,@TESTING,datetime('now', 'localtime'),@NAME,@CODE,@ATTR_VALS,@USING_STATE,@EFFECTIVE_BEGIN_TIME,@EFFECTIVE_END_TIME,@TIMING_MAX_DURATION)";
            return ExecuteNonQueryBySql(
                sql,
                command => {
                    Database.AddInParameter(command, "ASSESSMENT_SID", DbType.String, entity.ASSESSMENT_SID);
                    Database.AddInParameter(command, "TESTING", DbType.String, entity.TESTING);
                    Database.AddInParameter(command, "NAME", DbType.String, entity.NAME);
                    Database.AddInParameter(command, "CODE", DbType.String, entity.CODE);
                    Database.AddInParameter(command, "ATTR_VALS", DbType.String, entity.ATTR_VALS);
                    Database.AddInParameter(command, "USING_STATE", DbType.Int32, entity.USING_STATE);
                    // Both effective-time bounds are passed through SQLValue.FromDateTime rather
                    // than handed over raw, so how an unset time is stored depends on that helper.
                    Database.AddInParameter(command, "EFFECTIVE_BEGIN_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.EFFECTIVE_BEGIN_TIME));
                    Database.AddInParameter(command, "EFFECTIVE_END_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.EFFECTIVE_END_TIME));
                    //存入“最大耗时；单位（分钟）”
                    Database.AddInParameter(command, "TIMING_MAX_DURATION", DbType.Single, SQLValue.FromSingle(entity.TIMING_MAX_DURATION));
                });
        }
        /// <summary>
        /// 根据“测试产品编码”和“答题卡SID”修改测试的答题卡的<使用状态>
        /// </summary>
        /// <param name="testing">测试产品编码，不能为null或empty或全空格</param>
        /// <param name="assessmentSID">答题卡SID，不能为null或empty或全空格</param>
        /// <param name="usingState">使用状态。值：AssessmentUsingState.USING, AssessmentUsingState.NOUSING, AssessmentUsingState.DELETED</param>
        /// <returns>受影响的记录数</returns>
        public int UpdateTRAssessmentUsingStateBySID(string testing, string assessmentSID, int usingState) {
            // The WHERE clause matches on the full composite key. A pair that does not exist
            // updates nothing and returns 0 rather than throwing, so callers detect a miss by
            // checking the count.
            const string sql = "update CBT_TR_ASSES set USING_STATE=@USING_STATE where ASSESSMENT_SID=@ASSESSMENT_SID and TESTING=@TESTING";
            return ExecuteNonQueryBySql(
                sql,
                command => {
                    Database.AddInParameter(command, "ASSESSMENT_SID", DbType.String, assessmentSID);
                    Database.AddInParameter(command, "TESTING", DbType.String, testing);
                    Database.AddInParameter(command, "USING_STATE", DbType.Int32, usingState);
                });
        }
        /// <summary>
        /// 根据“测试产品编码”和“答题卡SID”删除测试的答题卡
        /// </summary>
        /// <param name="testing">测试产品编码，不能为null或empty或全空格</param>
        /// <param name="assessmentSID">答题卡SID，不能为null或empty或全空格</param>
        /// <returns>受影响的记录数</returns>
        public int DeleteTRAssessmentBySID(string testing, string assessmentSID) {
            // Deletes at most the rows for this one testing/SID pair, and returns 0 when the pair
            // is absent.
            const string sql = "delete from CBT_TR_ASSES where ASSESSMENT_SID=@ASSESSMENT_SID and TESTING=@TESTING";
            return ExecuteNonQueryBySql(
                sql,
                command => {
                    Database.AddInParameter(command, "ASSESSMENT_SID", DbType.String, assessmentSID);
                    Database.AddInParameter(command, "TESTING", DbType.String, testing);
                });
        }
        /// <summary>
        /// 根据“测试产品编码”和“答题卡SID”加载测试的答题卡
        /// </summary>
        /// <param name="testing">测试产品编码，不能为null或empty或全空格</param>
        /// <param name="assessmentSID">答题卡SID，不能为null或empty或全空格</param>
        /// <returns>答题卡对象</returns>
        public CBT_TR_ASSESSMENT LoadTRAssessmentBySID(string testing, string assessmentSID) {
            const string sql = "select * from CBT_TR_ASSES where ASSESSMENT_SID=@ASSESSMENT_SID and TESTING=@TESTING";
            using (var dr = ExecuteReaderBySql(
                sql,
                command => {
                    Database.AddInParameter(command, "ASSESSMENT_SID", DbType.String, assessmentSID);
                    Database.AddInParameter(command, "TESTING", DbType.String, testing);
                })) {
                // The whole reader is handed to MakeFromDataReader, and the using block then
                // disposes it once the entity has been built.
                return CBT_TR_ASSESSMENT.MakeFromDataReader(dr);
            }
        }
        /// <summary>
        /// 根据“测试产品编码”和“答题卡SID们”加载测试的答题卡
        /// </summary>
        /// <param name="testing">测试产品编码，不能为null或empty或全空格</param>
        /// <param name="assessmentSIDs">答题卡SID集合，不能为null或empty</param>
        /// <returns>记录集合对象，类型为Dictionary，键为【answerCardSID】</returns>
        public Dictionary<string, CBT_TR_ASSESSMENT> LoadTRAssessmentsBySIDs(string testing, IEnumerable<string> assessmentSIDs) {
            var dict = new Dictionary<string, CBT_TR_ASSESSMENT>();
            // An empty set returns an empty dictionary before any SQL is built, so the query never
            // runs with an empty IN list. Count() here and ToList() below each enumerate
            // assessmentSIDs, which means a deferred sequence is evaluated twice.
            if(assessmentSIDs.Count() == 0) {
                return dict;
            }
            const string sql = "select * from CBT_TR_ASSES where TESTING=@TESTING and ASSESSMENT_SID in ({0})";
            List<string> sidList = assessmentSIDs.ToList();
            // Builds one placeholder per SID from its position in the list. For example,
            // ["a","b","c"] gives "@SID0,@SID1,@SID2", and the query becomes "... ASSESSMENT_SID
            // in (@SID0,@SID1,@SID2)".
            string assessmentSIDsParamsText = String.Join(",", sidList.Select((sid, index) => "@SID" + index));
            using (var dr = ExecuteReaderBySql(
                String.Format(sql, assessmentSIDsParamsText),
                command => {
                    Database.AddInParameter(command, "TESTING", DbType.String, testing);
                    for(int index = 0; index < sidList.Count; index++) {
                        // Parameter names are built from the same index as the placeholders, so
                        // SID1 binds to sidList[1] ("b" in the example above). The placeholder
                        // count and the parameter count must stay in step.
                        Database.AddInParameter(command, "SID" + index, DbType.String, sidList[index]);
                    }
                })) {
                while(dr.Read()) {
                    CBT_TR_ASSESSMENT assessment = CBT_TR_ASSESSMENT.ReadFromDataReader(dr);
                    // Dictionary.Add throws ArgumentException if two returned rows share an
                    // ASSESSMENT_SID. A SID repeated in the input does not trigger this, because
                    // the IN list matches each row only once.
                    dict.Add(assessment.ASSESSMENT_SID, assessment);
                }
                return dict;
            }
        }
        /// <summary>
        /// 根据“测试产品编码”加载测试的答题卡
        /// </summary>
        /// <param name="testing">测试产品编码，不能为null或empty或全空格</param>
        /// <returns>记录集合对象</returns>
        public List<CBT_TR_ASSESSMENT> LoadTRAssessmentsByTesting(string testing) {
            const string sql = "select * from CBT_TR_ASSES where TESTING=@TESTING";
            using (var dr = ExecuteReaderBySql(
                sql,
                command => {
                    Database.AddInParameter(command, "TESTING", DbType.String, testing);
                })) {
                return CBT_TR_ASSESSMENT.MakeAllFromDataReader(dr);
            }
        }
        /// <summary>
        /// 根据“使用状态”从多个<测试产品编码>中查询，返回的格式为<Testing,List<Assessment>>
        /// </summary>
        /// <param name="usingState">使用状态</param>
        /// <param name="testings">测试产品编码集合</param>
        /// <returns>查询出来的答题卡集合</returns>
        public Dictionary<string, List<CBT_TR_ASSESSMENT>> LoadTRAssessmentsByUsingStateGPByTestings(int usingState, IEnumerable<string> testings) {
            var dict = new Dictionary<string, List<CBT_TR_ASSESSMENT>>();
            // As with the SID loader, an empty set short-circuits to an empty dictionary, and
            // testings is enumerated twice, once by Count() and once by ToList().
            if(testings.Count() == 0) {
                return dict;
            }
            const string sql = "select * from CBT_TR_ASSES where USING_STATE=@USING_STATE and TESTING in ({0})";
            List<string> testingList = testings.ToList();
            // Uses the same numbering scheme with a different prefix. For example, ["T1","T2"]
            // gives "@TESTING0,@TESTING1", bound to TESTING0 = "T1" and TESTING1 = "T2".
            string testingsParamsText = String.Join(",", testingList.Select((item, index) => "@TESTING" + index));
            using(var dr = ExecuteReaderBySql(
                String.Format(sql, testingsParamsText),
                command => {
                    Database.AddInParameter(command, "USING_STATE", DbType.Int32, usingState);
                    for(int index = 0; index < testingList.Count; index++) {
                        Database.AddInParameter(command, "TESTING" + index, DbType.String, testingList[index]);
                    }
                })) {
                    while(dr.Read()) {
                        CBT_TR_ASSESSMENT assessment = CBT_TR_ASSESSMENT.ReadFromDataReader(dr);
                        // Rows are grouped by their TESTING value, creating each list on first
                        // sight. A requested testing with no matching rows gets no key at all. For
                        // example, testings ["T1","T2"] with two USING_STATE matches under T1
                        // yields {T1: [2 items]} and no T2 entry, so callers should use
                        // TryGetValue or ContainsKey.
                        if(!dict.ContainsKey(assessment.TESTING)) {
                            dict.Add(assessment.TESTING, new List<CBT_TR_ASSESSMENT>());
                        }
                        dict[assessment.TESTING].Add(assessment);
                    }
                return dict;
            }
        }
        /// <summary>
        /// 根据“测试产品编码”加载测试的答题卡<答题卡SID>集合
        /// </summary>
        /// <param name="testing">测试产品编码，不能为null或empty或全空格</param>
        /// <returns>记录集合对象</returns>
        public List<String> LoadTRAssessmentSIDsByTesting(string testing) {
            const string sql = "select * from CBT_TR_ASSES where TESTING=@TESTING";
            using (var dr = ExecuteReaderBySql(
                sql,
                command => {
                    Database.AddInParameter(command, "TESTING", DbType.String, testing);
                })) {
                // Every column is selected, but only ASSESSMENT_SID is pulled out of each row,
                // giving one string per matching row in reader order.
                return SQLValue.MakeFieldAllFromDataReader<string>(dr, "ASSESSMENT_SID");
            }
        }
        /// <summary>
        /// 计算“测试产品编码”和“答题卡名称”的答题卡数量
        /// </summary>
        /// <param name="testing">测试产品编码，不能为null或empty或全空格</param>
        /// <param name="assessmentName">答题卡名称，不能为null或empty或全空格</param>
        /// <returns>记录数量</returns>
        public int LoadTRAssessmentCountByAssessmentName(string testing, string assessmentName) {
            const string sql = "select count(*) from CBT_TR_ASSES where TESTING=@TESTING and NAME=@NAME";
            // The count(*) scalar is passed through Convert.ToInt32, which accepts the boxed
            // integer type the provider returns. The result is 0 when no row has this name under
            // the testing.
            return Convert.ToInt32(
                ExecuteScalarBySql(
                sql,
                command => {
                    Database.AddInParameter(command, "TESTING", DbType.String, testing);
                    Database.AddInParameter(command, "NAME", DbType.String, assessmentName); 
                }));
        }
        /// <summary>
        /// 加载“测试产品编码”和“答题卡SID”的记录的<使用状态>
        /// </summary>
        /// <param name="testing">测试产品编码，不能为null或empty或全空格</param>
        /// <param name="assessmentSID">答题卡SID，不能为null或empty或全空格</param>
        /// <returns>使用状态的值</returns>
        public int LoadTRAssessmentUsingStateBySID(string testing, string assessmentSID) {
            const string sql = "select USING_STATE from CBT_TR_ASSES where ASSESSMENT_SID=@ASSESSMENT_SID and TESTING=@TESTING";
            // Selects only USING_STATE for one composite key.
            object val = ExecuteScalarBySql(
                sql,
                command => {
                    Database.AddInParameter(command, "ASSESSMENT_SID", DbType.String, assessmentSID);
                    Database.AddInParameter(command, "TESTING", DbType.String, testing);
                });
            // The raw scalar, including the case where no row matches or the column is NULL, goes
            // straight to SQLValue.GetInt, so that helper alone decides the int returned for those
            // cases.
            return SQLValue.GetInt(val);
        }
        /// <summary>
        /// 加载“测试产品编码”和“答题卡SID”的记录里的<答题卡最大耗时>
        /// </summary>
        /// <param name="testing">测试产品编码，不能为null或empty或全空格</param>
        /// <param name="assessmentSID">答题卡SID，不能为null或empty或全空格</param>
        /// <returns>答题卡最大耗时,单位【分钟】</returns>
        public float LoadTRAssessmentTimingMaxDurationBySID(string testing, string assessmentSID) {
            // Reads the single TIMING_MAX_DURATION column, which InsertTRAssessment wrote as
            // DbType.Single.
            const string sql = "select TIMING_MAX_DURATION from CBT_TR_ASSES where ASSESSMENT_SID=@ASSESSMENT_SID and TESTING=@TESTING";
            object val = ExecuteScalarBySql(
                sql,
                command => {
                    Database.AddInParameter(command, "ASSESSMENT_SID", DbType.String, assessmentSID);
                    Database.AddInParameter(command, "TESTING", DbType.String, testing);
                });
            // As with the using state, the no-match and NULL cases are decided entirely by
            // SQLValue.GetSingle.
            return SQLValue.GetSingle(val);
        }
        /// <summary>
        /// 更新测试的答题卡配置
        /// </summary>
        /// <param name="entity">实体对象，其中设置了ASSESSMENT_SID，TESTING和 SETTING_TIP_TIMING_REMAIN</param>
        /// <returns>成功后返回影响记录数</returns>
        public int UpdateTRAssessmentSetting(CBT_TR_ASSESSMENT_SETTING entity) {
            // Only SETTING_TIP_TIMING_REMAIN is changed. ASSESSMENT_SID and TESTING serve purely
            // as the key, and no other column of the row is touched, so settings and the main
            // assessment fields can be updated independently.
            const string sql = "update CBT_TR_ASSES set SETTING_TIP_TIMING_REMAIN=@SETTING_TIP_TIMING_REMAIN where ASSESSMENT_SID=@ASSESSMENT_SID and TESTING=@TESTING";
            return ExecuteNonQueryBySql(
                sql,
                command => {
                    Database.AddInParameter(command, "ASSESSMENT_SID", DbType.String, entity.ASSESSMENT_SID);
                    Database.AddInParameter(command, "TESTING", DbType.String, entity.TESTING);
                    // The value is bound as DbType.Int32, so the setting is stored as an integer.
                    Database.AddInParameter(command, "SETTING_TIP_TIMING_REMAIN", DbType.Int32, entity.SETTING_TIP_TIMING_REMAIN);
                });
        }
        /// <summary>
        /// 加载测试的答题卡的配置信息，根据“测试产品编码”和“答题卡SID”
        /// </summary>
        /// <param name="testing">测试产品编码</param>
        /// <param name="assessmentSID">答题卡SID</param>
        /// <returns>答题卡配置</returns>
        public CBT_TR_ASSESSMENT_SETTING LoadTRAssessmentSettingBySID(string testing, string assessmentSID) {
            // Selects only the two key columns and SETTING_TIP_TIMING_REMAIN, so the reader given
            // to CBT_TR_ASSESSMENT_SETTING.MakeFromDataReader carries just these three columns. A
            // setting field added later would also need its column listed here.
            const string sql = "select ASSESSMENT_SID,TESTING,SETTING_TIP_TIMING_REMAIN from CBT_TR_ASSES where ASSESSMENT_SID=@ASSESSMENT_SID and TESTING=@TESTING";
            using (var dr = ExecuteReaderBySql(
                sql,
                command => {
                    Database.AddInParameter(command, "ASSESSMENT_SID", DbType.String, assessmentSID);
                    Database.AddInParameter(command, "TESTING", DbType.String, testing);
                })) {
                // The using block disposes the reader after the setting object is built from it.
                return CBT_TR_ASSESSMENT_SETTING.MakeFromDataReader(dr);
            }
        }
        #endregion
    }
}
