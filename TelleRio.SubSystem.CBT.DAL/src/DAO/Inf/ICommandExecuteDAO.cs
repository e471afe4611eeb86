/*
 * Declares raw command execution in the four ADO.NET result shapes: reader, DataSet, scalar and
 * non-query.
 */
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Inf
{
    public interface ICommandExecuteDAO
    {

        /// <summary>
        /// Omitting commandParameters passes null, since the default value is compiled into the
        /// call site.
        /// </summary>
        IDataReader ExecuteReader(string commandText, ICommandParameterCollection commandParameters = null);

        DataSet ExecuteDataSet(string commandText, ICommandParameterCollection commandParameters = null);

        object ExecuteScalar(string commandText, ICommandParameterCollection commandParameters = null);

        int ExecuteNonQuery(string commandText, ICommandParameterCollection commandParameters = null);
    }
}
