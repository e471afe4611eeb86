/*
 * Loads every row of a testing account-role table from SQL Server as a list of entities. The
 * single method builds a text command over the inherited Database, opens a reader and lets the
 * entity's MakeAllFromDataReader drain it before the reader is disposed.
 */
using System.Collections.Generic;
using System.Linq;

using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;

using TelleRio.Biz.DataField;
using TelleRio.Biz.Model;

using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.DAO.Exceptions;
using TelleRio.SubSystem.CBT.DAL.Util;

using TelleRio.SubSystem.CBT.TestingRun.Common.States;
using TelleRio.Infrastructure.DataType.Implements;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Model.Common;
using TelleRio.SubSystem.CBT.Model.Common;

using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// Read-only access to WELSAVIO_CBT_TESTING_ACCOUNT_ROLES in SQL Server.
    /// </summary>
    public class EntLibMSSQLNCRECBTTestingAccountRoleDAO : EntLibMSSQLDAO, INCRECBTTestingAccountRoleDAO
    {
        /// <summary>
        /// The connection string goes unchanged to the base constructor.
        /// </summary>
        public EntLibMSSQLNCRECBTTestingAccountRoleDAO(string connectionString)
            : base(connectionString)
        {

        }

        public List<WELSAVIO_CBT_TESTING_ACCOUNT_ROLES> LoadAccountRoleList()
        {
            // No filter and no order by: the whole table is read on each call, in the order the
            // server returns it.
            string sql = "select * from WELSAVIO_CBT_TESTING_ACCOUNT_ROLES";
            DbCommand comd = this.GetSqlStringCommand(this.Database, sql);

            // The list is built inside the using block; returning the reader itself would hand
            // back an object already disposed.
            using (IDataReader reader = this.Database.ExecuteReader(comd))
            {
                return WELSAVIO_CBT_TESTING_ACCOUNT_ROLES.MakeAllFromDataReader(reader);
            }
        }
    }
}
