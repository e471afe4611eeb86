/*
 * Reads and writes rows of the SQL Server table CBT_TR_PAPERS through the Enterprise Library data
 * block. Every query is scoped by a TESTING value, and most are also scoped by PAPER_SID. Each
 * method builds a parameterized SQL command with the inherited GetSqlStringCommand, binds values
 * through Database.AddInParameter and runs it, so the class holds no state beyond what its base
 * keeps from the connection string. Paired methods either include or leave out the binary
 * DATA_CONTENT column, and the leaner form takes its column list from
 * TABLE_CBT_TR_PAPERS.GetFieldsWithoutDataContent. Export methods hand back open readers for
 * callers to drain, while load methods turn rows into CBT_TR_PAPER entities and dispose their
 * readers themselves.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// 试卷暂存表DAO实现，基于EntLibMSSQL
    /// </summary>
    public class EntLibMSSQLCBTTRPaperDAO : EntLibMSSQLDAO, ICBTTRPaperDAO, ICBTRecordImport
    {
        /// <summary>
        /// The connection string goes straight to the base DAO, which supplies the Database used by
        /// every method below.
        /// </summary>
        public EntLibMSSQLCBTTRPaperDAO(string connectionString)
            : base(connectionString)
        {
        }

        /// <summary>
        /// 导入试卷数据
        /// </summary>
        /// <param name="dataReader">数据列表读取器</param>
        public int ImportPaperRecords(IDataReader dataReader)
        {
            // Delegates to the inherited per-record importer, passing the target table name and
            // the complete field list from TABLE_CBT_TR_PAPERS, DATA_CONTENT included; the
            // returned count is whatever that importer reports.
            return ImportRecordsForEach(dataReader, "CBT_TR_PAPERS", TABLE_CBT_TR_PAPERS.GetFields());
        }

        /// <summary>
        /// 批量导入试卷数据
        /// </summary>
        /// <param name="dataReader">数据列表读取器</param>
        public int ImportPaperRecordsForBatch(IDataReader dataReader)
        {
            // Same table name and full field list as ImportPaperRecords, but routed to the
            // inherited batch importer instead of the per-record one.
            return ImportRecordsForBatch(dataReader, "CBT_TR_PAPERS", TABLE_CBT_TR_PAPERS.GetFields());
        }

        /// <summary>
        /// 导入试卷数据,可控制是否导入数据内容，此操作一般用于导入备份情景
        /// </summary>
        /// <param name="dataReader">数据列表读取器</param>
        public int ImportPaperRecordsWithoutDataContent(IDataReader dataReader)
        {
            // Passes the reduced field list, which leaves out DATA_CONTENT, to the same per-record
            // importer, so the blob column is not part of what is handed over.
            return ImportRecordsForEach(dataReader, "CBT_TR_PAPERS", TABLE_CBT_TR_PAPERS.GetFieldsWithoutDataContent());
        }

        /// <summary>
        /// 输出试卷数据
        /// </summary>
        /// <param name="testing">测试实例标识</param>
        public IDataReader ExportPaperRecordsByTesting(string testing)
        {
            // Selects every column, so the reader also carries DATA_CONTENT.
            string sql = "select * from CBT_TR_PAPERS where TESTING=@TESTING";
            DbCommand dbCommand = GetSqlStringCommand(this.Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            // The reader is returned open and is not wrapped in using; the caller owns it and must
            // dispose it.
            return Database.ExecuteReader(dbCommand);
        }

        /// <summary>
        /// 输出试卷数据,可控制是否输出数据内容,此操作用于导出备份情景
        /// </summary>
        /// <param name="testing">测试实例标识</param>
        public IDataReader ExportPaperRecordsWithoutDataContentByTesting(string testing)
        {
            // Builds the select list from GetFieldsWithoutDataContent instead of *, so the blob
            // column is never read; only column names are concatenated into the text, while
            // TESTING still travels as a parameter.
            string sql = "select " + TABLE_CBT_TR_PAPERS.GetFieldsWithoutDataContent().FormatDataFiledsNameWithSplitCOA() + " from CBT_TR_PAPERS where TESTING=@TESTING";
            DbCommand dbCommand = GetSqlStringCommand(this.Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            return Database.ExecuteReader(dbCommand);
        }

        /// <summary>
        /// 输出指定试卷内容
        /// </summary>
        /// <param name="testing">测试实例标识</param>
        /// <param name="paperSID">试卷标识</param>
        public IDataReader ExportPaperRecordsWithoutDataContentBySID(string testing, string paperSID)
        {
            // Narrows the export to one paper within one testing; a pair that matches nothing
            // yields a reader with no rows rather than an error.
            string sql = "select " + TABLE_CBT_TR_PAPERS.GetFieldsWithoutDataContent().FormatDataFiledsNameWithSplitCOA() + " from CBT_TR_PAPERS where PAPER_SID=@PAPER_SID and TESTING=@TESTING";
            DbCommand dbCommand = GetSqlStringCommand(this.Database, sql);
            // SQL Server binds parameters by name, so adding PAPER_SID before TESTING, the reverse
            // of their order in the statement, is harmless.
            Database.AddInParameter(dbCommand, "PAPER_SID", DbType.String, paperSID);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            return Database.ExecuteReader(dbCommand);
        }

        /// <summary>
        /// 删除试卷数据记录
        /// 警告：此操作会直接删除数据，请谨慎使用
        /// </summary>
        /// <param name="testing">测试实例标识</param>
        public int DeletePaperRecordsByTesting(string testing)
        {
            // Removes every paper row of the testing in one statement; the result is the affected
            // row count, 0 when nothing matched.
            string sql = "delete from CBT_TR_PAPERS where TESTING=@TESTING";
            DbCommand dbCommand = GetSqlStringCommand(this.Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            return Database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// 试卷插入操作
        /// </summary>
        /// <param name="entity">数据实体</param>
        /// <returns>插入实体的数量</returns>
        public int InsertTRPaper(CBT_TR_PAPER entity)
        {
            // CREATE_TIME comes from the server's getdate() rather than from any value the caller
            // supplies; ExecuteNonQuery returns the number of rows inserted.
            string sql = "insert into CBT_TR_PAPERS(PAPER_SID,TESTING,CREATE_TIME,NAME,CODE,ATTR_VALS,USING_STATE,EFFECTIVE_BEGIN_TIME,EFFECTIVE_END_TIME,DATA_NAME,DATA_CONTENT_USING_STATE,DATA_CONTENT) values(@PAPER_SID,@TESTING,getdate(),@NAME,@CODE,@ATTR_VALS,@USING_STATE,@EFFECTIVE_BEGIN_TIME,@EFFECTIVE_END_TIME,@DATA_NAME,@DATA_CONTENT_USING_STATE,@DATA_CONTENT)";
            DbCommand dbCommand = GetSqlStringCommand(this.Database, sql);
            Database.AddInParameter(dbCommand, "PAPER_SID", DbType.String, entity.PAPER_SID);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, entity.TESTING);
            Database.AddInParameter(dbCommand, "NAME", DbType.String, entity.NAME);
            Database.AddInParameter(dbCommand, "CODE", DbType.String, entity.CODE);
            Database.AddInParameter(dbCommand, "ATTR_VALS", DbType.String, entity.ATTR_VALS);
            Database.AddInParameter(dbCommand, "USING_STATE", DbType.Int32, entity.USING_STATE);
            // The effective dates go through SQLValue.FromDateTime before binding, unlike
            // UpdateTRPaperEffectiveTimeRangeBySID, which binds its DateTime arguments unchanged;
            // both paths write the same columns, so keep both in mind when changing how dates are
            // stored.
            Database.AddInParameter(dbCommand, "EFFECTIVE_BEGIN_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.EFFECTIVE_BEGIN_TIME));
            Database.AddInParameter(dbCommand, "EFFECTIVE_END_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.EFFECTIVE_END_TIME));
            Database.AddInParameter(dbCommand, "DATA_NAME", DbType.String, entity.DATA_NAME);
            //侵入：将数据状态转换数值
            Database.AddInParameter(dbCommand, "DATA_CONTENT_USING_STATE", DbType.Int32, entity.DATA_CONTENT_USING_STATE);
            // DATA_CONTENT is bound as DbType.Binary straight from the entity's byte array.
            Database.AddInParameter(dbCommand, "DATA_CONTENT", DbType.Binary, entity.DATA_CONTENT);
            return Database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// 试卷插入操作,可控制是否导入数据内容,此操作一般用于导入备份情景
        /// </summary>
        /// <param name="entity">数据实体</param>
        /// <returns>插入实体的数量</returns>
        public int InsertTRPaperWithoutDataContent(CBT_TR_PAPER entity)
        {
            // Matches InsertTRPaper except that DATA_CONTENT is absent from both the column and
            // the value lists, so the new row takes the column's default;
            // UpdateTRPaperDataContentBySID can fill it afterwards.
            string sql = "insert into CBT_TR_PAPERS(PAPER_SID,TESTING,CREATE_TIME,NAME,CODE,ATTR_VALS,USING_STATE,EFFECTIVE_BEGIN_TIME,EFFECTIVE_END_TIME,DATA_NAME,DATA_CONTENT_USING_STATE) values(@PAPER_SID,@TESTING,getdate(),@NAME,@CODE,@ATTR_VALS,@USING_STATE,@EFFECTIVE_BEGIN_TIME,@EFFECTIVE_END_TIME,@DATA_NAME,@DATA_CONTENT_USING_STATE)";
            DbCommand dbCommand = GetSqlStringCommand(this.Database, sql);
            Database.AddInParameter(dbCommand, "PAPER_SID", DbType.String, entity.PAPER_SID);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, entity.TESTING);
            Database.AddInParameter(dbCommand, "NAME", DbType.String, entity.NAME);
            Database.AddInParameter(dbCommand, "CODE", DbType.String, entity.CODE);
            Database.AddInParameter(dbCommand, "ATTR_VALS", DbType.String, entity.ATTR_VALS);
            Database.AddInParameter(dbCommand, "USING_STATE", DbType.Int32, entity.USING_STATE);
            Database.AddInParameter(dbCommand, "EFFECTIVE_BEGIN_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.EFFECTIVE_BEGIN_TIME));
            Database.AddInParameter(dbCommand, "EFFECTIVE_END_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.EFFECTIVE_END_TIME));
            Database.AddInParameter(dbCommand, "DATA_NAME", DbType.String, entity.DATA_NAME);
            //侵入：将数据状态转换数值
            Database.AddInParameter(dbCommand, "DATA_CONTENT_USING_STATE", DbType.Int32, entity.DATA_CONTENT_USING_STATE);
            return Database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// 更新试卷数据内容
        /// </summary>
        /// <param name="testing">测试实例标识</param>
        public int UpdateTRPaperDataContentBySID(string testing, string paperSID, byte[] dataContent)
        {
            // Only DATA_CONTENT changes; every other column, DATA_CONTENT_USING_STATE included,
            // keeps its value. Returns 0 when no row matches the testing and paper pair.
            string sql = "update CBT_TR_PAPERS set DATA_CONTENT=@DATA_CONTENT where TESTING=@TESTING and PAPER_SID=@PAPER_SID";
            DbCommand dbCommand = GetSqlStringCommand(this.Database, sql);
            Database.AddInParameter(dbCommand, "PAPER_SID", DbType.String, paperSID);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            Database.AddInParameter(dbCommand, "DATA_CONTENT", DbType.Binary, dataContent);
            return Database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// 更新试卷生效范围
        /// </summary>
        /// <param name="testing">测试实例标识</param>
        public int UpdateTRPaperEffectiveTimeRangeBySID(string testing, string paperSID, DateTime effectiveBeginTime, DateTime effectiveEndTime)
        {
            // Both bounds are written together in one statement; nothing here checks that the
            // begin time precedes the end time.
            string sql = "update CBT_TR_PAPERS set EFFECTIVE_BEGIN_TIME=@EFFECTIVE_BEGIN_TIME,EFFECTIVE_END_TIME=@EFFECTIVE_END_TIME where TESTING=@TESTING and PAPER_SID=@PAPER_SID";
            DbCommand dbCommand = GetSqlStringCommand(this.Database, sql);
            Database.AddInParameter(dbCommand, "PAPER_SID", DbType.String, paperSID);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            Database.AddInParameter(dbCommand, "EFFECTIVE_BEGIN_TIME", DbType.DateTime, effectiveBeginTime);
            Database.AddInParameter(dbCommand, "EFFECTIVE_END_TIME", DbType.DateTime, effectiveEndTime);
            return Database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// 删除试卷
        /// 警告：此操作会直接删除数据，请谨慎使用
        /// </summary>
        /// <param name="testing">测试实例标识</param>
        public int DeleteTRPaperBySID(string testing, string paperSID)
        {
            // Both keys must match, so a paper with the same SID under another testing is left in
            // place.
            string sql = "delete from CBT_TR_PAPERS where PAPER_SID=@PAPER_SID and TESTING=@TESTING";
            DbCommand dbCommand = GetSqlStringCommand(this.Database, sql);
            Database.AddInParameter(dbCommand, "PAPER_SID", DbType.String, paperSID);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            return Database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// 读取试卷
        /// </summary>
        /// <param name="testing">测试实例标识</param>
        public CBT_TR_PAPER LoadTRPaperBySID(string testing, string paperSID)
        {
            // Uses select *, so the entity built from this reader includes DATA_CONTENT.
            string sql = "select * from CBT_TR_PAPERS where PAPER_SID=@PAPER_SID and TESTING=@TESTING";
            DbCommand dbCommand = GetSqlStringCommand(this.Database, sql);
            Database.AddInParameter(dbCommand, "PAPER_SID", DbType.String, paperSID);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            using (IDataReader reader = Database.ExecuteReader(dbCommand))
            {
                // The entity is built while the reader is still open; the using block disposes the
                // reader once the return value has been produced.
                return CBT_TR_PAPER.MakeFromDataReader(reader);
            }
        }

        /// <summary>
        /// 读取试卷,可控制是否读取数据内容
        /// </summary>
        /// <param name="testing">测试实例标识</param>
        public CBT_TR_PAPER LoadTRPaperWithoutDataContentBySID(string testing, string paperSID)
        {
            string sql = "select " + TABLE_CBT_TR_PAPERS.GetFieldsWithoutDataContent().FormatDataFiledsNameWithSplitCOA() + " from CBT_TR_PAPERS where PAPER_SID=@PAPER_SID and TESTING=@TESTING";
            DbCommand dbCommand = GetSqlStringCommand(this.Database, sql);
            Database.AddInParameter(dbCommand, "PAPER_SID", DbType.String, paperSID);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            using (IDataReader reader = Database.ExecuteReader(dbCommand))
            {
                // Receives a reader whose rows lack the DATA_CONTENT column, which is why the
                // WithoutDataContent builder is used here.
                return CBT_TR_PAPER.MakeFromDataReaderWithoutDataContent(reader);
            }
        }

        /// <summary>
        /// 读取试卷
        /// 警告：读取大量的数据时，可能会引起数据库查询超时
        /// </summary>
        /// <param name="testing">测试实例标识</param>
        public List<CBT_TR_PAPER> LoadTRPapersBySIDs(string testing, IEnumerable<string> paperSIDs)
        {
            // Returns early on an empty set, because an empty in () list is not valid SQL. Count()
            // enumerates the sequence and the two helpers enumerate it again, so it must yield the
            // same items in the same order each time; a null sequence makes Count() throw
            // ArgumentNullException.
            if (paperSIDs.Count() == 0) return new List<CBT_TR_PAPER>();

            // Each SID gets its own numbered placeholder instead of being pasted into the text.
            // For SIDs a, b and c the clause reads in (@PAPER_SID_0,@PAPER_SID_1,@PAPER_SID_2),
            // and AddPaperSIDParams then binds a, b and c to those names.
            string sql = "select * from CBT_TR_PAPERS where TESTING=@TESTING and PAPER_SID in (" + FormatPaperSIDParams(paperSIDs) + ")";
            DbCommand dbCommand = GetSqlStringCommand(this.Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            AddPaperSIDParams(dbCommand, paperSIDs);
            using (IDataReader reader = Database.ExecuteReader(dbCommand))
            {
                return CBT_TR_PAPER.MakeAllFromDataReader(reader);
            }
        }

        /// <summary>
        /// 读取试卷,可控制是否读取数据内容
        /// </summary>
        /// <param name="testing">测试实例标识</param>
        public Dictionary<string, CBT_TR_PAPER> LoadTRPapersWithoutDataContentBySIDs(string testing, IEnumerable<string> paperSIDs)
        {
            // Created before the empty check so the early return still gives an empty dictionary
            // rather than null.
            Dictionary<string, CBT_TR_PAPER> result = new Dictionary<string, CBT_TR_PAPER>();

            if (paperSIDs.Count() == 0) return result;

            string sql = "select " + TABLE_CBT_TR_PAPERS.GetFieldsWithoutDataContent().FormatDataFiledsNameWithSplitCOA() + " from CBT_TR_PAPERS where TESTING=@TESTING and PAPER_SID in (" + FormatPaperSIDParams(paperSIDs) + ")";
            DbCommand dbCommand = GetSqlStringCommand(this.Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            AddPaperSIDParams(dbCommand, paperSIDs);
            using (IDataReader reader = Database.ExecuteReader(dbCommand))
            {
                // Rows are read one at a time here instead of through a MakeAll helper, because
                // each result has to be keyed by its PAPER_SID.
                while (reader.Read())
                {
                    CBT_TR_PAPER paper = CBT_TR_PAPER.ReadFromDataReaderWithoutDataContent(reader);
                    // Dictionary.Add throws ArgumentException if two returned rows share a
                    // PAPER_SID; SIDs that were requested but not found are simply absent as keys.
                    result.Add(paper.PAPER_SID, paper);
                }
            }
            return result;
        }

        /// <summary>
        /// 读取试卷
        /// 警告：读取大量的数据时，可能会引起数据库查询超时
        /// </summary>
        /// <param name="testing">测试实例标识</param>
        public List<CBT_TR_PAPER> LoadTRPapersByTesting(string testing)
        {
            // Returns every paper of the testing together with its DATA_CONTENT, which is why the
            // summary warns about large reads.
            string sql = "select * from CBT_TR_PAPERS where TESTING=@TESTING";
            DbCommand dbCommand = GetSqlStringCommand(this.Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            using (IDataReader reader = Database.ExecuteReader(dbCommand))
            {
                return CBT_TR_PAPER.MakeAllFromDataReader(reader);
            }
        }

        /// <summary>
        /// 读取试卷,可控制是否读取数据内容
        /// </summary>
        /// <param name="testing">测试实例标识</param>
        public List<CBT_TR_PAPER> LoadTRPapersWithoutDataContentByTesting(string testing)
        {
            // Same testing-wide scope as LoadTRPapersByTesting, but the reduced column list keeps
            // the blob out of both the query and the entities.
            string sql = "select " + TABLE_CBT_TR_PAPERS.GetFieldsWithoutDataContent().FormatDataFiledsNameWithSplitCOA() + " from CBT_TR_PAPERS where TESTING=@TESTING";
            DbCommand dbCommand = GetSqlStringCommand(this.Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            using (IDataReader reader = Database.ExecuteReader(dbCommand))
            {
                return CBT_TR_PAPER.MakeAllFromDataReaderWithoutDataContent(reader);
            }
        }

        /// <summary>
        /// 读取试卷内容
        /// </summary>
        /// <param name="testing">测试实例标识</param>
        public byte[] LoadTRPaperDataContentBySID(string testing, string paperSID)
        {
            // Fetches only the blob column, and SQLValue.MakeFieldFromDataReader pulls the
            // DATA_CONTENT value out of this reader as a byte array.
            string sql = "select DATA_CONTENT from CBT_TR_PAPERS where PAPER_SID=@PAPER_SID and TESTING=@TESTING";
            DbCommand dbCommand = GetSqlStringCommand(this.Database, sql);
            Database.AddInParameter(dbCommand, "PAPER_SID", DbType.String, paperSID);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            using (IDataReader reader = Database.ExecuteReader(dbCommand))
            {
                return SQLValue.MakeFieldFromDataReader<byte[]>(reader, "DATA_CONTENT");
            }
        }

        /// <summary>
        /// 读取制定编号的试卷数量，一般用于检测编号占用情况
        /// </summary>
        /// <param name="testing">测试实例标识</param>
        public int LoadTRPaperCountBySID(string testing, string paperSID)
        {
            // count(*) returns one row, so ExecuteScalar yields a value that Convert.ToInt32 turns
            // into the match count; a result above 0 means the SID is already taken in this
            // testing.
            string sql = "select count(*) from CBT_TR_PAPERS where PAPER_SID=@PAPER_SID and TESTING=@TESTING";
            DbCommand dbCommand = GetSqlStringCommand(this.Database, sql);
            Database.AddInParameter(dbCommand, "PAPER_SID", DbType.String, paperSID);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            return Convert.ToInt32(Database.ExecuteScalar(dbCommand));
        }

        /// <summary>
        /// 读取指定测试实例中添加的所有试卷标识集
        /// </summary>
        /// <param name="testing">测试实例</param>
        public List<string> LoadTRPaperSidsByTesting(string testing)
        {
            // Selects all columns, but only PAPER_SID is taken from the reader below.
            string sql = "select * from CBT_TR_PAPERS where TESTING=@TESTING";
            DbCommand dbCommand = GetSqlStringCommand(this.Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            using (IDataReader reader = Database.ExecuteReader(dbCommand))
            {
                // SQLValue.MakeFieldAllFromDataReader gathers the PAPER_SID values from the reader
                // into the returned list.
                return SQLValue.MakeFieldAllFromDataReader<string>(reader, "PAPER_SID");
            }
        }

        /// <summary>
        /// Builds only the placeholder text, so the SID values never enter the SQL string. The
        /// index supplied by Select numbers the placeholders from 0 in enumeration order, and
        /// AddPaperSIDParams must reproduce that order.
        /// </summary>
        private static string FormatPaperSIDParams(IEnumerable<string> paperSIDs)
        {
            return string.Join(",", paperSIDs.Select((paperSID, index) => "@PAPER_SID_" + index));
        }

        /// <summary>
        /// Binds values to the names made by FormatPaperSIDParams: the counter starts at 0 and
        /// rises by one per SID, so the n-th item enumerated binds to PAPER_SID_n. Duplicate SIDs
        /// each get their own parameter, and the in list still matches each row at most once.
        /// </summary>
        private void AddPaperSIDParams(DbCommand dbCommand, IEnumerable<string> paperSIDs)
        {
            int index = 0;
            foreach (string paperSID in paperSIDs)
            {
                // The name leaves out the '@' used in the SQL text, in the same way as every other
                // parameter added in this class.
                Database.AddInParameter(dbCommand, "PAPER_SID_" + index, DbType.String, paperSID);
                index++;
            }
        }
    }
}
