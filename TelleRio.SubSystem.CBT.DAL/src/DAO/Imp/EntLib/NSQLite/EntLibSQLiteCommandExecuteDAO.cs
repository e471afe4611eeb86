/*
 * Runs arbitrary SQL text against SQLite through Enterprise Library and returns one of four result
 * shapes: a reader, a DataSet, a scalar or an affected-row count. Each public method forwards to
 * the matching base helper with a callback. The callback copies the caller's parameter collection
 * onto the command as input parameters before it runs.
 */
using System;
using System.Data;
using System.Data.Common;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// 通用的命令执行类型，SQLite数据库的Enterprise Library实现
    /// </summary>
    public class EntLibSQLiteCommandExecuteDAO : EntLibSQLiteDAO, ICommandExecuteDAO
    {
        public EntLibSQLiteCommandExecuteDAO(string connectionString)
            : base(connectionString)
        {
        }

        public IDataReader ExecuteReader(string commandText, ICommandParameterCollection commandParameters = null)
        {
            // The returned reader stays open, and the caller must dispose it.
            return this.ExecuteReaderBySql(commandText, command => AddInParameters(command, commandParameters));
        }

        public DataSet ExecuteDataSet(string commandText, ICommandParameterCollection commandParameters = null)
        {
            return this.ExecuteDataSetBySql(commandText, command => AddInParameters(command, commandParameters));
        }

        public Object ExecuteScalar(string commandText, ICommandParameterCollection commandParameters = null)
        {
            return this.ExecuteScalarBySql(commandText, command => AddInParameters(command, commandParameters));
        }

        public int ExecuteNonQuery(string commandText, ICommandParameterCollection commandParameters = null)
        {
            return this.ExecuteNonQueryBySql(commandText, command => AddInParameters(command, commandParameters));
        }

        private void AddInParameters(DbCommand command, ICommandParameterCollection commandParameters)
        {
            if (commandParameters == null)
            {
                // A null collection means a command with no parameters, not an error.
                return;
            }
            foreach (CommandParameterBase item in commandParameters)
            {
                // Each item supplies its own name, DbType and value. The foreach casts every
                // element to CommandParameterBase, so an element of any other type throws
                // InvalidCastException.
                this.Database.AddInParameter(command, item.GetName(), item.GetValueDBType(), item.GetValue());
            }
        }
    }
}
