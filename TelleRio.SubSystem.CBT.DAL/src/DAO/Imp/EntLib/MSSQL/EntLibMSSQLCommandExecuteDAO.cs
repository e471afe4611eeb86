/*
 * Runs caller-supplied SQL text against the base class's Enterprise Library Database in four
 * result shapes: a reader, a filled DataSet, a single value, or an affected-row count. Each method
 * follows the same path. It builds a text command with GetSqlStringCommand, then turns each entry
 * of the optional parameter collection into an input parameter using that entry's name, DbType and
 * value, then passes the command to the matching Database execute call. A null collection runs the
 * SQL with no parameters bound.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// 通用的命令执行类型，使用Enterprise Library数据库类实现
    /// </summary>
    public class EntLibMSSQLCommandExecuteDAO : EntLibMSSQLDAO, ICommandExecuteDAO
    {

        #region 构造函数

        public EntLibMSSQLCommandExecuteDAO(string connectionString)
            : base(connectionString)
        {
        }

        #endregion 构造函数

        #region ICommandExecuteDAO 接口方法

        /// <summary>
        /// The returned reader is still open and reading when it comes back, so the caller owns it
        /// and must dispose it.
        /// </summary>
        public IDataReader ExecuteReader(string commandText, ICommandParameterCollection commandParameters = null)
        {
            DbCommand dbCommand = this.GetSqlStringCommand(this.Database, commandText);

            if (commandParameters != null)
            {
                // The typed foreach casts every collection item to CommandParameterBase, so an
                // item of any other type throws InvalidCastException before the command runs.
                foreach (CommandParameterBase item in commandParameters)
                {
                    this.Database.AddInParameter(dbCommand, item.GetName(), item.GetValueDBType(), item.GetValue());
                }
            }

            return this.Database.ExecuteReader(dbCommand);
        }

        /// <summary>
        /// Loads every result set fully into memory, so nothing stays open after the call returns.
        /// </summary>
        public DataSet ExecuteDataSet(string commandText, ICommandParameterCollection commandParameters = null)
        {
            DbCommand dbCommand = this.GetSqlStringCommand(this.Database, commandText);

            if (commandParameters != null)
            {
                foreach (CommandParameterBase item in commandParameters)
                {
                    this.Database.AddInParameter(dbCommand, item.GetName(), item.GetValueDBType(), item.GetValue());
                }
            }

            return this.Database.ExecuteDataSet(dbCommand);
        }

        /// <summary>
        /// Gives the first column of the first row only; all other rows and columns are ignored.
        /// </summary>
        public Object ExecuteScalar(string commandText, ICommandParameterCollection commandParameters = null)
        {
            DbCommand dbCommand = this.GetSqlStringCommand(this.Database, commandText);

            if (commandParameters != null)
            {
                foreach (CommandParameterBase item in commandParameters)
                {
                    this.Database.AddInParameter(dbCommand, item.GetName(), item.GetValueDBType(), item.GetValue());
                }
            }

            return this.Database.ExecuteScalar(dbCommand);
        }

        /// <summary>
        /// Returns the count of rows the statement affected.
        /// </summary>
        public int ExecuteNonQuery(string commandText, ICommandParameterCollection commandParameters = null)
        {
            DbCommand dbCommand = this.GetSqlStringCommand(this.Database, commandText);
            if (commandParameters != null)
            {
                foreach (CommandParameterBase item in commandParameters)
                {
                    this.Database.AddInParameter(dbCommand, item.GetName(), item.GetValueDBType(), item.GetValue());
                }
            }

            return this.Database.ExecuteNonQuery(dbCommand);
        }

        #endregion ICommandExecuteDAO 接口方法
    }
}
