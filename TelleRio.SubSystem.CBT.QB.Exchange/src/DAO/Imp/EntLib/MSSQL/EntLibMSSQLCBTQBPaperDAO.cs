/*
 * Reads and writes the CBT_QB_PAPERS table on SQL Server through the Enterprise Library Database
 * object. Export and delete work by course version or by paper SID plus version. Each of those
 * methods treats a null or empty divVal as the NULL version and switches its WHERE clause so that
 * it matches DIV_VAL IS NULL. Inserts run one command per entity, and LoadPaperBySID builds a
 * single entity from the first matching result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data;
using System.Data.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// 基于EntLib的针对MSSQL的CBT_QB_PAPER表数据访问对象
    /// </summary>
    public class EntLibMSSQLCBTQBPaperDAO : EntLibMSSQLDAO, ICBTQBPaperDAO
    {
        #region 构造和析造
        /// <summary>
        /// 构造初始化对象
        /// </summary>
        /// <param name="connectionString">数据库连接字符串</param>
        public EntLibMSSQLCBTQBPaperDAO(string connectionString)
            : base(connectionString) {
        }
        #endregion

        #region 导入方法
        /// <summary>
        /// 导入试卷数据
        /// </summary>
        /// <param name="dataReader">数据读取器</param>
        /// <returns>导入记录条数</returns>
        public int ImportPaperRecords(IDataReader dataReader) {
            // GetFields supplies the column list, and the count comes from the base import helper.
            return ImportRecordsForEach(dataReader, TABLE_CBT_QB_PAPERS.TABLE_NAME, TABLE_CBT_QB_PAPERS.GetFields());
        }
        #endregion

        #region 导出方法
        /// <summary>
        /// 根据指定的课程版本号导出对应的数据
        /// </summary>
        /// <param name="divVal">课程版本号</param>
        /// <returns>数据读取器</returns>
        public IDataReader ExportPaperRecordsByDivVal(string divVal) {
            // A null or empty divVal must become "is NULL", because "DIV_VAL=@DIV_VAL" can never
            // match a NULL column.
            bool isEmptyDivVal = string.IsNullOrEmpty(divVal);
            string sql = "select * from CBT_QB_PAPERS";
            // For example, divVal "V1" gives "select * from CBT_QB_PAPERS where DIV_VAL=@DIV_VAL"
            // with @DIV_VAL set to "V1", and null gives "... where DIV_VAL is NULL" with no
            // parameter.
            sql += (isEmptyDivVal ? " where DIV_VAL is NULL" : " where DIV_VAL=@DIV_VAL");
            DbCommand cmd = GetSqlStringCommand(Database, sql);
            // The parameter is added only when the SQL text contains @DIV_VAL, which keeps the
            // command's parameters matching its placeholders.
            if (!isEmptyDivVal) { Database.AddInParameter(cmd, "DIV_VAL", DbType.String, divVal); }
            // The open reader passes to the caller, who must dispose it.
            return Database.ExecuteReader(cmd);
        }

        /// <summary>
        /// 根据指定的试卷SID及课程版本号导出对应的数据
        /// </summary>
        /// <param name="paperSID">试卷SID</param>
        /// <param name="divVal">课程版本号</param>
        /// <returns>数据读取器</returns>
        public IDataReader ExportPaperRecordsBySID(string paperSID, string divVal) {
            bool isEmptyDivVal = string.IsNullOrEmpty(divVal);
            string sql = "select * from CBT_QB_PAPERS";
            // SID is always a parameter, and DIV_VAL follows the same null or empty switch as the
            // version export.
            sql += (isEmptyDivVal ? " where SID=@SID and  DIV_VAL is NULL" : " where SID=@SID and DIV_VAL=@DIV_VAL");
            DbCommand cmd = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(cmd, "SID", DbType.String, paperSID);
            // The parameter is added only in the branch whose SQL text references @DIV_VAL.
            if (!isEmptyDivVal) { Database.AddInParameter(cmd, "DIV_VAL", DbType.String, divVal); }
            return Database.ExecuteReader(cmd);
        }
        #endregion

        #region 删除方法
        /// <summary>
        /// 删除指定的课程版本的试卷数据
        /// </summary>
        /// <param name="divVal">课程版本号</param>
        /// <returns>删除记录条数</returns>
        public int DeletePaperRecordsByDivVal(string divVal) {
            bool isEmptyDivVal = string.IsNullOrEmpty(divVal);
            // Choosing the clause this way lets the NULL-version papers be deleted too, which an
            // "=" comparison could not reach.
            string sql = "delete from CBT_QB_PAPERS" + (isEmptyDivVal ? " where DIV_VAL is NULL" : " where DIV_VAL=@DIV_VAL");
            DbCommand cmd = GetSqlStringCommand(Database, sql);
            // The parameter is skipped for a null or empty divVal because the "is NULL" text has
            // no placeholder for it.
            if (!isEmptyDivVal) { Database.AddInParameter(cmd, TABLE_CBT_QB_PAPERS.FIELD_DIV_VAL, DbType.String, divVal); }
            return Database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// 删除指定的SID及课程版本对应的试卷数据
        /// </summary>
        /// <param name="paperSID">试卷SID</param>
        /// <param name="divVal">课程版本号</param>
        /// <returns>删除记录条数</returns>
        public int DeletePaperBySID(string paperSID, string divVal) {
            bool isEmptyDivVal = string.IsNullOrEmpty(divVal);
            // This removes only the rows with this SID in the given version, and a paper with the
            // same SID in another version is left alone.
            string sql = "delete from CBT_QB_PAPERS" + (isEmptyDivVal ? " where SID=@SID and DIV_VAL is NULL" : " where SID=@SID and DIV_VAL=@DIV_VAL");
            DbCommand cmd = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(cmd, TABLE_CBT_QB_PAPERS.FIELD_SID, DbType.String, paperSID);
            if (!isEmptyDivVal) { Database.AddInParameter(cmd, TABLE_CBT_QB_PAPERS.FIELD_DIV_VAL, DbType.String, divVal); }
            // The result is 0 when no paper matches, so callers can tell whether anything was
            // deleted.
            return Database.ExecuteNonQuery(cmd);
        }
        #endregion

        #region 增加方法
        /// <summary>
        /// 插入实体对象数据
        /// </summary>
        /// <param name="entities">实体对象集合</param>
        /// <returns>插入记录条数</returns>
        public int InsertPapers(IEnumerable<CBT_QB_PAPER> entities) {
            string sql = "insert into CBT_QB_PAPERS(SID,NAME,PAGE_COUNT,SECTION_COUNT,SETTING_XML,DIV_VAL) values(@SID,@NAME,@PAGE_COUNT,@SECTION_COUNT,@SETTING_XML,@DIV_VAL)";
            int totalCount = 0;
            // A fresh command is built per paper and the affected counts are added up, so an empty
            // collection returns 0.
            foreach (CBT_QB_PAPER e in entities) {
                DbCommand cmd = GetSqlStringCommand(Database, sql);
                Database.AddInParameter(cmd, TABLE_CBT_QB_PAPERS.FIELD_SID, DbType.String, e.SID);
                Database.AddInParameter(cmd, "NAME", DbType.String, e.NAME);
                // PAGE_COUNT and SECTION_COUNT are bound as Int32, and the parameter names must
                // match the @names in the INSERT text.
                Database.AddInParameter(cmd, "PAGE_COUNT", DbType.Int32, e.PAGE_COUNT);
                Database.AddInParameter(cmd, "SECTION_COUNT", DbType.Int32, e.SECTION_COUNT);
                Database.AddInParameter(cmd, "SETTING_XML", DbType.String, e.SETTING_XML);
                Database.AddInParameter(cmd, TABLE_CBT_QB_PAPERS.FIELD_DIV_VAL, DbType.String, e.DIV_VAL);
                totalCount += Database.ExecuteNonQuery(cmd);
            }
            return totalCount;
        }
        #endregion

        #region 查询方法
        /// <summary>
        /// 根据指定的SID及课程版本加载一份试卷
        /// </summary>
        /// <param name="paperSID">试卷SID</param>
        /// <param name="divVal">课程版本号</param>
        /// <returns>实体对象</returns>
        public CBT_QB_PAPER LoadPaperBySID(string paperSID, string divVal) {
            //查询语句
            string sql = "select * from CBT_QB_PAPERS where SID=@SID and " + SQLHelper.FormatFieldPairWithNull(TABLE_CBT_QB_PAPERS.FIELD_DIV_VAL, divVal);
            // Here divVal is written into the text by FormatFieldPairWithNull, while the SID goes
            // in as a parameter.
            DbCommand cmd = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(cmd, TABLE_CBT_QB_PAPERS.FIELD_SID, DbType.String, paperSID);
            //读取数据
            using (IDataReader dataReader = Database.ExecuteReader(cmd)) {
                // The reader is disposed when the using block exits, after MakeFromDataReader has
                // built the paper entity.
                return CBT_QB_PAPER.MakeFromDataReader(dataReader);
            }
        }
        #endregion
    }
}
