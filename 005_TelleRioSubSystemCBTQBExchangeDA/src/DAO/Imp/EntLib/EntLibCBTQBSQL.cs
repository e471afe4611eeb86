using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib
{
    /// <summary>
    /// QB的EntLib DAO拼写SQL用的片段：IN参数列表与划分标识(DIV_VAL)条件
    /// </summary>
    internal static class EntLibCBTQBSQL
    {
        /// <summary>
        /// "@NAME0,@NAME1,…", one placeholder per value; an empty list gives "null", which matches no row.
        /// </summary>
        public static string InParams(string name, IList<string> values)
        {
            return values.Count == 0 ? "null" : string.Join(",", values.Select((v, i) => "@" + name + i));
        }

        public static void AddInParams(Database db, DbCommand command, string name, IList<string> values)
        {
            for (int i = 0; i < values.Count; i++)
            {
                db.AddInParameter(command, name + i, DbType.String, values[i]);
            }
        }

        /// <summary>
        /// A null division is tested with "is null", as "=" never matches null.
        /// </summary>
        public static string DivVal(string alias, string divVal)
        {
            return alias + "DIV_VAL" + (divVal == null ? " is null" : "=@DIV_VAL");
        }

        public static void AddDivVal(Database db, DbCommand command, string divVal)
        {
            if (divVal != null)
            {
                db.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            }
        }
    }
}
