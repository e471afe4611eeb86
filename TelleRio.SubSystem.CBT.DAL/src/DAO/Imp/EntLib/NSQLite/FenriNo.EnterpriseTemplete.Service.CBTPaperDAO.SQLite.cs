/*
 * Data access for paper records in the CBT_TR_PAPES table on SQLite, keyed by the pair of a
 * TESTING batch value and a PAPER_SID. Every operation builds a SQL string, binds values through
 * Database.AddInParameter inside a callback, and hands both to the inherited ExecuteNonQueryBySql,
 * ExecuteReaderBySql or ExecuteScalarBySql helpers. The methods come in two families: one reads or
 * writes the binary DATA_CONTENT column with the rest of the row, and the other uses the
 * GetFieldsWithoutDataContent column list so that content can be moved separately. Load methods
 * map and close their readers themselves, while Export methods return an open reader that the
 * caller must dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data;
using System.Data.Common;

using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.Struct;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// Implements both the paper DAO interface and the record import interface on one object, so
    /// the import helpers and the CRUD queries share the same base connection and Database
    /// instance.
    /// </summary>
    public class EntLibSQLiteCBTTRPaperDAO : EntLibSQLiteDAO, ICBTTRPaperDAO,ICBTRecordImport
    {
        /// <summary>
        /// The connection string is passed unchanged to the base class, which owns the Database
        /// object that every method below uses to add parameters.
        /// </summary>
        public EntLibSQLiteCBTTRPaperDAO(string connectionString) : base(connectionString) { }

        /// <summary>
        /// 导入成绩原卷记录
        /// </summary>
        /// <returns>返回记录数</returns>
        public int ImportPaperRecords(IDataReader dataReader)
        {
            // Passes the full column list from TABLE_CBT_TR_PAPERS.GetFields(), DATA_CONTENT
            // included, to the base row-by-row import helper; the returned count comes from that
            // helper.
            return ImportRecordsForEach(dataReader, "CBT_TR_PAPES", TABLE_CBT_TR_PAPERS.GetFields());
        }

        public int ImportPaperRecordsForBatch(IDataReader dataReader)
        {
            // Same table and full column list as ImportPaperRecords; the only difference is that
            // the base batch import helper is used instead of the per-row one.
            return ImportRecordsForBatch(dataReader, "CBT_TR_PAPES", TABLE_CBT_TR_PAPERS.GetFields());
        }

        /// <summary>
        /// 导出成绩原卷记录
        /// </summary>
        /// <returns>返回数据读取器</returns>
        public IDataReader ExportPaperRecordsByTesting(string testing)
        {
            // Selects every column, so the exported reader carries DATA_CONTENT and pairs with the
            // full-column import methods above.
            string sql = "select * from CBT_TR_PAPES where TESTING=@TESTING";

            // The reader is returned without a using block, so it stays open and the caller must
            // close or dispose it once the rows are read.
            return ExecuteReaderBySql(
                sql,
                command => Database.AddInParameter(command, "TESTING", DbType.String, testing)
                );
        }

        /// <summary>
        /// 删除考试批次下的所有成绩原卷
        /// </summary>
        /// <param name="testing">考试批次</param>
        /// <returns></returns>
        public int DeletePaperRecordsByTesting(string testing)
        {
            // Removes every paper in the batch regardless of PAPER_SID; if no rows match, nothing
            // is deleted.
            string sql = "delete from CBT_TR_PAPES where TESTING=@TESTING";
            return ExecuteNonQueryBySql(
                sql,
                command =>
                {
                    Database.AddInParameter(command, "TESTING", DbType.String, testing);
                }
                );
        }


        /// <summary>
        /// 插入考试成绩原卷试卷信息
        /// </summary>
        public int InsertTRPaper(CBT_TR_PAPER entity) 
        {
            // CREATE_TIME is not bound from the entity but filled by the getdate() call written
            // into the SQL, so any CREATE_TIME value on the entity is ignored.
            string sql = "insert into CBT_TR_PAPES(PAPER_SID,TESTING,CREATE_TIME,NAME,CODE,ATTR_VALS,USING_STATE,EFFECTIVE_BEGIN_TIME,EFFECTIVE_END_TIME,DATA_NAME,DATA_CONTENT_USING_STATE,DATA_CONTENT) values(@PAPER_SID,@TESTING,getdate(),@NAME,@CODE,@ATTR_VALS,@USING_STATE,@EFFECTIVE_BEGIN_TIME,@EFFECTIVE_END_TIME,@DATA_NAME,@DATA_CONTENT_USING_STATE,@DATA_CONTENT)";

            return ExecuteNonQueryBySql(
                sql,
                command =>
                 {
                     // Each parameter name here must match an @name placeholder in the SQL above;
                     // if a placeholder is added without a matching AddInParameter call, the
                     // command has no value for it.
                     Database.AddInParameter(command, "PAPER_SID", DbType.String, entity.PAPER_SID);
                     Database.AddInParameter(command, "TESTING", DbType.String, entity.TESTING);
                     Database.AddInParameter(command, "NAME", DbType.String, entity.NAME);
                     Database.AddInParameter(command, "CODE", DbType.String, entity.CODE);
                     Database.AddInParameter(command, "ATTR_VALS", DbType.String, entity.ATTR_VALS);
                     Database.AddInParameter(command, "USING_STATE", DbType.Int32, entity.USING_STATE);
                     // Both effective times are wrapped by SQLValue.FromDateTime before binding,
                     // whereas USING_STATE and the other scalar fields are bound directly from the
                     // entity.
                     Database.AddInParameter(command, "EFFECTIVE_BEGIN_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.EFFECTIVE_BEGIN_TIME));
                     Database.AddInParameter(command, "EFFECTIVE_END_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.EFFECTIVE_END_TIME));
                     Database.AddInParameter(command, "DATA_NAME", DbType.String, entity.DATA_NAME);
                     Database.AddInParameter(command, "DATA_CONTENT_USING_STATE", DbType.Int32, entity.DATA_CONTENT_USING_STATE);
                     // The content bytes are bound as DbType.Binary in the same insert, so this
                     // one statement writes the whole row.
                     Database.AddInParameter(command, "DATA_CONTENT", DbType.Binary, entity.DATA_CONTENT);
                 }
            );
        }
        /// <summary>
        /// 删除记录
        /// </summary>
        /// 
        public int DeleteTRPaperBySID(
            string testing,
            string paperSID)
        {
            // Both keys are required, so a PAPER_SID that exists only under another TESTING value
            // is left untouched.
            string sql = "delete from CBT_TR_PAPES where PAPER_SID=@PAPER_SID and TESTING=@TESTING";

            return ExecuteNonQueryBySql(
                sql,
                command =>
                {
                    Database.AddInParameter(command,"PAPER_SID",DbType.String,paperSID);
                    Database.AddInParameter(command,"TESTING",DbType.String,testing);
                }              
            );
        }

        /// <summary>
        /// 读取记录
        /// </summary>
        /// 
        public CBT_TR_PAPER LoadTRPaperBySID(
            string testing,
            string paperSID)
        {
            // Reads all columns for the one matching row; the mapping below decides what is
            // returned when no row matches.
            string sql = "select * from CBT_TR_PAPES where PAPER_SID=@PAPER_SID and TESTING=@TESTING";

            using (var reader = ExecuteReaderBySql(
                sql,
                command =>
                {
                    Database.AddInParameter(command, "PAPER_SID", DbType.String, paperSID);
                    Database.AddInParameter(command, "TESTING", DbType.String, testing);
                }
            ))
            {
                // The mapping runs inside the using block because the reader is disposed as soon
                // as the method returns.
                return CBT_TR_PAPER.MakeFromDataReader(reader);
            }
        }

        /// <summary>
        /// 获取多个考试成绩原卷（批量）
        /// </summary>
        public List<CBT_TR_PAPER> LoadTRPapersBySIDs(
            string testing,
            IEnumerable<string> paperSIDs)
        {
            // An empty input returns a fresh empty list before any SQL is built, which also avoids
            // producing an empty "in ()" clause; Count() on a null sequence throws
            // ArgumentNullException.
            if (paperSIDs.Count() == 0) return new List<CBT_TR_PAPER>();
            var sidList = paperSIDs.ToList();
            // Builds one numbered placeholder per SID; for three SIDs the clause becomes "in
            // (@PAPER_SID0,@PAPER_SID1,@PAPER_SID2)", and the list length sets how many parameters
            // the statement holds.
            string sql = "select * from CBT_TR_PAPES where TESTING=@TESTING and PAPER_SID in (" + string.Join(",", sidList.Select((sid, index) => "@PAPER_SID" + index)) + ")";

            using (var reader = ExecuteReaderBySql(
                sql,
                command =>
                {
                    Database.AddInParameter(command, "TESTING", DbType.String, testing);
                    // The loop index must produce the same names as the Select index above, so
                    // PAPER_SID0 binds sidList[0], PAPER_SID1 binds sidList[1], and so on; sidList
                    // is materialised once so both passes see the same order.
                    for (int index = 0; index < sidList.Count; index++)
                    {
                        Database.AddInParameter(command, "PAPER_SID" + index, DbType.String, sidList[index]);
                    }
                }
            ))
            {
                // Rows come back in whatever order the database returns them, not in the order of
                // paperSIDs, and a SID with no row simply has no entry.
                return CBT_TR_PAPER.MakeAllFromDataReader(reader);
            }
        }



        /// <summary>
        /// 获取考试批次下的所有考试试卷
        /// </summary>
        public List<CBT_TR_PAPER> LoadTRPapersByTesting(string testing)
        {
            // Selects all columns, DATA_CONTENT included, for every paper in the batch.
            string sql = "select * from CBT_TR_PAPES where TESTING=@TESTING";

            using (var reader = ExecuteReaderBySql(
                sql,
                command =>
                {
                    Database.AddInParameter(command, "TESTING", DbType.String, testing);
                }
            ))
            {
                return CBT_TR_PAPER.MakeAllFromDataReader(reader);
            }
        }

        /// <summary>
        /// 判断记录是否存在
        /// </summary>
        /// 
        public int LoadTRPaperCountBySID(
            string testing,
            string paperSID)
        {
            // count(*) returns 0 when nothing matches, so callers can test the result against zero
            // to check existence.
            string sql = "select count(*) from CBT_TR_PAPES where PAPER_SID=@PAPER_SID and TESTING=@TESTING";

            // Convert.ToInt32 turns the boxed scalar into an int whatever integer type the
            // provider returns; one matching row yields 1.
            return Convert.ToInt32(ExecuteScalarBySql(
                sql,
                command =>
                {
                    Database.AddInParameter(command, "PAPER_SID", DbType.String, paperSID);
                    Database.AddInParameter(command, "TESTING", DbType.String, testing);
                }
            ));
        }

        /// <summary>
        /// 导入考试成绩原卷记录
        /// </summary>
        /// <returns>返回记录数</returns>
        public int ImportPaperRecordsWithoutDataContent(IDataReader dataReader)
        {
            // Uses the same GetFieldsWithoutDataContent list as the export queries below, so a
            // reader from those exports lines up column for column with this import.
            return ImportRecordsForEach(dataReader, "CBT_TR_PAPES", TABLE_CBT_TR_PAPERS.GetFieldsWithoutDataContent());
        }

        /// <summary>
        /// 导出考试批次下的所有考试试卷记录
        /// </summary>
        /// <returns>返回数据读取器</returns>
        public IDataReader ExportPaperRecordsWithoutDataContentByTesting(string testing)
        {
            // The column list is produced by FormatDataFiledsNameWithSplitCOA from the same field
            // set that the without-content import uses; the returned reader must be disposed by
            // the caller.
            string sql = "select " + TABLE_CBT_TR_PAPERS.GetFieldsWithoutDataContent().FormatDataFiledsNameWithSplitCOA() + " from CBT_TR_PAPES where TESTING=@TESTING";

            return ExecuteReaderBySql(
                sql,
                command => Database.AddInParameter(command, "TESTING", DbType.String, testing)
                );
        }
        /// <summary>
        /// 导出指定的考试试卷记录
        /// </summary>
        /// <returns>返回数据读取器</returns>
        public IDataReader ExportPaperRecordsWithoutDataContentBySID(string testing, string paperSID)
        {
            // Same column list as the batch export, narrowed to one paper by both keys; the open
            // reader again passes to the caller.
            string sql = "select " + TABLE_CBT_TR_PAPERS.GetFieldsWithoutDataContent().FormatDataFiledsNameWithSplitCOA() + " from CBT_TR_PAPES where PAPER_SID=@PAPER_SID and TESTING=@TESTING";

            return ExecuteReaderBySql(
                sql,
                command =>
                {
                    Database.AddInParameter(command, "PAPER_SID", DbType.String, paperSID);
                    Database.AddInParameter(command, "TESTING", DbType.String, testing);
                }
                );
        }

        /// <summary>
        /// 插入考试成绩原卷试卷信息
        /// </summary>
        public int InsertTRPaperWithoutDataContent(CBT_TR_PAPER entity)
        {
            // Leaves DATA_CONTENT out of both the column list and the values, so the row is
            // created without content; UpdateTRPaperDataContentBySID can fill it in afterwards.
            string sql = "insert into CBT_TR_PAPES(PAPER_SID,TESTING,CREATE_TIME,NAME,CODE,ATTR_VALS,USING_STATE,EFFECTIVE_BEGIN_TIME,EFFECTIVE_END_TIME,DATA_NAME,DATA_CONTENT_USING_STATE) values(@PAPER_SID,@TESTING,getdate(),@NAME,@CODE,@ATTR_VALS,@USING_STATE,@EFFECTIVE_BEGIN_TIME,@EFFECTIVE_END_TIME,@DATA_NAME,@DATA_CONTENT_USING_STATE)";

            return ExecuteNonQueryBySql(
                sql,
                command =>
                {
                    Database.AddInParameter(command, "PAPER_SID", DbType.String, entity.PAPER_SID);
                    Database.AddInParameter(command, "TESTING", DbType.String, entity.TESTING);
                    Database.AddInParameter(command, "NAME", DbType.String, entity.NAME);
                    Database.AddInParameter(command, "CODE", DbType.String, entity.CODE);
                    Database.AddInParameter(command, "ATTR_VALS", DbType.String, entity.ATTR_VALS);
                    Database.AddInParameter(command, "USING_STATE", DbType.Int32, entity.USING_STATE);
                    Database.AddInParameter(command, "EFFECTIVE_BEGIN_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.EFFECTIVE_BEGIN_TIME));
                    Database.AddInParameter(command, "EFFECTIVE_END_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.EFFECTIVE_END_TIME));
                    Database.AddInParameter(command, "DATA_NAME", DbType.String, entity.DATA_NAME);
                    Database.AddInParameter(command, "DATA_CONTENT_USING_STATE", DbType.Int32, entity.DATA_CONTENT_USING_STATE);
                }
            );
        }

        /// <summary>
        /// 更新试卷原件
        /// </summary>
        public int UpdateTRPaperDataContentBySID(
            string testing,
            string paperSID,
            byte[] dataContent)
        {
            // Changes only DATA_CONTENT for the row matched by both keys; when no row matches, the
            // statement changes nothing.
            string sql = "update CBT_TR_PAPES set DATA_CONTENT=@DATA_CONTENT where TESTING=@TESTING and PAPER_SID=@PAPER_SID";

            return ExecuteNonQueryBySql(
                sql,
                command =>
                {
                    // The parameters are added in a different order from the placeholders in the
                    // SQL; they are matched to the SQL by name.
                    Database.AddInParameter(command, "PAPER_SID", DbType.String, paperSID);
                    Database.AddInParameter(command, "TESTING", DbType.String, testing);
                    Database.AddInParameter(command, "DATA_CONTENT", DbType.Binary, dataContent);
                }
            );
        }


        /// <summary>
        /// 更新试卷有效时间范围
        /// </summary>
        public int UpdateTRPaperEffectiveTimeRangeBySID(
            string testing,
            string paperSID,
            DateTime effectiveBeginTime,
            DateTime effectiveEndTime)
        {
            // Overwrites both time bounds in one statement, so a caller that wants to change only
            // one must pass the current value of the other.
            string sql = "update CBT_TR_PAPES set EFFECTIVE_BEGIN_TIME=@EFFECTIVE_BEGIN_TIME,EFFECTIVE_END_TIME=@EFFECTIVE_END_TIME where TESTING=@TESTING and PAPER_SID=@PAPER_SID";

            return ExecuteNonQueryBySql(
                sql,
                command =>
                {
                    Database.AddInParameter(command, "PAPER_SID", DbType.String, paperSID);
                    Database.AddInParameter(command, "TESTING", DbType.String, testing);
                    // These two DateTime values are bound as passed, without the
                    // SQLValue.FromDateTime wrapping used by the insert methods.
                    Database.AddInParameter(command,"EFFECTIVE_BEGIN_TIME",DbType.DateTime,effectiveBeginTime);
                    Database.AddInParameter(command,"EFFECTIVE_END_TIME",DbType.DateTime,effectiveEndTime);
                }
            );


        }

        /// <summary>
        /// 读取记录
        /// </summary>
        /// 
        public CBT_TR_PAPER LoadTRPaperWithoutDataContentBySID(
            string testing,
            string paperSID)
        {
            // Reads one row without DATA_CONTENT and maps it with the matching WithoutDataContent
            // factory, so the column list and the mapper have to stay in step.
            string sql = "select " + TABLE_CBT_TR_PAPERS.GetFieldsWithoutDataContent().FormatDataFiledsNameWithSplitCOA() + " from CBT_TR_PAPES where PAPER_SID=@PAPER_SID and TESTING=@TESTING";

            using (var reader = ExecuteReaderBySql(
                sql,
                command =>
                {
                    Database.AddInParameter(command, "PAPER_SID", DbType.String, paperSID);
                    Database.AddInParameter(command, "TESTING", DbType.String, testing);
                }
            ))
            {
                // Mapping happens before the using block disposes the reader.
                return CBT_TR_PAPER.MakeFromDataReaderWithoutDataContent(reader);
            }
        }
        /// <summary>
        /// 获取多个考试成绩原卷（批量）
        /// </summary>
        public Dictionary<string,CBT_TR_PAPER> LoadTRPapersWithoutDataContentBySIDs(
            string testing,
            IEnumerable<string> paperSIDs)
        {
            var dict = new Dictionary<string, CBT_TR_PAPER>();
            // The empty dictionary is created first so that both the empty-input path and the
            // normal path return the same kind of object.
            if (paperSIDs.Count() == 0) return dict;
            var sidList = paperSIDs.ToList();
            // Uses the same numbered placeholder scheme as LoadTRPapersBySIDs, but selects only
            // the non-content columns.
            string sql = "select " + TABLE_CBT_TR_PAPERS.GetFieldsWithoutDataContent().FormatDataFiledsNameWithSplitCOA() + " from CBT_TR_PAPES where TESTING=@TESTING and PAPER_SID in (" + string.Join(",", sidList.Select((sid, index) => "@PAPER_SID" + index)) + ")";
            using (var reader = ExecuteReaderBySql(
                sql,
                command =>
                {
                    Database.AddInParameter(command, "TESTING", DbType.String, testing);
                    for (int index = 0; index < sidList.Count; index++)
                    {
                        Database.AddInParameter(command, "PAPER_SID" + index, DbType.String, sidList[index]);
                    }
                }
            ))
            {
                // Reads rows one at a time with ReadFromDataReaderWithoutDataContent instead of a
                // Make* helper, so each entity can be keyed by its own PAPER_SID.
                while (reader.Read())
                {
                    var entity = CBT_TR_PAPER.ReadFromDataReaderWithoutDataContent(reader);
                    // Dictionary.Add throws ArgumentException if two returned rows share a
                    // PAPER_SID; SIDs requested but not found have no key.
                    dict.Add(entity.PAPER_SID, entity);
                }
                return dict;
            }
        }
        /// <summary>
        /// 获取考试批次下的所有考试试卷
        /// </summary>
        public List<CBT_TR_PAPER> LoadTRPapersWithoutDataContentByTesting(string testing)
        {
            // Batch-wide load that leaves out DATA_CONTENT, mapped into a list by
            // MakeAllFromDataReaderWithoutDataContent.
            string sql = "select " + TABLE_CBT_TR_PAPERS.GetFieldsWithoutDataContent().FormatDataFiledsNameWithSplitCOA() + " from CBT_TR_PAPES where TESTING=@TESTING";

            using (var reader = ExecuteReaderBySql(
                sql,
                command =>
                {
                    Database.AddInParameter(command, "TESTING", DbType.String, testing);
                }
            ))
            {
                return CBT_TR_PAPER.MakeAllFromDataReaderWithoutDataContent(reader);
            }
        }
        /// <summary>
        /// 读取记录
        /// </summary>
        /// 
        public byte[] LoadTRPaperDataContentBySID(
            string testing,
            string paperSID)
        {
            // Fetches only the content column for one paper, the counterpart of the
            // without-content loads above.
            string sql = "select DATA_CONTENT from CBT_TR_PAPES where PAPER_SID=@PAPER_SID and TESTING=@TESTING";

            using (var reader = ExecuteReaderBySql(
                sql,
                command =>
                {
                    Database.AddInParameter(command, "PAPER_SID", DbType.String, paperSID);
                    Database.AddInParameter(command, "TESTING", DbType.String, testing);
                }
            ))
            {
                // The single DATA_CONTENT field is pulled out as a byte array by the generic
                // SQLValue helper before the reader is disposed.
                return SQLValue.MakeFieldFromDataReader<byte[]>(reader, "DATA_CONTENT");
            }
        }

        /// <summary>
        /// 获取考试批次下的所有考试试卷PaperSID
        /// </summary>
        public List<string> LoadTRPaperSidsByTesting(string testing)
        {
            // Selects every column for the batch, but only PAPER_SID is read from each row below.
            string sql = "select * from CBT_TR_PAPES where TESTING=@TESTING";
            using (var reader = ExecuteReaderBySql(
                sql,
                command =>
                {
                    Database.AddInParameter(command, "TESTING", DbType.String, testing);
                }
            ))
            {
                // SQLValue.MakeFieldAllFromDataReader collects the PAPER_SID value from each row
                // into a list of strings.
                return SQLValue.MakeFieldAllFromDataReader<string>(reader, "PAPER_SID");
            }
        }
    }
}
