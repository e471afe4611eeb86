/*
 * Handles CBT_QB_POOL_ITEM_REFERS on SQL Server, the rows that link pools to items, scoped by
 * DIV_VAL. Export, import, delete and insert work on this table alone. The two paper-based loads
 * join it to CBT_QB_PAPER_ITEM_POOLS, where a pool row's SID equals POOL_SID. That join is how a
 * paper leads to its pools' item references, either grouped by pool or as a flat list of item
 * SIDs.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// 基于EntLibMSSQL实现的针对CBT_QB_POOL_ITEM_REFERS表的数据访问对象类
    /// </summary>
    public class EntLibMSSQLCBTQBPoolItemReferDAO : EntLibMSSQLDAO, ICBTQBPoolItemReferDAO
    {
        private const string TABLE_NAME = "CBT_QB_POOL_ITEM_REFERS";

        public EntLibMSSQLCBTQBPoolItemReferDAO(string connectionString)
            : base(connectionString)
        {
        }

        #region ICBTQBPoolItemReferDAO成员

        public int ImportPoolItemReferRecords(IDataReader dataReader)
        {
            return ImportRecordsForEach(dataReader, TABLE_NAME, TABLE_CBT_QB_POOL_ITEM_REFERS.GetFields());
        }

        /// <summary>
        /// The caller must dispose the reader; a null divVal matches no rows, as "=" never matches null.
        /// </summary>
        public IDataReader ExportPoolItemReferRecordsByDivVal(string divVal)
        {
            DbCommand command = GetSqlStringCommand(Database, "select * from " + TABLE_NAME + " where DIV_VAL=@DIV_VAL");
            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            return Database.ExecuteReader(command);
        }

        /// <summary>
        /// Rows of the division that belong to the given items; the caller must dispose the reader.
        /// </summary>
        public IDataReader ExportPoolItemReferRecordsByItemSIDs(string divVal, IEnumerable<string> itemSIDs)
        {
            // The filter template's {0} slot and the SIDs go to EntLibCBTQBSQL.ExportByItemSIDs,
            // and command creation goes through the inherited GetSqlStringCommand.
            return EntLibCBTQBSQL.ExportByItemSIDs(Database, sql => GetSqlStringCommand(Database, sql), "CBT_QB_POOL_ITEM_REFERS", "ITEM_SID in ({0})", divVal, itemSIDs);
        }

        public int DeletePoolItemReferRecordsByDivVal(string divVal)
        {
            DbCommand command = GetSqlStringCommand(Database, "delete from " + TABLE_NAME + " where DIV_VAL=@DIV_VAL");
            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            return Database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// One insert per entity; returns the sum of the affected rows, 0 for an empty sequence.
        /// </summary>
        public int InsertPoolItemRefers(IEnumerable<CBT_QB_POOL_ITEM_REFER> entities)
        {
            // The table has three columns and each entity gets its own command; the summed
            // affected-row count is returned.
            string sql = "insert into " + TABLE_NAME + "(POOL_SID,ITEM_SID,DIV_VAL) values(@POOL_SID,@ITEM_SID,@DIV_VAL)";
            int count = 0;
            foreach (CBT_QB_POOL_ITEM_REFER entity in entities)
            {
                DbCommand command = GetSqlStringCommand(Database, sql);
                Database.AddInParameter(command, "POOL_SID", DbType.String, entity.POOL_SID);
                Database.AddInParameter(command, "ITEM_SID", DbType.String, entity.ITEM_SID);
                Database.AddInParameter(command, "DIV_VAL", DbType.String, entity.DIV_VAL);
                count += Database.ExecuteNonQuery(command);
            }
            return count;
        }

        /// <summary>
        /// Item references of the paper's pools keyed by POOL_SID.
        /// </summary>
        public Dictionary<string, List<CBT_QB_POOL_ITEM_REFER>> LoadPoolItemRefersByPaperSID(string paperSID, string divVal)
        {
            Dictionary<string, List<CBT_QB_POOL_ITEM_REFER>> result = new Dictionary<string, List<CBT_QB_POOL_ITEM_REFER>>();
            // The division filter uses the "pips." qualifier, so it tests DIV_VAL of the pool
            // table only, not the reference rows. The join has no ORDER BY, so the order of
            // references within a pool's list is not fixed.
            DbCommand command = GetSqlStringCommand(Database, "select pirs.* from CBT_QB_PAPER_ITEM_POOLS pips,CBT_QB_POOL_ITEM_REFERS pirs where pips.SID=pirs.POOL_SID and pips.PAPER_SID=@PAPER_SID and " + EntLibCBTQBSQL.DivVal("pips.", divVal));
            Database.AddInParameter(command, "PAPER_SID", DbType.String, paperSID);
            EntLibCBTQBSQL.AddDivVal(Database, command, divVal);
            using (IDataReader reader = Database.ExecuteReader(command))
            {
                // Rows are grouped by POOL_SID as they arrive. For example, reading (P1,I1),
                // (P2,I2), (P1,I3) gives P1 → [I1, I3] and P2 → [I2]. Pools with no references get
                // no key.
                while (reader.Read())
                {
                    CBT_QB_POOL_ITEM_REFER entity = CBT_QB_POOL_ITEM_REFER.ReadFromDataReader(reader);
                    // A null POOL_SID would make ContainsKey throw ArgumentNullException, which
                    // ends the load.
                    if (!result.ContainsKey(entity.POOL_SID))
                    {
                        result.Add(entity.POOL_SID, new List<CBT_QB_POOL_ITEM_REFER>());
                    }
                    result[entity.POOL_SID].Add(entity);
                }
            }
            return result;
        }

        public List<string> LoadItemSIDsByPaperSID(string paperSID, string divVal)
        {
            List<string> result = new List<string>();
            // This is the same join as the load above, but it selects only ITEM_SID and keeps
            // duplicates. For example, item I1 referenced by pools P1 and P2 of the paper yields
            // ["I1", "I1"].
            DbCommand command = GetSqlStringCommand(Database, "select pirs.ITEM_SID from CBT_QB_PAPER_ITEM_POOLS pips,CBT_QB_POOL_ITEM_REFERS pirs where pips.SID=pirs.POOL_SID and pips.PAPER_SID=@PAPER_SID and " + EntLibCBTQBSQL.DivVal("pips.", divVal));
            Database.AddInParameter(command, "PAPER_SID", DbType.String, paperSID);
            EntLibCBTQBSQL.AddDivVal(Database, command, divVal);
            using (IDataReader reader = Database.ExecuteReader(command))
            {
                while (reader.Read())
                {
                    result.Add(SQLValue.GetString(reader["ITEM_SID"]));
                }
            }
            return result;
        }

        #endregion
    }
}
