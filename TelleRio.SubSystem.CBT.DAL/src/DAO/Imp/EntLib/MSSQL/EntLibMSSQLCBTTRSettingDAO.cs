/*
 * Reads and writes name/value pairs in the SQL Server table CBT_TR_SETTING through the
 * ICBTTRSettingDAO contract. It uses the Enterprise Library Database held by the EntLibMSSQLDAO
 * base class. Each method builds a parameterized text command with GetSqlStringCommand and binds
 * its values as strings. Write methods then execute the command and return the affected-row count.
 * Read methods map a data reader into CBT_TR_SETTING_ENTRY objects. No state is kept between
 * calls; the constructor only hands its connection string to the base class.
 */
using System;
using System.Collections.Generic;
using System.Data;


using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using System.Data.Common;
using System.Data.SqlClient;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;


namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    public class EntLibMSSQLCBTTRSettingDAO : EntLibMSSQLDAO
        , ICBTTRSettingDAO
    {
        public EntLibMSSQLCBTTRSettingDAO(string connectionString)
            : base(connectionString)
        {
        }

        #region ICBTTRSettingDAO 成员

        /// <summary>
        /// 插入设置项
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int InsertTRSettingEntry(CBT_TR_SETTING_ENTRY entity)
        {
            // Both columns are taken from the entity, and the count that ExecuteNonQuery returns
            // is the number of rows affected, normally 1 for this single-row insert.
            string sql = "insert into CBT_TR_SETTING(PARAM_NAME,PARAM_VALUE) values(@PARAM_NAME,@PARAM_VALUE)";

            DbCommand command = this.GetSqlStringCommand(this.Database, sql);
            this.Database.AddInParameter(command, "PARAM_NAME", DbType.String, entity.PARAM_NAME);
            this.Database.AddInParameter(command, "PARAM_VALUE", DbType.String, entity.PARAM_VALUE);


            return this.Database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// 修改设置项
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int UpdateTRTestingEntry(CBT_TR_SETTING_ENTRY entity)
        {
            // PARAM_NAME acts as the key and only PARAM_VALUE is changed, so the returned count is
            // 0 when no row has that name, and more than 1 if several rows share it.
            string sql = "update CBT_TR_SETTING set PARAM_VALUE=@PARAM_VALUE where PARAM_NAME=@PARAM_NAME";

            DbCommand command = this.GetSqlStringCommand(this.Database, sql);
            this.Database.AddInParameter(command, "PARAM_NAME", DbType.String, entity.PARAM_NAME);
            this.Database.AddInParameter(command, "PARAM_VALUE", DbType.String, entity.PARAM_VALUE);

            return this.Database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// 查询所有设置项
        /// </summary>
        /// <returns></returns>
        public List<CBT_TR_SETTING_ENTRY> LoadTRSettingEntrys()
        {
            string sql = "select * from CBT_TR_SETTING";
            DbCommand command = this.GetSqlStringCommand(this.Database, sql);

            // The entries are built inside the using block because the reader is disposed when the
            // block ends, so mapping must finish before that happens.
            using (IDataReader reader = this.Database.ExecuteReader(command))
            {
                return CBT_TR_SETTING_ENTRY.MakeAllFromDataReader(reader);
            }
        }

        /// <summary>
        /// 根据设置参数名查询设置项
        /// </summary>
        /// <param name="paramName"></param>
        /// <returns></returns>
        public CBT_TR_SETTING_ENTRY LoadTRSettingEntryByParamName(string paramName)
        {
            string sql = "select * from CBT_TR_SETTING where PARAM_NAME=@PARAM_NAME";
            DbCommand command = this.GetSqlStringCommand(this.Database, sql);
            // Only the name is bound, and the reader produced from this filtered query is handed
            // to MakeFromDataReader to build a single entry.
            this.Database.AddInParameter(command, "PARAM_NAME", DbType.String, paramName);

            using (IDataReader reader = this.Database.ExecuteReader(command))
            {
                return CBT_TR_SETTING_ENTRY.MakeFromDataReader(reader);
            }
        }

        #endregion
    }
}
