/*
 * Numbers provider kinds from 1, so the default value zero names none.
 */
using System.Data.Common;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib
{
    public enum EntLibDatabaseProvider
    {
        OleDb = 1,
        Sql = 2,
        Odbc = 3,
        Oracle = 4,
        SQLite = 5
    }

}
