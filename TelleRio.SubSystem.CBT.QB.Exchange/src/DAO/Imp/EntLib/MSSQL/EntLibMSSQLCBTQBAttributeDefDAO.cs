/*
 * Reads and writes CBT_QB_ATTRIBUTE_DEFS in SQL Server through the inherited Enterprise Library
 * Database. Import, export, delete and insert work on this table alone. The load by attribute set
 * goes through CBT_QB_ASRS: it takes the DEF_SIDs of the given sets in the division and returns
 * the definitions with those SIDs.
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
    /// 基于EntLibMSSQL实现的针对CBT_QB_ATTRIBUTE_DEFS表的数据访问对象类
    /// </summary>
    public class EntLibMSSQLCBTQBAttributeDefDAO : EntLibMSSQLDAO, ICBTQBAttributeDefDAO
    {
        private const string TABLE_NAME = "CBT_QB_ATTRIBUTE_DEFS";

        public EntLibMSSQLCBTQBAttributeDefDAO(string connectionString)
            : base(connectionString)
        {
        }

        #region ICBTQBAttributeDefDAO成员

        public int ImportAttributeDefRecords(IDataReader dataReader)
        {
            return ImportRecordsForEach(dataReader, TABLE_NAME, TABLE_CBT_QB_ATTRIBUTE_DEFS.GetFields());
        }

        /// <summary>
        /// The caller must dispose the reader; a null divVal matches no rows, as "=" never matches null.
        /// </summary>
        public IDataReader ExportAttributeDefRecordsByDivVal(string divVal)
        {
            DbCommand command = GetSqlStringCommand(Database, "select * from " + TABLE_NAME + " where DIV_VAL=@DIV_VAL");
            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            return Database.ExecuteReader(command);
        }

        public int DeleteAttributeDefRecordsByDivVal(string divVal)
        {
            // Only rows of this table are deleted; CBT_QB_ASRS rows pointing at them are left as
            // they are.
            DbCommand command = GetSqlStringCommand(Database, "delete from " + TABLE_NAME + " where DIV_VAL=@DIV_VAL");
            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            return Database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// One insert per entity; returns the sum of the affected rows, 0 for an empty sequence.
        /// </summary>
        public int InsertAttributeDefs(IEnumerable<CBT_QB_ATTRIBUTE_DEF> entities)
        {
            string sql = "insert into " + TABLE_NAME + "(SID,NAME,DEF_XML,TYPE,APPLY_SCOPE,DIV_VAL) values(@SID,@NAME,@DEF_XML,@TYPE,@APPLY_SCOPE,@DIV_VAL)";
            int count = 0;
            // Each entity gets its own command and parameters, named to match the placeholders in
            // sql. TYPE and APPLY_SCOPE are bound as Int32 and the rest as strings.
            foreach (CBT_QB_ATTRIBUTE_DEF entity in entities)
            {
                DbCommand command = GetSqlStringCommand(Database, sql);
                Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                Database.AddInParameter(command, "NAME", DbType.String, entity.NAME);
                Database.AddInParameter(command, "DEF_XML", DbType.String, entity.DEF_XML);
                Database.AddInParameter(command, "TYPE", DbType.Int32, entity.TYPE);
                Database.AddInParameter(command, "APPLY_SCOPE", DbType.Int32, entity.APPLY_SCOPE);
                Database.AddInParameter(command, "DIV_VAL", DbType.String, entity.DIV_VAL);
                count += Database.ExecuteNonQuery(command);
            }
            return count;
        }

        public List<CBT_QB_ATTRIBUTE_DEF> LoadAttributeDefsByAttrSetSIDs(IEnumerable<string> attrSetSIDs, string divVal)
        {
            List<string> sidList = attrSetSIDs.ToList();
            // An empty set list returns a new empty list and sends no SQL.
            if (sidList.Count == 0)
            {
                return new List<CBT_QB_ATTRIBUTE_DEF>();
            }
            // The division test applies to the CBT_QB_ASRS subquery only; definitions are then
            // picked by SID alone. Because of the IN, a definition linked to several of the sets
            // comes back once. There is no ORDER BY, so the row order is not defined.
            DbCommand command = GetSqlStringCommand(Database, "select * from CBT_QB_ATTRIBUTE_DEFS where SID in (select distinct DEF_SID from CBT_QB_ASRS where SET_SID in (" + EntLibCBTQBSQL.InParams("SET_SID", sidList) + ") and " + EntLibCBTQBSQL.DivVal("", divVal) + ")");
            EntLibCBTQBSQL.AddInParams(Database, command, "SET_SID", sidList);
            // Binds @DIV_VAL only when divVal is not null, in step with DivVal, which writes
            // "DIV_VAL is null" in that case.
            EntLibCBTQBSQL.AddDivVal(Database, command, divVal);
            using (IDataReader reader = Database.ExecuteReader(command))
            {
                // The reader is read inside the using, so it is disposed after
                // MakeAllFromDataReader returns, and also if it throws.
                return CBT_QB_ATTRIBUTE_DEF.MakeAllFromDataReader(reader);
            }
        }

        #endregion
    }
}
