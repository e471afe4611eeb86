/*
 * Reads and writes rows of the CBT_TR_CANDIDATES table in SQL Server through the Database object
 * and GetSqlStringCommand inherited from EntLibMSSQLDAO, with most methods building one command
 * from SQL text plus named parameters. Most queries are scoped by the TESTING column, and many
 * come in a variant that leaves out PHOTO_DATA_CONTENT, using the reduced column list from
 * TABLE_CBT_TR_CANDIDATES. Methods that take a list of keys splice it into an in (...) clause with
 * SQLHelper.FormatParamsToString, and either return early or substitute null when the list is
 * empty. Readers are either consumed and disposed inside the method, or returned open, raw or
 * wrapped in EntLibCBTTestingRunCandidateEntityDataReader, for the caller to read and release. The
 * Build... methods produce subquery text of the kind DeleteCandidatesByCandidateQuery embeds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// 考生表 MSSQL实现类
    /// </summary>
    public class EntLibMSSQLCBTTRCandidateDAO : EntLibMSSQLDAO, ICBTTRCandidateDAO, ICBTRecordImport
    {
        #region 构造函数
        /// <summary>
        /// The connection string goes straight to EntLibMSSQLDAO, which supplies the Database and
        /// GetSqlStringCommand used by the queries below.
        /// </summary>
        public EntLibMSSQLCBTTRCandidateDAO(string connectionString) : base(connectionString) { }
        #endregion 构造函数

        #region Export
        /// <summary>
        /// 考生记录导入(DataReader)
        /// </summary>
        /// <param name="dataReader">要导入的考生记录数据读取器</param>
        /// <returns>操作影响记录数</returns>
        public int ImportCandidateRecords(IDataReader dataReader)
        {
            // Hands the whole reader, the table name and the full column list of
            // TABLE_CBT_TR_CANDIDATES to the inherited ImportRecordsForEach helper, and returns
            // that helper's affected-row count.
            return ImportRecordsForEach(dataReader, "CBT_TR_CANDIDATES", TABLE_CBT_TR_CANDIDATES.GetFields());
        }
        /// <summary>
        /// 考生记录导入(Batch)
        /// </summary>
        /// <param name="dataReader">要导入的考生记录数据读取器</param>
        /// <returns>操作影响记录数</returns>
        public int ImportCandidateRecordsForBatch(IDataReader dataReader)
        {
            // Takes the same inputs as ImportCandidateRecords but routes them to the inherited
            // batch helper, so the caller can pick the write path without changing the column
            // list.
            return ImportRecordsForBatch(dataReader, "CBT_TR_CANDIDATES", TABLE_CBT_TR_CANDIDATES.GetFields());
        }
        /// <summary>
        /// 考生记录导入 不带考生照片内容(DataReader)
        /// </summary>
        /// <param name="dataReader">要导入的考生记录数据读取器</param>
        /// <returns>操作影响记录数</returns>
        public int ImportCandidateRecordsWithoutPhotoDataContent(IDataReader dataReader)
        {
            // Passes the column list that omits PHOTO_DATA_CONTENT, so photo bytes are not part of
            // this import. UpdateCandidatePhotoDataContentBySID can write them separately
            // afterwards.
            return ImportRecordsForEach(dataReader, "CBT_TR_CANDIDATES", TABLE_CBT_TR_CANDIDATES.GetFieldsWithoutPhotoDataContent());
        }

        /// <summary>
        /// 按场次导出考生记录
        /// </summary>
        /// <param name="testing">考试场次SID</param>
        /// <returns>考生记录数据读取器</returns>
        public IDataReader ExportCandidateRecordsByTesting(string testing)
        {
            #region 数据库操作
            // The reader is returned still open, so the caller owns it and must dispose it when
            // done.
            const string sql = "select * from CBT_TR_CANDIDATES where TESTING=@TESTING";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            return Database.ExecuteReader(dbCommand);
            #endregion 数据库操作
        }
        /// <summary>
        /// 导出考生记录
        /// </summary>
        /// <param name="testing">考试场次SID</param>
        /// <param name="candidateSIDs">准考证号SID集合</param>
        /// <returns>考生记录数据读取器</returns>
        public IDataReader ExportCandidateRecordsByCandidates(string testing, IEnumerable<string> candidateSIDs)
        {
            #region 数据库操作
            const string sql = "select * from CBT_TR_CANDIDATES where TESTING=@TESTING and CANDIDATE_SID in (FORMAT_REPLACE)";
            // An empty SID list becomes in (null), which matches no rows because a comparison with
            // NULL is never true, so the caller gets an empty reader. As in the other export, the
            // caller must dispose the returned reader.
            DbCommand dbCommand = GetSqlStringCommand(Database, sql.Replace("FORMAT_REPLACE", (candidateSIDs.Any() ? SQLHelper.FormatParamsToString(candidateSIDs) : "null")));
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            return Database.ExecuteReader(dbCommand);
            #endregion 数据库操作
        }
        /// <summary>
        /// 按场次导出考生记录 不带考生照片内容
        /// </summary>
        /// <param name="testing">考试场次SID</param>
        /// <returns>考生记录数据读取器</returns>
        public IDataReader ExportCandidateRecordsWithoutPhotoDataContentByTesting(string testing)
        {
            #region 数据库操作
            // The select list is built at run time from the TABLE_CBT_TR_CANDIDATES fields without
            // PHOTO_DATA_CONTENT, which is why sql is not a const. A change to that field list
            // changes this select with no edit here.
            string sql = "select " + TABLE_CBT_TR_CANDIDATES.GetFieldsWithoutPhotoDataContent().FormatDataFiledsNameWithSplitCOA() + " from CBT_TR_CANDIDATES where TESTING=@TESTING";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            return Database.ExecuteReader(dbCommand);
            #endregion 数据库操作
        }
        #endregion Export

        #region CreateUpdateDelete
        /// <summary>
        /// 删除指定场次考生记录
        /// </summary>
        /// <param name="testing">考试场次SID</param>
        /// <returns>操作影响记录数</returns>
        public int DeleteCandidateRecordsByTesting(string testing)
        {
            #region 数据库操作
            // Removes every candidate of the testing and returns how many rows went, which is 0
            // when the testing has none. DeleteCandidatesByTesting issues the same statement.
            const string sql = "delete from CBT_TR_CANDIDATES where TESTING=@TESTING";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            return Database.ExecuteNonQuery(dbCommand);
            #endregion 数据库操作
        }

        /// <summary>
        /// 插入考生信息
        /// </summary>
        /// <param name="entity">考生实体</param>
        /// <returns>执行影响记录数</returns>
        public int InsertCandidate(CBT_TR_CANDIDATE entity)
        {
            #region 数据库操作
            // Writes all eleven columns in one statement. CANDIDATE_SID and TESTING together
            // identify the row that the update and load methods later address.
            const string sql = "insert into CBT_TR_CANDIDATES(CANDIDATE_SID,TESTING,XM,TEST_CODE,ID_CODE,ATTR_VALS,ATTR_VALS_ARRANGE,ATTR_VALS_REGION," +
                               "PHOTO_DATA_NAME,PHOTO_DATA_CONTENT_USING_STATE,PHOTO_DATA_CONTENT) " +
                               "values(@CANDIDATE_SID,@TESTING,@XM,@TEST_CODE,@ID_CODE,@ATTR_VALS,@ATTR_VALS_ARRANGE,@ATTR_VALS_REGION," +
                               "@PHOTO_DATA_NAME,@PHOTO_DATA_CONTENT_USING_STATE,@PHOTO_DATA_CONTENT)";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "CANDIDATE_SID", DbType.String, entity.CANDIDATE_SID);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, entity.TESTING);
            Database.AddInParameter(dbCommand, "XM", DbType.String, entity.XM);
            Database.AddInParameter(dbCommand, "TEST_CODE", DbType.String, entity.TEST_CODE);
            Database.AddInParameter(dbCommand, "ID_CODE", DbType.String, entity.ID_CODE);
            Database.AddInParameter(dbCommand, "ATTR_VALS", DbType.String, entity.ATTR_VALS);
            Database.AddInParameter(dbCommand, "ATTR_VALS_ARRANGE", DbType.String, entity.ATTR_VALS_ARRANGE);
            Database.AddInParameter(dbCommand, "ATTR_VALS_REGION", DbType.String, entity.ATTR_VALS_REGION);
            Database.AddInParameter(dbCommand, "PHOTO_DATA_NAME", DbType.String, entity.PHOTO_DATA_NAME);
            // The int and binary values pass through SQLValue.FromInt and SQLValue.FromBinary
            // before binding, while the string fields are bound as they are.
            Database.AddInParameter(dbCommand, "PHOTO_DATA_CONTENT_USING_STATE", DbType.Int32, SQLValue.FromInt(entity.PHOTO_DATA_CONTENT_USING_STATE));
            Database.AddInParameter(dbCommand, "PHOTO_DATA_CONTENT", DbType.Binary, SQLValue.FromBinary(entity.PHOTO_DATA_CONTENT));
            return Database.ExecuteNonQuery(dbCommand);
            #endregion 数据库操作
        }
        /// <summary>
        /// 插入考生信息 不带考生照片内容
        /// </summary>
        /// <param name="entity">考生实体</param>
        /// <returns>执行影响记录数</returns>
        public int InsertCandidateWithoutPhotoDataContent(CBT_TR_CANDIDATE entity)
        {
            #region 数据库操作
            // PHOTO_DATA_CONTENT is left out of the column list, so the new row gets that column's
            // table default (NULL unless the table defines one) until
            // UpdateCandidatePhotoDataContentBySID writes it.
            const string sql = "insert into CBT_TR_CANDIDATES(CANDIDATE_SID,TESTING,XM,TEST_CODE,ID_CODE,ATTR_VALS,ATTR_VALS_ARRANGE,ATTR_VALS_REGION," +
                               "PHOTO_DATA_NAME,PHOTO_DATA_CONTENT_USING_STATE) " +
                               "values(@CANDIDATE_SID,@TESTING,@XM,@TEST_CODE,@ID_CODE,@ATTR_VALS,@ATTR_VALS_ARRANGE,@ATTR_VALS_REGION," +
                               "@PHOTO_DATA_NAME,@PHOTO_DATA_CONTENT_USING_STATE)";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "CANDIDATE_SID", DbType.String, entity.CANDIDATE_SID);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, entity.TESTING);
            Database.AddInParameter(dbCommand, "XM", DbType.String, entity.XM);
            Database.AddInParameter(dbCommand, "TEST_CODE", DbType.String, entity.TEST_CODE);
            Database.AddInParameter(dbCommand, "ID_CODE", DbType.String, entity.ID_CODE);
            Database.AddInParameter(dbCommand, "ATTR_VALS", DbType.String, entity.ATTR_VALS);
            Database.AddInParameter(dbCommand, "ATTR_VALS_ARRANGE", DbType.String, entity.ATTR_VALS_ARRANGE);
            Database.AddInParameter(dbCommand, "ATTR_VALS_REGION", DbType.String, entity.ATTR_VALS_REGION);
            Database.AddInParameter(dbCommand, "PHOTO_DATA_NAME", DbType.String, entity.PHOTO_DATA_NAME);
            Database.AddInParameter(dbCommand, "PHOTO_DATA_CONTENT_USING_STATE", DbType.Int32, entity.PHOTO_DATA_CONTENT_USING_STATE);
            return Database.ExecuteNonQuery(dbCommand);
            #endregion 数据库操作
        }

        /// <summary>
        /// 更新指定SID考生照片二进制数据
        /// </summary>
        /// <param name="candidateSID">考生SID</param>
        /// <param name="testing">考试场次SID</param>
        /// <param name="photoDataContent">考生照片二进制数据</param>
        /// <returns>操作影响记录数</returns>
        public int UpdateCandidatePhotoDataContentBySID(string candidateSID, string testing, byte[] photoDataContent)
        {
            #region 数据库操作
            // Only the photo bytes change. Both CANDIDATE_SID and TESTING must match, so the
            // result is 0 and no row is created when that pair is absent.
            const string sql = "update CBT_TR_CANDIDATES set PHOTO_DATA_CONTENT=@PHOTO_DATA_CONTENT where CANDIDATE_SID=@CANDIDATE_SID and TESTING=@TESTING";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "CANDIDATE_SID", DbType.String, candidateSID);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            Database.AddInParameter(dbCommand, "PHOTO_DATA_CONTENT", DbType.Binary, photoDataContent);
            return Database.ExecuteNonQuery(dbCommand);
            #endregion 数据库操作
        }

        /// <summary>
        /// 按场次删除考生集合
        /// </summary>
        /// <param name="testing">考试场次SID</param>
        /// <returns>操作影响记录数</returns>
        public int DeleteCandidatesByTesting(string testing)
        {
            #region 数据库操作
            // Runs the same delete as DeleteCandidateRecordsByTesting and likewise returns the
            // number of removed rows.
            const string sql = "delete from CBT_TR_CANDIDATES where TESTING=@TESTING";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            return Database.ExecuteNonQuery(dbCommand);
            #endregion 数据库操作
        }
        /// <summary>
        /// 按照考生SID集合删除考生集合
        /// </summary>
        /// <param name="testing">考试场次SID</param>
        /// <param name="candidateSIDs">考生SID集合</param>
        /// <returns>操作影响记录数</returns>
        public int DeleteCandidatesBySIDs(string testing, IEnumerable<string> candidateSIDs)
        {
            // An empty list returns 0 without touching the database, so the in clause below always
            // receives at least one value.
            if (candidateSIDs.Count() == 0)
            {
                return 0;
            }
            #region 数据库操作
            const string sql = "delete from CBT_TR_CANDIDATES where TESTING=@TESTING and CANDIDATE_SID in (FORMAT_REPLACE)";
            // The SID list is spliced into the text through SQLHelper.FormatParamsToString while
            // TESTING stays a bound parameter. Because of that parameter, SIDs that belong to
            // other testings are not deleted.
            DbCommand dbCommand = GetSqlStringCommand(Database, sql.Replace("FORMAT_REPLACE", SQLHelper.FormatParamsToString(candidateSIDs)));
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            return Database.ExecuteNonQuery(dbCommand);
            #endregion 数据库操作
        }
        /// <summary>
        /// 按照考生查询集合删除考生集合
        /// </summary>
        /// <param name="testing">考试场次SID</param>
        /// <param name="candidateQuery">考生查询子句</param>
        /// <returns>操作影响记录数</returns>
        public int DeleteCandidatesByCandidateQuery(string testing, string candidateQuery)
        {
            #region 数据库操作
            // candidateQuery must be a select returning one column of candidate SIDs, such as the
            // text from BuildCandidateQueryByRegionProvince. It is pasted into the in (...)
            // clause, and the TESTING parameter still limits the delete to that testing.
            const string sql = "delete from CBT_TR_CANDIDATES where TESTING=@TESTING and CANDIDATE_SID in (CANDIDATE_QUERY)";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql.Replace("CANDIDATE_QUERY", candidateQuery));
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            return Database.ExecuteNonQuery(dbCommand);
            #endregion 数据库操作
        }
        #endregion CreateUpdateDelete

        #region Load
        /// <summary>
        /// 按准考证号编号加载考试场次SID集合
        /// </summary>
        /// <param name="testCode">准考证号编号</param>
        /// <returns>考试场次SID集合</returns>
        public List<string> LoadCandidateTestingsByTestCode(string testCode)
        {
            #region 数据库操作
            // distinct collapses repeated rows, so each testing that holds the test code appears
            // once. An unknown code gives an empty list.
            const string sql = "select distinct TESTING from CBT_TR_CANDIDATES where TEST_CODE=@TEST_CODE";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "TEST_CODE", DbType.String, testCode);
            // The using block disposes the reader only after the loop has copied every TESTING
            // value into the list.
            using (IDataReader dataReader = Database.ExecuteReader(dbCommand))
            {
                var result = new List<string>();
                while (dataReader.Read())
                {
                    result.Add(SQLValue.GetString(dataReader["TESTING"]));
                }
                return result;
            }
            #endregion 数据库操作
        }
        /// <summary>
        /// 按考生SID加载考生实体
        /// </summary>
        /// <param name="candidateSID">考生SID</param>
        /// <param name="testing">考试场次SID</param>
        /// <returns>考生实体</returns>
        public CBT_TR_CANDIDATE LoadCandidateBySID(string candidateSID, string testing)
        {
            #region 数据库操作
            const string sql = "select * from CBT_TR_CANDIDATES where CANDIDATE_SID=@CANDIDATE_SID and TESTING=@TESTING";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "CANDIDATE_SID", DbType.String, candidateSID);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            using (IDataReader dataReader = Database.ExecuteReader(dbCommand))
            {
                // MakeFromDataReader has to build the entity before the using block disposes the
                // reader.
                return CBT_TR_CANDIDATE.MakeFromDataReader(dataReader);
            }
            #endregion 数据库操作
        }
        /// <summary>
        /// 加载考生实体(取表中第一条记录)
        /// </summary>
        /// <returns>考生实体</returns>
        public CBT_TR_CANDIDATE LoadTop1Candidate()
        {
            #region 数据库操作
            // No order by is applied, so which row comes back is left to the server.
            const string sql = "select top 1 * from CBT_TR_CANDIDATES";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            using (IDataReader dataReader = Database.ExecuteReader(dbCommand))
            {
                return CBT_TR_CANDIDATE.MakeFromDataReader(dataReader);
            }
            #endregion 数据库操作
        }

        /// <summary>
        /// 按考生SID加载考生实体 不带考生照片内容
        /// </summary>
        /// <param name="candidateSID">考生SID</param>
        /// <param name="testing">考试场次SID</param>
        /// <returns>考生实体</returns>
        public CBT_TR_CANDIDATE LoadCandidateWithoutPhotoDataContentBySID(string candidateSID, string testing)
        {
            #region 数据库操作
            // Selects every column except PHOTO_DATA_CONTENT and reads the row with the matching
            // photo-less factory, which keeps the select list and the entity's expected columns
            // aligned.
            string sql = "select " + TABLE_CBT_TR_CANDIDATES.GetFieldsWithoutPhotoDataContent().FormatDataFiledsNameWithSplitCOA() + " from CBT_TR_CANDIDATES where CANDIDATE_SID=@CANDIDATE_SID and TESTING=@TESTING";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "CANDIDATE_SID", DbType.String, candidateSID);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            using (IDataReader dataReader = Database.ExecuteReader(dbCommand))
            {
                return CBT_TR_CANDIDATE.MakeFromDataReaderWithoutPhotoDataContent(dataReader);
            }
            #endregion 数据库操作
        }

        /// <summary>
        /// 按考生SID集合加载考生实体集合
        /// </summary>
        /// <param name="testing">考试场次SID</param>
        /// <param name="candidateSIDs">考生SID集合</param>
        /// <returns>考生实体集合</returns>
        public Dictionary<string, CBT_TR_CANDIDATE> LoadCandidatesBySIDs(string testing, IEnumerable<string> candidateSIDs)
        {
            // An empty SID list returns the empty dictionary and skips the query.
            var result = new Dictionary<string, CBT_TR_CANDIDATE>();
            if (candidateSIDs.Count() == 0)
            {
                return result;
            }
            #region 数据库操作
            const string sql = "select * from CBT_TR_CANDIDATES where TESTING=@TESTING and CANDIDATE_SID in (FORMAT_REPLACE)";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql.Replace("FORMAT_REPLACE", SQLHelper.FormatParamsToString(candidateSIDs)));
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            using (IDataReader dataReader = Database.ExecuteReader(dbCommand))
            {
                while (dataReader.Read())
                {
                    CBT_TR_CANDIDATE cbtTRCandidate = CBT_TR_CANDIDATE.ReadFromDataReader(dataReader);
                    // Entries are keyed by CANDIDATE_SID. Dictionary.Add throws ArgumentException
                    // if two rows share a key, and requested SIDs with no row in the testing are
                    // simply absent from the result.
                    result.Add(cbtTRCandidate.CANDIDATE_SID, cbtTRCandidate);
                }
                return result;
            }
            #endregion 数据库操作
        }

        /// <summary>
        /// 按考生SID集合加载考生实体集合 不带考生照片内容
        /// </summary>
        /// <param name="testing">考试场次SID</param>
        /// <param name="candidateSIDs">考生SID集合</param>
        /// <returns>考生实体集合</returns>
        public Dictionary<string, CBT_TR_CANDIDATE> LoadCandidatesWithoutPDCBySIDs(string testing, IEnumerable<string> candidateSIDs)
        {
            var result = new Dictionary<string, CBT_TR_CANDIDATE>();
            if (candidateSIDs.Count() == 0)
            {
                return result;
            }
            #region 数据库操作
            const string sql = "select * from CBT_TR_CANDIDATES where TESTING=@TESTING and CANDIDATE_SID in (FORMAT_REPLACE)";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql.Replace("FORMAT_REPLACE", SQLHelper.FormatParamsToString(candidateSIDs)));
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            using (IDataReader dataReader = Database.ExecuteReader(dbCommand))
            {
                while (dataReader.Read())
                {
                    // Each entity is built without photo bytes. Otherwise the result matches
                    // LoadCandidatesBySIDs, including the early return on an empty list and the
                    // keying by CANDIDATE_SID.
                    CBT_TR_CANDIDATE cbtTRCandidate = CBT_TR_CANDIDATE.ReadFromDataReaderWithoutPhotoDataContent(dataReader);
                    result.Add(cbtTRCandidate.CANDIDATE_SID, cbtTRCandidate);
                }
                return result;
            }
            #endregion 数据库操作
        }
        #endregion Load

        #region 其他操作
        /// <summary>
        /// 按准考证号编号加载考生实体
        /// </summary>
        /// <param name="testCode">准考证号编号</param>
        /// <param name="testing">考试场次SID</param>
        /// <returns>考生实体</returns>
        public CBT_TR_CANDIDATE LoadCandidateByTestCode(string testCode, string testing)
        {
            #region 数据库操作
            // Finds the candidate by test code inside one testing rather than by SID. Rows with
            // the same test code in other testings are not considered.
            const string sql = "select * from CBT_TR_CANDIDATES where TEST_CODE=@TEST_CODE and TESTING=@TESTING";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "TEST_CODE", DbType.String, testCode);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            using (IDataReader dataReader = Database.ExecuteReader(dbCommand))
            {
                return CBT_TR_CANDIDATE.MakeFromDataReader(dataReader);
            }
            #endregion 数据库操作
        }
        /// <summary>
        /// 按准考证号编号加载考生实体 不带考生照片内容
        /// </summary>
        /// <param name="testCode">准考证号编号</param>
        /// <param name="testing">考试场次SID</param>
        /// <returns>考生实体</returns>
        public CBT_TR_CANDIDATE LoadCandidateWithoutPhotoDataContentByTestCode(string testCode, string testing)
        {
            #region 数据库操作
            // This is the photo-less form of LoadCandidateByTestCode. The runtime select list and
            // MakeFromDataReaderWithoutPhotoDataContent both leave PHOTO_DATA_CONTENT out.
            string sql = "select " + TABLE_CBT_TR_CANDIDATES.GetFieldsWithoutPhotoDataContent().FormatDataFiledsNameWithSplitCOA() + " from CBT_TR_CANDIDATES where TEST_CODE=@TEST_CODE and TESTING=@TESTING";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "TEST_CODE", DbType.String, testCode);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            using (IDataReader dataReader = Database.ExecuteReader(dbCommand))
            {
                return CBT_TR_CANDIDATE.MakeFromDataReaderWithoutPhotoDataContent(dataReader);
            }
            #endregion 数据库操作
        }
        /// <summary>
        /// 按场次加载考生SID集合
        /// </summary>
        /// <param name="testing">考试场次SID</param>
        /// <returns>考生SID集合</returns>
        public List<string> LoadCandidateSIDsByTesting(string testing)
        {
            #region 数据库操作
            // Only the SID column is fetched, and SQLValue.MakeFieldAllFromDataReader collects it
            // from the rows before the reader is disposed.
            const string sql = "select CANDIDATE_SID from CBT_TR_CANDIDATES where TESTING=@TESTING";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            using (IDataReader dataReader = Database.ExecuteReader(dbCommand))
            {
                return SQLValue.MakeFieldAllFromDataReader<string>(dataReader, "CANDIDATE_SID");
            }
            #endregion 数据库操作
        }
        /// <summary>
        /// 按准考证号编号加载考生数
        /// </summary>
        /// <param name="testCode">准考证号编号</param>
        /// <param name="testing">考试场次SID</param>
        /// <returns>考生数</returns>
        public int LoadCandidateCountByTestCode(string testCode, string testing)
        {
            #region 数据库操作
            // count(*) always returns exactly one row, so ExecuteScalar yields a number and
            // Convert.ToInt32 turns it into the result. A result of 0 means no match in that
            // testing.
            const string sql = "select count(*) from CBT_TR_CANDIDATES where TEST_CODE=@TEST_CODE and TESTING=@TESTING";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "TEST_CODE", DbType.String, testCode);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            return Convert.ToInt32(Database.ExecuteScalar(dbCommand));
            #endregion 数据库操作
        }
        /// <summary>
        /// 按准考证号编号加载考生数
        /// </summary>
        /// <param name="testCode">准考证号编号</param>
        /// <returns>考生数</returns>
        public int LoadCandidateCountByTestCode(string testCode)
        {
            #region 数据库操作
            // Unlike the overload above, this counts the test code across all testings. For
            // example, a code with one row in each of two testings gives 2.
            const string sql = "select count(*) from CBT_TR_CANDIDATES where TEST_CODE=@TEST_CODE";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "TEST_CODE", DbType.String, testCode);
            return Convert.ToInt32(Database.ExecuteScalar(dbCommand));
            #endregion 数据库操作
        }

        /// <summary>
        /// 按考生SID加载照片二进制数据
        /// </summary>
        /// <param name="candidateSID">考生SID</param>
        /// <param name="testing">考试场次SID</param>
        /// <returns>照片二进制数据</returns>
        public byte[] LoadCandidatePhotoDataContentBySID(string candidateSID, string testing)
        {
            #region 数据库操作
            // Fetches only the photo column, so the bytes can be loaded on demand after a
            // photo-less entity load.
            const string sql = "select PHOTO_DATA_CONTENT from CBT_TR_CANDIDATES where CANDIDATE_SID=@CANDIDATE_SID and TESTING=@TESTING";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "CANDIDATE_SID", DbType.String, candidateSID);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            using (IDataReader dataReader = Database.ExecuteReader(dbCommand))
            {
                return SQLValue.MakeFieldFromDataReader<byte[]>(dataReader, "PHOTO_DATA_CONTENT");
            }
            #endregion 数据库操作
        }
        /// <summary>
        /// 按考试场SID加载考生实体集合
        /// </summary>
        /// <param name="testing">考试场次SID</param>
        /// <param name="assessment">考试场SID</param>
        /// <returns>考生实体集合</returns>
        public CBTTestingRunCandidateEntityDataReaderBase LoadCandidatesByAssessmentSID(string testing, string assessment)
        {
            #region 数据库操作
            // The subquery finds candidates linked to the assessment in
            // CBT_TR_CANDIDATE_ASSESSMENTS. The outer TESTING condition then keeps only the rows
            // in the given testing.
            const string sql = "select * from CBT_TR_CANDIDATES where TESTING=@TESTING and CANDIDATE_SID in " +
                               "(select CANDIDATE from CBT_TR_CANDIDATE_ASSESSMENTS where ASSESSMENT=@ASSESSMENT)";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            Database.AddInParameter(dbCommand, "ASSESSMENT", DbType.String, assessment);
            // The reader is not disposed here. The wrapper is returned over the open reader, and
            // the caller reads it with ReadCandidate and must release it when done.
            return new EntLibCBTTestingRunCandidateEntityDataReader(Database.ExecuteReader(dbCommand));
            #endregion 数据库操作
        }
        /// <summary>
        /// 加载考生列表并使用Filter过滤
        /// </summary>
        /// <param name="testing">考试场次SID</param>
        /// <param name="assessment">考试场SID</param>
        /// <param name="filterText">用于筛选的Filter文本</param>
        /// <returns>考生实体集合</returns>
        public CBTTestingRunCandidateEntityDataReaderBase LoadCandidatesByAssessmentSIDWithFilterText(string testing, string assessment, string filterText)
        {
            #region 数据库操作
            // filterText is appended after and, so it must be a complete, non-empty predicate over
            // CBT_TR_CANDIDATES columns, for example TEST_CODE like '01%'. An empty string would
            // leave the statement ending in and.
            string sql = "select * from CBT_TR_CANDIDATES where TESTING=@TESTING and CANDIDATE_SID in (select CANDIDATE from CBT_TR_CANDIDATE_ASSESSMENTS where ASSESSMENT=@ASSESSMENT) and " + filterText;
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            Database.AddInParameter(dbCommand, "ASSESSMENT", DbType.String, assessment);
            return new EntLibCBTTestingRunCandidateEntityDataReader(Database.ExecuteReader(dbCommand));
            #endregion
        }
        /// <summary>
        /// 按照筛选子句 查询范围限定于测试SID场次SID 考生列表
        /// </summary>
        /// <param name="testing">考试场次SID</param>
        /// <param name="filterText">用于筛选的Filter文本</param>
        /// <returns>考生实体集合</returns>
        public CBTTestingRunCandidateEntityDataReaderBase LoadCandidatesByFilterText(string testing, string filterText)
        {
            #region 数据库操作
            // filterText has the same contract as in the method above, but the only other
            // condition here is the testing, with no assessment link.
            string sql = "select * from CBT_TR_CANDIDATES where TESTING=@TESTING   and " + filterText;
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            return new EntLibCBTTestingRunCandidateEntityDataReader(Database.ExecuteReader(dbCommand));
            #endregion
        }

        /// <summary>
        /// 按照筛选子句 查询范围限定于考生SID的 考生列表
        /// </summary>
        /// <param name="candidateSIDFilterText">用于筛选的考生SID子句</param>
        /// <returns>考生实体集合</returns>
        public CBTTestingRunCandidateEntityDataReaderBase LoadCandidatesByCandidateSIDFilterText(string candidateSIDFilterText)
        {
            #region 数据库操作
            // candidateSIDFilterText replaces DD inside the in (...) parentheses and may be a
            // literal value list or a subquery. No TESTING condition is applied, so matches can
            // come from any testing.
            const string sql = "select * from CBT_TR_CANDIDATES where CANDIDATE_SID in (DD)";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql.Replace("DD", candidateSIDFilterText));
            return new EntLibCBTTestingRunCandidateEntityDataReader(Database.ExecuteReader(dbCommand));
            #endregion
        }

        #region 试卷分发相关
        /// <summary>
        /// 根据省份 查询考生集合Query
        /// </summary>
        /// <param name="testing">测试场次</param>
        /// <param name="regionProvince">省份</param>
        /// <returns>查询考生集合Query</returns>
        public string BuildCandidateQueryByRegionProvince(string testing, string regionProvince)
        {
            // Returns SQL text rather than a command, so the values are inlined as quoted literals
            // after EscapeSqlLiteral. For testing T1 and province Anhui the result is select
            // CANDIDATE_SID from CBT_TR_CANDIDATES where TESTING='T1' and
            // ATTR_VALS_REGION='Anhui', which is the shape DeleteCandidatesByCandidateQuery
            // accepts.
            var sb = new StringBuilder("select CANDIDATE_SID from CBT_TR_CANDIDATES where ");
            sb.Append("TESTING='" + EscapeSqlLiteral(testing) + "' and ");
            sb.Append("ATTR_VALS_REGION='" + EscapeSqlLiteral(regionProvince) + "'");
            return sb.ToString();
        }

        /// <summary>
        /// 根据省份和考试等级，查询考生集合Query
        /// </summary>
        /// <param name="testing">测试场次</param>
        /// <param name="regionProvince">省份</param>
        /// <param name="assessmentFormatStr">考试场次</param>
        /// <returns>查询考生集合Query</returns>
        public string BuildCandidateQueryByRegionProvinceAndAssessments(string testing, string regionProvince, string assessmentFormatStr)
        {
            var sb = new StringBuilder("select CANDIDATE_SID from CBT_TR_CANDIDATES where ");
            sb.Append("TESTING='" + EscapeSqlLiteral(testing) + "' and ");
            sb.Append("ATTR_VALS_REGION='" + EscapeSqlLiteral(regionProvince) + "' and ");
            // assessmentFormatStr follows in verbatim, so it must carry its own parentheses, for
            // example ('01','02'). substring(test_code,1,2) takes the first two characters of
            // TEST_CODE, so test code 0123 matches through 01.
            sb.Append("substring(test_code,1,2) in " + assessmentFormatStr);
            return sb.ToString();
        }

        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        /// <param name="value">字符串值</param>
        /// <returns>转义后的字符串</returns>
        private static string EscapeSqlLiteral(string value)
        {
            // Doubles each single quote so the value stays one literal inside the quotes: O'Neil
            // becomes O''Neil. A null value becomes the empty string, which gives a comparison
            // such as TESTING=''.
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// 根据准考证号集合和测试SID获取考生集合
        /// 2015-11-05
        /// </summary>
        /// <param name="testCodes">准考证号集合</param>
        /// <param name="testing">考试场次SID</param>
        /// <returns>考生SID集合</returns>
        public List<string> LoadCandidateSIDsByTestCodes(IEnumerable<string> testCodes, string testing)
        {
            var result = new List<string>();
            // An empty test-code list returns the empty list without running a query.
            if (testCodes.Count() == 0)
            {
                return result;
            }
            const string sql = "select CANDIDATE_SID from CBT_TR_CANDIDATES where TESTING=@TESTING and TEST_CODE in (FORMAT_REPLACE)";
            // Test codes go into the in clause through SQLHelper.FormatParamsToString. The result
            // holds one SID per matching row with no guaranteed order, and codes that match
            // nothing are skipped without error.
            DbCommand dbCommand = GetSqlStringCommand(Database, sql.Replace("FORMAT_REPLACE", SQLHelper.FormatParamsToString(testCodes)));
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            using (IDataReader dataReader = Database.ExecuteReader(dbCommand))
            {
                while (dataReader.Read())
                {
                    result.Add(SQLValue.GetString(dataReader["CANDIDATE_SID"]));
                }
                return result;
            }
        }
        #endregion 试卷分发相关

        /// <summary>
        /// 返回所有的考生 不带考生照片
        /// </summary>
        /// <returns>考生结果集集合</returns>
        public IEnumerable<CBT_TR_CANDIDATE> LoadCandidatesWithoutPhotoDataContentByAll()
        {
            #region 数据库操作
            // Covers every testing with no filter, leaves out the photo column and orders the rows
            // by TEST_CODE.
            string sql = "select " + TABLE_CBT_TR_CANDIDATES.GetFieldsWithoutPhotoDataContent().FormatDataFiledsNameWithSplitCOA() + " from CBT_TR_CANDIDATES order by TEST_CODE";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            // The using block disposes the reader when the method returns, so the collection from
            // MakeAllFromDataReaderWithoutPhotoDataContent must already be filled by then.
            using (IDataReader dataReader = Database.ExecuteReader(dbCommand))
            {
                return CBT_TR_CANDIDATE.MakeAllFromDataReaderWithoutPhotoDataContent(dataReader);
            }
            #endregion 数据库操作
        }
        #endregion 其他操作
    }
}
