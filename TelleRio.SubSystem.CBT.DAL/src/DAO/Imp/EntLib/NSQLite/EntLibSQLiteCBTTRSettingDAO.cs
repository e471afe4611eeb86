/*
 * Stores name/value settings in the SQLite table CBT_TR_SETT behind the same ICBTTRSettingDAO
 * contract as the SQL Server version. Commands are not built here. Each method passes its SQL
 * text, and where needed a delegate that adds string parameters, to the EntLibSQLiteDAO helpers
 * ExecuteNonQueryBySql or ExecuteReaderBySql. Writes return affected-row counts, and reads return
 * CBT_TR_SETTING_ENTRY objects mapped from a reader.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    public class EntLibSQLiteCBTTRSettingDAO : EntLibSQLiteDAO
        , ICBTTRSettingDAO
    {
        public EntLibSQLiteCBTTRSettingDAO(string connectionString)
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
            string cmd = "insert into CBT_TR_SETT(PARAM_NAME,PARAM_VALUE) values(@PARAM_NAME,@PARAM_VALUE)";
            // The delegate captures entity and fills in both parameters on the command the helper
            // supplies, and the helper's integer result is returned unchanged.
            return this.ExecuteNonQueryBySql(cmd, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "PARAM_NAME", DbType.String, entity.PARAM_NAME);
                this.Database.AddInParameter(command, "PARAM_VALUE", DbType.String, entity.PARAM_VALUE);
            });
        }

        /// <summary>
        /// 修改设置项
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int UpdateTRTestingEntry(CBT_TR_SETTING_ENTRY entity)
        {
            // Rows are matched on PARAM_NAME and only PARAM_VALUE is written, so a name with no
            // stored row leaves the table unchanged.
            string cmd = "update CBT_TR_SETT set PARAM_VALUE=@PARAM_VALUE where PARAM_NAME=@PARAM_NAME";
            return this.ExecuteNonQueryBySql(cmd, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "PARAM_NAME", DbType.String, entity.PARAM_NAME);
                this.Database.AddInParameter(command, "PARAM_VALUE", DbType.String, entity.PARAM_VALUE);
            });
        }

        /// <summary>
        /// 查询所有设置项
        /// </summary>
        /// <returns></returns>
        public List<CBT_TR_SETTING_ENTRY> LoadTRSettingEntrys()
        {
            string cmd = "select * from CBT_TR_SETT";

            // The query takes no parameters, so null is passed in place of the delegate.
            using (IDataReader reader = base.ExecuteReaderBySql(cmd, null))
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
            string cmd = "select * from CBT_TR_SETT where PARAM_NAME=@PARAM_NAME";
            // The delegate binds paramName, and the reader is disposed when the using block ends,
            // after MakeFromDataReader has built the entry.
            using (IDataReader reader = base.ExecuteReaderBySql(cmd, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "PARAM_NAME", DbType.String, paramName);
            }))
            {
                return CBT_TR_SETTING_ENTRY.MakeFromDataReader(reader);
            }
        }

        #endregion
    }
}
