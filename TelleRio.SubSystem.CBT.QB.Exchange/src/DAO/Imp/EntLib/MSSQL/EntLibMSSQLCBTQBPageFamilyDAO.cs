/*
 * Reads and writes the CBT_QB_PAGE_FAMILYS table on SQL Server through the Enterprise Library
 * Database object. It imports through a base helper, exports and deletes by course version with a
 * DIV_VAL parameter, and inserts entities one command at a time. LoadPageFamilys reads a whole
 * version into a dictionary keyed by CODE, and it can also match rows whose DIV_VAL is NULL
 * through SQLHelper.FormatFieldPairWithNull.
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
    /// 基于EntLib的针对MSSQL的CBT_QB_PAGE_FAMILY表数据访问对象
    /// </summary>
    public class EntLibMSSQLCBTQBPageFamilyDAO : EntLibMSSQLDAO, ICBTQBPageFamilyDAO
    {
        #region 构造和析造
        /// <summary>
        /// 构造初始化对象
        /// </summary>
        /// <param name="connectionString">数据库连接字符串</param>
        public EntLibMSSQLCBTQBPageFamilyDAO(string connectionString)
            : base(connectionString) {
        }
        #endregion

        #region 导入方法
        /// <summary>
        /// 导入版块方案数据
        /// </summary>
        /// <param name="dataReader">数据读取器</param>
        /// <returns>导入记录条数</returns>
        public int ImportPageFamilyRecords(IDataReader dataReader) {
            // The copied columns come from GetFields, and the count is the base import helper's
            // result.
            return ImportRecordsForEach(dataReader, TABLE_CBT_QB_PAGE_FAMILYS.TABLE_NAME, TABLE_CBT_QB_PAGE_FAMILYS.GetFields());
        }
        #endregion

        #region 导出方法
        /// <summary>
        /// 根据指定的课程版本号导出对应的数据
        /// </summary>
        /// <param name="divVal">课程版本号</param>
        /// <returns>数据读取器</returns>
        public IDataReader ExportPageFamilyRecordsByDivVal(string divVal) {
            string sql = "select * from CBT_QB_PAGE_FAMILYS where DIV_VAL=@DIV_VAL";
            DbCommand cmd = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(cmd, TABLE_CBT_QB_PAGE_FAMILYS.FIELD_DIV_VAL, DbType.String, divVal);
            // The reader is handed back open, and the caller must dispose it.
            return Database.ExecuteReader(cmd);
        }
        #endregion

        #region 删除方法
        /// <summary>
        /// 删除指定的课程版本对应的数据
        /// </summary>
        /// <param name="divVal">课程版本号</param>
        /// <returns>删除记录条数</returns>
        public int DeletePageFamilyRecordsByDivVal(string divVal) {
            string sql = "delete from CBT_QB_PAGE_FAMILYS where DIV_VAL=@DIV_VAL";
            DbCommand cmd = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(cmd, TABLE_CBT_QB_PAGE_FAMILYS.FIELD_DIV_VAL, DbType.String, divVal);
            // The count returned is the number of rows ExecuteNonQuery removed for this version.
            return Database.ExecuteNonQuery(cmd);
        }
        #endregion

        #region 增加方法
        /// <summary>
        /// 插入实体对象数据
        /// </summary>
        /// <param name="entities">实体对象集合</param>
        /// <returns>插入记录条数</returns>
        public int InsertPageFamilys(IEnumerable<CBT_QB_PAGE_FAMILY> entities) {
            // DESC is bracketed in the column list because it is a reserved word in T-SQL, but the
            // parameter name @DESC needs no brackets.
            string sql = "insert into CBT_QB_PAGE_FAMILYS(CODE,NAME,[DESC],TEMPLATE,DIV_VAL) values(@CODE,@NAME,@DESC,@TEMPLATE,@DIV_VAL)";
            int totalCount = 0;
            foreach (CBT_QB_PAGE_FAMILY e in entities) {
                DbCommand cmd = GetSqlStringCommand(Database, sql);
                // The literal parameter names must stay in step with the @names in the INSERT
                // text, or the command fails when it runs.
                Database.AddInParameter(cmd, "CODE", DbType.String, e.CODE);
                Database.AddInParameter(cmd, "NAME", DbType.String, e.NAME);
                Database.AddInParameter(cmd, "DESC", DbType.String, e.DESC);
                Database.AddInParameter(cmd, "TEMPLATE", DbType.String, e.TEMPLATE);
                Database.AddInParameter(cmd, TABLE_CBT_QB_PAGE_FAMILYS.FIELD_DIV_VAL, DbType.String, e.DIV_VAL);
                // An empty collection returns 0, and a failing insert throws out of the loop, so
                // no partial count is returned.
                totalCount += Database.ExecuteNonQuery(cmd);
            }
            return totalCount;
        }
        #endregion

        #region 查询方法
        /// <summary>
        /// 加载指定课程版本的版块模板字典集合
        /// </summary>
        /// <param name="divVal">课程版本号</param>
        /// <returns>实体对象集合字典</returns>
        public Dictionary<string, CBT_QB_PAGE_FAMILY> LoadPageFamilys(string divVal) {
            //字典
            Dictionary<string, CBT_QB_PAGE_FAMILY> dic = new Dictionary<string, CBT_QB_PAGE_FAMILY>();
            //查询语句
            string sql = "select * from CBT_QB_PAGE_FAMILYS where " + SQLHelper.FormatFieldPairWithNull(TABLE_CBT_QB_PAGE_FAMILYS.FIELD_DIV_VAL, divVal) + " order by CODE";
            // No parameters are added, because divVal is already in the SQL text through
            // FormatFieldPairWithNull.
            DbCommand cmd = GetSqlStringCommand(Database, sql);
            using (IDataReader dataReader = Database.ExecuteReader(cmd)) {
                while (dataReader.Read()) {
                    CBT_QB_PAGE_FAMILY entity = CBT_QB_PAGE_FAMILY.ReadFromDataReader(dataReader);
                    // Entries are keyed by CODE, so two rows with the same CODE in one version
                    // make Add throw.
                    dic.Add(entity.CODE, entity);
                }
                // Returning inside the using block still disposes the reader once the dictionary
                // has been filled.
                return dic;
            }
        }
        #endregion
    }
}
