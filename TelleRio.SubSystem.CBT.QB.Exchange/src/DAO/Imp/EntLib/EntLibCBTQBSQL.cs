using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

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

        /// <summary>
        /// The two aliases' divisions are equal or both null, as "=" never matches null.
        /// </summary>
        public static string SameDivVal(string alias1, string alias2)
        {
            return "(" + alias1 + "DIV_VAL=" + alias2 + "DIV_VAL or " + alias1 + "DIV_VAL is null and " + alias2 + "DIV_VAL is null)";
        }

        public static void AddDivVal(Database db, DbCommand command, string divVal)
        {
            if (divVal != null)
            {
                db.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            }
        }

        /// <summary>
        /// The condition on an interaction table's SID for the interactions of the items ({0}).
        /// </summary>
        public const string INTERACTIONS_OF_ITEMS = "SID in (select itr.SID from CBT_QB_INTERACTIONS itr,CBT_QB_SUBITEMS si where itr.SUBITEM_SID=si.SID and itr.DIV_VAL=si.DIV_VAL and si.ITEM_SID in ({0}) and si.DIV_VAL=@DIV_VAL)";

        /// <summary>
        /// Rows of the table in the division that meet the condition, where {0} stands for the item SIDs;
        /// the caller must dispose the reader.
        /// </summary>
        public static IDataReader ExportByItemSIDs(Database db, Func<string, DbCommand> newCommand, string table, string condition,
            string divVal, IEnumerable<string> itemSIDs)
        {
            List<string> sidList = itemSIDs.ToList();
            DbCommand command = newCommand("select * from " + table + " where DIV_VAL=@DIV_VAL and " + string.Format(condition, InParams("ITEM_SID", sidList)));
            AddInParams(db, command, "ITEM_SID", sidList);
            db.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            return db.ExecuteReader(command);
        }

        /// <summary>
        /// Rows of "select si.ITEM_SID,…SUBITEM_SID… where …" for the items of the division, keyed by item SID,
        /// then sub-item SID, in item, sub-item and SEQ order; no items give an empty dictionary without SQL.
        /// </summary>
        public static Dictionary<string, Dictionary<string, C>> LoadByItemSIDs<T, C>(Database db, Func<string, DbCommand> newCommand, string select,
            IEnumerable<string> itemSIDs, string divVal, Func<IDataReader, T> read, Action<C, T> add) where C : new()
        {
            Dictionary<string, Dictionary<string, C>> result = new Dictionary<string, Dictionary<string, C>>();
            List<string> sidList = itemSIDs.ToList();
            if (sidList.Count == 0)
            {
                return result;
            }
            DbCommand command = newCommand(select + " and si.ITEM_SID in (" + InParams("ITEM_SID", sidList) + ") and " + DivVal("si.", divVal) + " order by si.ITEM_SID,itr.SUBITEM_SID,itr.SEQ");
            AddInParams(db, command, "ITEM_SID", sidList);
            AddDivVal(db, command, divVal);
            using (IDataReader reader = db.ExecuteReader(command))
            {
                while (reader.Read())
                {
                    T entity = read(reader);
                    string itemSID = SQLValue.GetString(reader["ITEM_SID"]);
                    string subItemSID = SQLValue.GetString(reader["SUBITEM_SID"]);
                    if (!result.ContainsKey(itemSID))
                    {
                        result.Add(itemSID, new Dictionary<string, C>());
                    }
                    if (!result[itemSID].ContainsKey(subItemSID))
                    {
                        result[itemSID].Add(subItemSID, new C());
                    }
                    add(result[itemSID][subItemSID], entity);
                }
            }
            return result;
        }

        /// <summary>
        /// Rows of the given interaction table keyed by item SID, sub-item SID and interaction SID.
        /// </summary>
        public static Dictionary<string, Dictionary<string, Dictionary<string, T>>> LoadByItemSIDs<T>(Database db, Func<string, DbCommand> newCommand, string table,
            IEnumerable<string> itemSIDs, string divVal, Func<IDataReader, T> read, Func<T, string> sid)
        {
            return LoadByItemSIDs<T, Dictionary<string, T>>(db, newCommand, "select si.ITEM_SID,itr.SUBITEM_SID,itr.SEQ,x.* from CBT_QB_SUBITEMS si,CBT_QB_INTERACTIONS itr," + table + " x where si.SID=itr.SUBITEM_SID and itr.SID=x.SID and " + SameDivVal("si.", "itr.") + " and " + SameDivVal("itr.", "x."),
                itemSIDs, divVal, read, (d, e) => d.Add(sid(e), e));
        }
    }
}
