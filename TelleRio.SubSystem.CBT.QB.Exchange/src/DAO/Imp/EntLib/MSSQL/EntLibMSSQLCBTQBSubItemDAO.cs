/*
 * Reads and writes the CBT_QB_SUBITEMS table through Enterprise Library, using a connection
 * string. Each method builds SQL text with named parameters and asks the base class for a command
 * through GetSqlStringCommand. It binds values on the inherited Database and then runs the
 * command. The export methods return an open reader that the caller must dispose.
 * LoadSubItemsByItemSIDs reads its reader to the end and disposes it itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Collections;
using System.Data.Common;
using System.Data;

using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.MSSQL
{
    public class EntLibMSSQLCBTQBSubItemDAO : EntLibMSSQLDAO, ICBTQBSubItemDAO
    {
        public EntLibMSSQLCBTQBSubItemDAO(string connectionString)
            : base(connectionString) { }


        #region ICBTQBSubItemDAO 成员

        public int ImportSubItemRecords(IDataReader dataReader)
        {
            return this.ImportRecordsForEach(dataReader, "CBT_QB_SUBITEMS", TABLE_CBT_QB_SUBITEMS.GetFields());
        }

        /// <summary>
        /// The reader is returned still open, so the caller owns it and must dispose it.
        /// </summary>
        public IDataReader ExportSubItemRecordsByDivVal(string divVal)
        {
            string commandText = string.Format(
                   "select * from {0} where DIV_VAL=@DIV_VAL",
                   "CBT_QB_SUBITEMS");

            DbCommand cmd = this.GetSqlStringCommand(this.Database, commandText);

            this.Database.AddInParameter(cmd, "DIV_VAL", DbType.String, divVal);

            return this.Database.ExecuteReader(cmd);
        }

        /// <summary>
        /// Returns the affected-row count that ExecuteNonQuery reports for the delete.
        /// </summary>
        public int DeleteSubItemRecordsByDivVal(string divVal)
        {
            string commandText = string.Format(
                    "delete from {0} where DIV_VAL=@DIV_VAL",
                    "CBT_QB_SUBITEMS");

            DbCommand cmd = this.GetSqlStringCommand(this.Database, commandText);

            this.Database.AddInParameter(cmd, "DIV_VAL", DbType.String, divVal);

            return this.Database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Runs one insert per entity and adds up the row counts. For three entities that each
        /// insert one row, it returns 3; for an empty sequence it returns 0. No transaction is
        /// opened here.
        /// </summary>
        public int InsertSubItems(IEnumerable<CBT_QB_SUBITEM> entities)
        {
            string commandText = string.Format(
                    "insert into {0}"
                   + "(SID,ITEM_SID,FAMILY_CODE,SEQ,BODY,PLAIN_TEXT,ITEM_VIEW_SEQ,DIV_VAL) "
                   + "values(@SID,@ITEM_SID,@FAMILY_CODE,@SEQ,@BODY,@PLAIN_TEXT,@ITEM_VIEW_SEQ,@DIV_VAL)",
                    "CBT_QB_SUBITEMS");

            int count = 0;
            foreach (CBT_QB_SUBITEM info in entities)
            {
                // A fresh command is needed for each entity because parameters are added to it;
                // reusing one command would add the same parameter names again.
                DbCommand cmd = this.GetSqlStringCommand(this.Database, commandText);

                this.Database.AddInParameter(cmd, "SID", DbType.String, info.SID);
                this.Database.AddInParameter(cmd, "ITEM_SID", DbType.String, info.ITEM_SID);
                this.Database.AddInParameter(cmd, "FAMILY_CODE", DbType.String, info.FAMILY_CODE);
                this.Database.AddInParameter(cmd, "SEQ", DbType.String, info.SEQ);
                this.Database.AddInParameter(cmd, "BODY", DbType.String, info.BODY);
                this.Database.AddInParameter(cmd, "PLAIN_TEXT", DbType.String, info.PLAIN_TEXT);
                // ITEM_VIEW_SEQ is the only value bound as Int32; SEQ is bound as a string.
                this.Database.AddInParameter(cmd, "ITEM_VIEW_SEQ", DbType.Int32, info.ITEM_VIEW_SEQ);

                this.Database.AddInParameter(cmd, "DIV_VAL", DbType.String, info.DIV_VAL);

                count += this.Database.ExecuteNonQuery(cmd);
            }
            return count;
        }

        /// <summary>
        /// Groups the sub-items by ITEM_SID. An item SID with no matching rows gets no key in the
        /// result.
        /// </summary>
        public Dictionary<string, List<CBT_QB_SUBITEM>> LoadSubItemsByItemSIDs(IEnumerable<string> itemSIDs, string divVal)
        {
            Dictionary<string, List<CBT_QB_SUBITEM>> dic = new Dictionary<string, List<CBT_QB_SUBITEM>>();

            // With no SIDs, an empty dictionary is returned without a query, which also avoids an
            // invalid empty "in ()" list.
            if (itemSIDs.Count() == 0)
            {
                return dic;
            }

            // Materialized once, so the same order drives both the placeholder names and the bound
            // values.
            List<string> sidList = itemSIDs.ToList();
            string[] sidParams = new string[sidList.Count];
            for (int i = 0; i < sidList.Count; i++)
            {
                // For the SIDs {"a","b"}, the placeholders are @ITEM_SID0 and @ITEM_SID1.
                sidParams[i] = "@ITEM_SID" + i;
            }

            // With two SIDs and divVal "X", this gives: select * from CBT_QB_SUBITEMS where
            // ITEM_SID in (@ITEM_SID0,@ITEM_SID1) and DIV_VAL=@DIV_VAL order by ITEM_SID,SEQ. A
            // null divVal uses "is null" instead, because "= null" matches no row in SQL.
            string commandText = string.Format(
                    "select * from {0} where {1} in ({2}) and {3} order by {4},{5}",
                    "CBT_QB_SUBITEMS",
                    "ITEM_SID",
                    string.Join(",", sidParams),
                    divVal == null ? "DIV_VAL is null" : "DIV_VAL=@DIV_VAL",
                    "ITEM_SID",
                    "SEQ");

            DbCommand cmd = this.GetSqlStringCommand(this.Database, commandText);

            for (int i = 0; i < sidList.Count; i++)
            {
                this.Database.AddInParameter(cmd, "ITEM_SID" + i, DbType.String, sidList[i]);
            }
            // DIV_VAL is bound only when the command text contains @DIV_VAL.
            if (divVal != null)
            {
                this.Database.AddInParameter(cmd, "DIV_VAL", DbType.String, divVal);
            }

            using (IDataReader reader = this.Database.ExecuteReader(cmd))
            {
                while (reader.Read())
                {
                    CBT_QB_SUBITEM info = CBT_QB_SUBITEM.ReadFromDataReader(reader);
                    // Because rows arrive sorted by ITEM_SID and then SEQ, each list is filled in
                    // SEQ order; the first row of an item creates its list.
                    if (!dic.ContainsKey(info.ITEM_SID))
                    {
                        dic.Add(info.ITEM_SID, new List<CBT_QB_SUBITEM>());
                    }

                    dic[info.ITEM_SID].Add(info);
                }
                // Returning inside the using block disposes the reader before the caller receives
                // the dictionary.
                return dic;
            }
        }

        #endregion

        /// <summary>
        /// Rows of the division that belong to the given items; the caller must dispose the reader.
        /// </summary>
        public IDataReader ExportSubItemRecordsByItemSIDs(string divVal, System.Collections.Generic.IEnumerable<string> itemSIDs)
        {
            // Passes GetSqlStringCommand as a lambda, so the shared helper gets its commands from
            // this class. The {0} in the filter is left unfilled here.
            return EntLibCBTQBSQL.ExportByItemSIDs(Database, sql => GetSqlStringCommand(Database, sql), "CBT_QB_SUBITEMS", "ITEM_SID in ({0})", divVal, itemSIDs);
        }
    }
}
