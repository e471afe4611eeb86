/*
 * Reads and writes rows of the SQLite table CBT_QB_TL_CTMS through the EntLib base DAO helpers.
 * Rows can be bulk-imported from any IDataReader, read back or deleted by their DIV_VAL group
 * value, or inserted from CBT_QB_TL_CUSTOM entities. Every query passes values as command
 * parameters, not by joining them into the SQL text.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Data;
using System.Linq;

using TelleRio.Support.Functions;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;


namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// 题目类别自定义数据库访问类
    /// </summary>
    public class EntLibSQLiteCBTQBTLCustomDAO : EntLibSQLiteDAO, ICBTQBTLCustomDAO
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="connectionString"></param>
        public EntLibSQLiteCBTQBTLCustomDAO(string connectionString)
            : base(connectionString)
        { }

        #endregion

        /// <summary>
        /// 导入题型记录
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        public int ImportTLCustomRecords(IDataReader dataReader)
        {
            // The base helper gets the reader, the target table name and the field list from
            // TABLE_CBT_QB_TL_CUSTOMS, and its result is returned unchanged.
            return base.ImportRecordsForEach(
                dataReader, 
                "CBT_QB_TL_CTMS", 
                TABLE_CBT_QB_TL_CUSTOMS.GetFields()
                );
        }

        /// <summary>
        /// 导出题型记录
        /// </summary>
        /// <returns></returns>
        public IDataReader ExportTLCustomRecordsByDivVal(string divVal)
        {
            //写SQL语句
            string sqlCommand = @"select * from CBT_QB_TL_CTMS where DIV_VAL=@DIV_VAL";

            //执行SQL语句
            return this.ExecuteReaderBySql(
                sqlCommand,
                command =>
                {
                    // DIV_VAL is bound as a string parameter, so a divVal holding quotes or SQL
                    // keywords is only compared as a value.
                    Database.AddInParameter(command, "DIV_VAL",DbType.String,divVal);
                });
        }

        /// <summary>
        /// 删除题型记录
        /// </summary>
        /// <returns></returns>
        public int DeleteTLCustomRecordsByDivVal(string divVal)
        {
            //写SQL语句
            string sqlCommand = @"delete from CBT_QB_TL_CTMS where DIV_VAL=@DIV_VAL";

            //执行SQL语句
            return this.ExecuteNonQueryBySql(
                sqlCommand,
                command =>
                {
                    // Uses the same DIV_VAL filter as the export, so an export followed by this
                    // delete covers the same set of rows.
                    Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
                });
        }

        /// <summary>
        /// 插入题型记录
        /// </summary>
        /// <param name="entities"></param>
        /// <returns></returns>
        public int InsertTLCustoms(IEnumerable<CBT_QB_TL_CUSTOM> entities)
        {
            //写SQL语句
            string sqlCommand = @"insert into CBT_QB_TL_CTMS(SID,NAME,START_PAGE_SEQ,END_PAGE_SEQ,DIV_VAL) 
                    values(@SID,@NAME,@START_PAGE_SEQ,@END_PAGE_SEQ,@DIV_VAL)";

            // Running total of rows reported by each insert; an empty entities sequence leaves it
            // at 0.
            int affectedRecord = 0;
            foreach (var entity in entities)
            {
                // Each entity runs its own insert command with a fresh parameter set, built by
                // this lambda.
                affectedRecord += this.ExecuteNonQueryBySql(
                    sqlCommand,
                    command =>
                    {
                        // Parameter names and types line up with the five placeholders in
                        // sqlCommand; SID, NAME and DIV_VAL are strings.
                        Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                        Database.AddInParameter(command, "NAME", DbType.String, entity.NAME);
                        // The page sequence bounds are bound as Int32 values.
                        Database.AddInParameter(command, "START_PAGE_SEQ", DbType.Int32, entity.START_PAGE_SEQ);
                        Database.AddInParameter(command, "END_PAGE_SEQ", DbType.Int32, entity.END_PAGE_SEQ);
                        Database.AddInParameter(command, "DIV_VAL", DbType.String, entity.DIV_VAL);
                    });
            }

            // For example, three entities that each report 1 affected row give a result of 3.
            return affectedRecord;
        }
    }
}
