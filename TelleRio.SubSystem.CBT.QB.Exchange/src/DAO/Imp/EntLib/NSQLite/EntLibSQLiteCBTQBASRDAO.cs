/*
 * Reads and writes the CBT_QB_ASRS table on SQLite, scoped by DIV_VAL, with the same SQL shapes as
 * the SQL Server DAOs. Its rows relate a DEF_SID to a SET_SID with a SEQ and an APPLY_TYPE.
 * Export, import and delete move a division in bulk, and inserts write one row per entity.
 * LoadASRsByAttrSetSIDs fetches the rows of several sets in one query and groups them by SET_SID.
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

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// 基于EntLibSQLite实现的针对CBT_QB_ASRS表的数据访问对象类
    /// </summary>
    public class EntLibSQLiteCBTQBASRDAO : EntLibSQLiteDAO, ICBTQBASRDAO
    {
        private const string TABLE_NAME = "CBT_QB_ASRS";

        public EntLibSQLiteCBTQBASRDAO(string connectionString)
            : base(connectionString)
        {
        }

        #region ICBTQBASRDAO成员

        public int ImportASRRecords(IDataReader dataReader)
        {
            return ImportRecordsForEach(dataReader, TABLE_NAME, TABLE_CBT_QB_ASRS.GetFields());
        }

        /// <summary>
        /// The caller must dispose the reader; a null divVal matches no rows, as "=" never matches null.
        /// </summary>
        public IDataReader ExportASRRecordsByDivVal(string divVal)
        {
            DbCommand command = GetSqlStringCommand(Database, "select * from " + TABLE_NAME + " where DIV_VAL=@DIV_VAL");
            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            return Database.ExecuteReader(command);
        }

        public int DeleteASRRecordsByDivVal(string divVal)
        {
            DbCommand command = GetSqlStringCommand(Database, "delete from " + TABLE_NAME + " where DIV_VAL=@DIV_VAL");
            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            return Database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// One insert per entity; returns the sum of the affected rows, 0 for an empty sequence.
        /// </summary>
        public int InsertASRs(IEnumerable<CBT_QB_ASR> entities)
        {
            // SEQ and APPLY_TYPE are bound as Int32, and the three identifiers as strings. Each
            // entity runs a separate insert.
            string sql = "insert into " + TABLE_NAME + "(DEF_SID,SET_SID,SEQ,APPLY_TYPE,DIV_VAL) values(@DEF_SID,@SET_SID,@SEQ,@APPLY_TYPE,@DIV_VAL)";
            int count = 0;
            foreach (CBT_QB_ASR entity in entities)
            {
                DbCommand command = GetSqlStringCommand(Database, sql);
                Database.AddInParameter(command, "DEF_SID", DbType.String, entity.DEF_SID);
                Database.AddInParameter(command, "SET_SID", DbType.String, entity.SET_SID);
                Database.AddInParameter(command, "SEQ", DbType.Int32, entity.SEQ);
                Database.AddInParameter(command, "APPLY_TYPE", DbType.Int32, entity.APPLY_TYPE);
                Database.AddInParameter(command, "DIV_VAL", DbType.String, entity.DIV_VAL);
                count += Database.ExecuteNonQuery(command);
            }
            return count;
        }

        /// <summary>
        /// Relations of the given attribute sets keyed by SET_SID, each list in SEQ order.
        /// </summary>
        public Dictionary<string, List<CBT_QB_ASR>> LoadASRsByAttrSetSIDs(IEnumerable<string> attrSetSIDs, string divVal)
        {
            Dictionary<string, List<CBT_QB_ASR>> result = new Dictionary<string, List<CBT_QB_ASR>>();
            // Listing once lets the emptiness check, the placeholders and the parameters share one
            // snapshot of a possibly lazy sequence.
            List<string> sidList = attrSetSIDs.ToList();
            // With no set SIDs, the empty dictionary is returned without a query.
            if (sidList.Count == 0)
            {
                return result;
            }
            // "SET_SID" is passed both to InParams and to AddInParams, so placeholders and
            // parameters match. Sorting by SET_SID and then SEQ is what leaves each grouped list
            // in SEQ order.
            DbCommand command = GetSqlStringCommand(Database, "select * from CBT_QB_ASRS where SET_SID in (" + EntLibCBTQBSQL.InParams("SET_SID", sidList) + ") and " + EntLibCBTQBSQL.DivVal("", divVal) + " order by SET_SID,SEQ");
            EntLibCBTQBSQL.AddInParams(Database, command, "SET_SID", sidList);
            EntLibCBTQBSQL.AddDivVal(Database, command, divVal);
            using (IDataReader reader = Database.ExecuteReader(command))
            {
                while (reader.Read())
                {
                    // Because rows arrive sorted, each list fills in SEQ order. For example, rows
                    // (S1,2), (S1,5), (S2,1) give S1 → [2, 5] and S2 → [1]. Requested sets with no
                    // rows get no key.
                    CBT_QB_ASR entity = CBT_QB_ASR.ReadFromDataReader(reader);
                    if (!result.ContainsKey(entity.SET_SID))
                    {
                        result.Add(entity.SET_SID, new List<CBT_QB_ASR>());
                    }
                    result[entity.SET_SID].Add(entity);
                }
            }
            return result;
        }

        #endregion
    }
}
