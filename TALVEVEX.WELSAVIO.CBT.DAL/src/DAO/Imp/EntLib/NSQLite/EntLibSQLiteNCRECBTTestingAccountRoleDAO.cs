/*
 * Reads every row of the testing account roles table into entity objects, using the base class's
 * SQLite reader helper and the entity's row mapping.
 */
using System.Data.Common;
using System.Collections.Generic;
using System.Linq;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.DataField;
using TelleRio.Biz.Model;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBT.Model;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    public class EntLibSQLiteNCRECBTTestingAccountRoleDAO : EntLibSQLiteDAO, INCRECBTTestingAccountRoleDAO
    {
        public EntLibSQLiteNCRECBTTestingAccountRoleDAO(string connectionString)
            : base(connectionString)
        {
        }

        #region INCRECBTTestingAccountRoleDAO 成员

		public List<WELSAVIO_CBT_TESTING_ACCOUNT_ROLES> LoadAccountRoleList()
		{
			var sql = "select * from WELSAVIO_CBT_TT_ACCO_ROLES";
			// The reader is disposed when this block ends, so MakeAllFromDataReader must read all
			// rows before returning; an empty table gives an empty list.
			using (var reader = ExecuteReaderBySql(sql))
			{
                return WELSAVIO_CBT_TESTING_ACCOUNT_ROLES.MakeAllFromDataReader(reader);
			}
		}

   
		#endregion
    }
}
