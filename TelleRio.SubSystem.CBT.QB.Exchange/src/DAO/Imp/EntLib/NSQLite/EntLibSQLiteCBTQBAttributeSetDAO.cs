/*
 * Handles the CBT_QB_ATTR_SETS table on SQLite, scoped by DIV_VAL. Export, import and delete move
 * a division in bulk, and inserts write SID, NAME, APPLY_SCOPE and DIV_VAL per entity.
 * LoadAttributeSetsBySIDs reads the sets whose SIDs are given into a finished list. Its results
 * can feed the SET_SID lookup of the ASR DAO.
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
    /// 基于EntLibSQLite实现的针对CBT_QB_ATTR_SETS表的数据访问对象类
    /// </summary>
    public class EntLibSQLiteCBTQBAttributeSetDAO : EntLibSQLiteDAO, ICBTQBAttributeSetDAO
    {
        private const string TABLE_NAME = "CBT_QB_ATTR_SETS";

        public EntLibSQLiteCBTQBAttributeSetDAO(string connectionString)
            : base(connectionString)
        {
        }

        #region ICBTQBAttributeSetDAO成员

        public int ImportAttributeSetRecords(IDataReader dataReader)
        {
            return ImportRecordsForEach(dataReader, TABLE_NAME, TABLE_CBT_QB_ATTRIBUTE_SETS.GetFields());
        }

        /// <summary>
        /// The caller must dispose the reader; a null divVal matches no rows, as "=" never matches null.
        /// </summary>
        public IDataReader ExportAttributeSetRecordsByDivVal(string divVal)
        {
            DbCommand command = GetSqlStringCommand(Database, "select * from " + TABLE_NAME + " where DIV_VAL=@DIV_VAL");
            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            return Database.ExecuteReader(command);
        }

        public int DeleteAttributeSetRecordsByDivVal(string divVal)
        {
            // Returns the number of sets removed; 0 when the division has none.
            DbCommand command = GetSqlStringCommand(Database, "delete from " + TABLE_NAME + " where DIV_VAL=@DIV_VAL");
            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            return Database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// One insert per entity; returns the sum of the affected rows, 0 for an empty sequence.
        /// </summary>
        public int InsertAttributeSets(IEnumerable<CBT_QB_ATTRIBUTE_SET> entities)
        {
            // APPLY_SCOPE is bound as Int32 and the other three columns as strings. Each entity
            // runs its own command.
            string sql = "insert into " + TABLE_NAME + "(SID,NAME,APPLY_SCOPE,DIV_VAL) values(@SID,@NAME,@APPLY_SCOPE,@DIV_VAL)";
            int count = 0;
            foreach (CBT_QB_ATTRIBUTE_SET entity in entities)
            {
                DbCommand command = GetSqlStringCommand(Database, sql);
                Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                Database.AddInParameter(command, "NAME", DbType.String, entity.NAME);
                Database.AddInParameter(command, "APPLY_SCOPE", DbType.Int32, entity.APPLY_SCOPE);
                Database.AddInParameter(command, "DIV_VAL", DbType.String, entity.DIV_VAL);
                count += Database.ExecuteNonQuery(command);
            }
            return count;
        }

        public List<CBT_QB_ATTRIBUTE_SET> LoadAttributeSetsBySIDs(IEnumerable<string> attributeSetSIDs, string divVal)
        {
            // Listing once means a lazy input is enumerated a single time and every later step
            // sees the same SIDs.
            List<string> sidList = attributeSetSIDs.ToList();
            // An empty SID list returns an empty list and skips the query.
            if (sidList.Count == 0)
            {
                return new List<CBT_QB_ATTRIBUTE_SET>();
            }
            // Duplicate SIDs only repeat a value inside IN, so each matching row is still returned
            // once. For example, ["A", "A"] yields at most one set "A". The result has no ORDER
            // BY, so its order does not follow the input.
            DbCommand command = GetSqlStringCommand(Database, "select * from CBT_QB_ATTR_SETS where SID in (" + EntLibCBTQBSQL.InParams("SID", sidList) + ") and " + EntLibCBTQBSQL.DivVal("", divVal));
            EntLibCBTQBSQL.AddInParams(Database, command, "SID", sidList);
            EntLibCBTQBSQL.AddDivVal(Database, command, divVal);
            using (IDataReader reader = Database.ExecuteReader(command))
            {
                // The whole list is built before the reader is disposed.
                return CBT_QB_ATTRIBUTE_SET.MakeAllFromDataReader(reader);
            }
        }

        #endregion
    }
}
