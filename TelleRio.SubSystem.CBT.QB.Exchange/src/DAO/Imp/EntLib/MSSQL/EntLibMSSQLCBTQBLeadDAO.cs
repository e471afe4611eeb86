/*
 * Reads and writes paper lead rows in the CBT_QB_LEADS table of SQL Server through Enterprise
 * Library, using the Database and command factory inherited from EntLibMSSQLDAO. Import goes
 * through the inherited per-record helper with the table's declared fields. Export and delete each
 * select the rows of one DIV_VAL slice with a bound parameter. Entity insertion executes one
 * parameterised INSERT per lead and totals the affected rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;

using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// EntLib+微软SQL Server
    /// 试卷引出语DAO
    /// </summary>
    public class EntLibMSSQLCBTQBLeadDAO : EntLibMSSQLDAO, ICBTQBLeadDAO
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="connectionString">连接字符串</param>
        public EntLibMSSQLCBTQBLeadDAO(String connectionString)
            : base(connectionString)
        {
        }
        #endregion

        #region 添加新纪录
        /// <summary>
        /// 导入数据
        /// 取一条记录插一条，通用！
        /// </summary>
        /// <returns></returns>
        public int ImportLeadRecords(IDataReader dataReader)
        {
            // The column list comes from TABLE_CBT_QB_LEADS.GetFields(), so the source reader must
            // provide those columns.
            return this.ImportRecordsForEach(dataReader, "CBT_QB_LEADS"
                , TABLE_CBT_QB_LEADS.GetFields());
        }
        #endregion

        #region 查询
        /// <summary>
        /// 导出数据
        /// 以业务表记录为单位
        /// </summary>
        /// <param name="divVal">业务划分值</param>
        /// <returns></returns>
        public IDataReader ExportLeadRecordsByDivVal(String divVal)
        {
            // Selects every column of the leads in one DIV_VAL slice; divVal is bound as the
            // @DIV_VAL parameter.
            String sql = "select * from CBT_QB_LEADS"
                + " where DIV_VAL=@DIV_VAL";

            DbCommand dbCommand = this.GetSqlStringCommand(this.Database, sql);
            Database.AddInParameter(dbCommand, "DIV_VAL", DbType.String, divVal);

            // The open reader passes to the caller, who must dispose it.
            return Database.ExecuteReader(dbCommand);
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除数据
        /// 以业务表记录为单位
        /// </summary>
        /// <param name="divVal">业务划分值</param>
        /// <returns></returns>
        public int DeleteLeadRecordsByDivVal(String divVal)
        {
            String sql = "delete from CBT_QB_LEADS"
                + " where DIV_VAL=@DIV_VAL";

            DbCommand dbCommand = this.GetSqlStringCommand(this.Database, sql);
            Database.AddInParameter(dbCommand, "DIV_VAL", DbType.String, divVal);

            // Returns the affected-row count, which is 0 when the slice is empty.
            return Database.ExecuteNonQuery(dbCommand);
        }
        #endregion

        #region 添加实体
        /// <summary>
        /// 插入对象
        /// </summary>
        /// <param name="entities"></param>
        /// <returns></returns>
        public int InsertLeads(IEnumerable<CBT_QB_LEAD> entities)
        {
            // The column order in the INSERT matches the placeholders one by one, and each
            // placeholder is bound by name in the loop below.
            String sql = "insert into CBT_QB_LEADS(SID,BODY,SEQ,PAPER_SID,DIV_VAL)"
                + " values(@SID,@BODY,@SEQ,@PAPER_SID,@DIV_VAL)";

            // For example, two leads each inserting one row give a total of 2; no entities give 0.
            Int32 count = 0;
            foreach (CBT_QB_LEAD entity in entities)
            {
                DbCommand dbCommand = this.GetSqlStringCommand(this.Database, sql);
                Database.AddInParameter(dbCommand, "SID", DbType.String, entity.SID);
                Database.AddInParameter(dbCommand, "BODY", DbType.String, entity.BODY);
                Database.AddInParameter(dbCommand, "SEQ", DbType.Int32, entity.SEQ);
                Database.AddInParameter(dbCommand, "PAPER_SID", DbType.String, entity.PAPER_SID);
                Database.AddInParameter(dbCommand, "DIV_VAL", DbType.String, entity.DIV_VAL);
                // Each lead runs as its own command with no surrounding transaction here, so a
                // failure partway leaves the earlier leads stored.
                count += Database.ExecuteNonQuery(dbCommand);
            }

            // The total is the sum of the per-command affected counts rather than the number of
            // entities read.
            return count;
        }
        #endregion
    }
}
