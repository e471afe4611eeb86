/*
 * Handles the CBT_QB_PR_PLAYS table on SQL Server, keyed by division value: it imports from
 * another reader, exports an open reader, deletes a division, and inserts entities one command at
 * a time. Column names, parameter names and the table name all come from the TABLE_CBT_QB_PR_PLAYS
 * and TableName constants. Every placeholder is "@" plus the same column constant that is later
 * passed to AddInParameter, so the text and the bound parameters agree by construction.
 */
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.MSSQL
{
    public partial class EntLibMSSQLCBTQBPRPlayDAO : EntLibMSSQLDAO, ICBTQBPRPlayDAO
    {
        /// <summary>
        /// This property returns the instance itself, so m_DAOBase.Database and Database refer to
        /// the same inherited database object.
        /// </summary>
        private EntLibMSSQLCBTQBPRPlayDAO m_DAOBase { get { return this; } }

        public EntLibMSSQLCBTQBPRPlayDAO(string connectionString)
            : base(connectionString)
        {
        }

        public int ImportPRPlayRecords(IDataReader dataReader)
        {
            // Passes the reader, table name and column list to the inherited ImportRecordsForEach
            // and returns the count that helper reports.
            return ImportRecordsForEach(dataReader, TableName.CBT_QB_PR_PLAYS_NAME, TABLE_CBT_QB_PR_PLAYS.GetFields());
        }

        /// <summary>
        /// The reader stays open on its command's connection; the caller must dispose it to release
        /// them.
        /// </summary>
        public IDataReader ExportPRPlayRecordsByDivVal(string divVal)
        {
            // The placeholder name and the parameter name below both come from the DIV_VAL
            // constant, so changing that constant keeps them matched.
            string sql = "select * from " + TableName.CBT_QB_PR_PLAYS_NAME + " where " + TABLE_CBT_QB_PR_PLAYS.DIV_VAL + "=@DIV_VAL";
            DbCommand command = this.GetSqlStringCommand(m_DAOBase.Database, sql);
            m_DAOBase.Database.AddInParameter(command, TABLE_CBT_QB_PR_PLAYS.DIV_VAL, DbType.String, divVal);
            return m_DAOBase.Database.ExecuteReader(command);
        }

        /// <summary>
        /// An "=" comparison with a null divVal deletes nothing, so null-division rows survive this
        /// call.
        /// </summary>
        public int DeletePRPlayRecordsByDivVal(string divVal)
        {
            string sql = "delete from " + TableName.CBT_QB_PR_PLAYS_NAME + " where " + TABLE_CBT_QB_PR_PLAYS.DIV_VAL + "=@DIV_VAL";
            DbCommand command = this.GetSqlStringCommand(m_DAOBase.Database, sql);
            m_DAOBase.Database.AddInParameter(command, TABLE_CBT_QB_PR_PLAYS.DIV_VAL, DbType.String, divVal);
            return m_DAOBase.Database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// One command per entity; the count is the sum of affected rows, and a failed row stops
        /// the loop without undoing earlier inserts.
        /// </summary>
        public int InsertPRPlays(IEnumerable<CBT_QB_PR_PLAY> entities)
        {
            // The column list and the values list follow the same order of constants, so each
            // column receives the parameter with its own name; a column added to one list must be
            // added to the other at the same position.
            string sql = "insert into " + TableName.CBT_QB_PR_PLAYS_NAME + "("
                + TABLE_CBT_QB_PR_PLAYS.SID + ","
                + TABLE_CBT_QB_PR_PLAYS.DELAY_SECONDS + ","
                + TABLE_CBT_QB_PR_PLAYS.TIMING_LINE_SID + ","
                + TABLE_CBT_QB_PR_PLAYS.ITEM_RESOURCE_SID + ","
                + TABLE_CBT_QB_PR_PLAYS.DIV_VAL
                + ") values("
                + "@" + TABLE_CBT_QB_PR_PLAYS.SID + ","
                + "@" + TABLE_CBT_QB_PR_PLAYS.DELAY_SECONDS + ","
                + "@" + TABLE_CBT_QB_PR_PLAYS.TIMING_LINE_SID + ","
                + "@" + TABLE_CBT_QB_PR_PLAYS.ITEM_RESOURCE_SID + ","
                + "@" + TABLE_CBT_QB_PR_PLAYS.DIV_VAL + ")";

            // This starts at 0 and is returned unchanged when the input sequence is empty.
            int nEffectCount = 0;
            foreach (CBT_QB_PR_PLAY entity in entities)
            {
                // A new command is made for each entity because the parameters are added to the
                // command and cannot be reused across rows.
                DbCommand command = this.GetSqlStringCommand(m_DAOBase.Database, sql);
                m_DAOBase.Database.AddInParameter(command, TABLE_CBT_QB_PR_PLAYS.SID, DbType.String, entity.SID);
                // DELAY_SECONDS is bound as Int32, so the entity value must fit that range.
                m_DAOBase.Database.AddInParameter(command, TABLE_CBT_QB_PR_PLAYS.DELAY_SECONDS, DbType.Int32, entity.DELAY_SECONDS);
                // TIMING_LINE_SID and ITEM_RESOURCE_SID are bound as plain strings; nothing here
                // checks that the rows they name exist.
                m_DAOBase.Database.AddInParameter(command, TABLE_CBT_QB_PR_PLAYS.TIMING_LINE_SID, DbType.String, entity.TIMING_LINE_SID);
                m_DAOBase.Database.AddInParameter(command, TABLE_CBT_QB_PR_PLAYS.ITEM_RESOURCE_SID, DbType.String, entity.ITEM_RESOURCE_SID);
                m_DAOBase.Database.AddInParameter(command, TABLE_CBT_QB_PR_PLAYS.DIV_VAL, DbType.String, entity.DIV_VAL);

                // Each insert adds its affected-row count, for example 1, so n successful
                // single-row inserts give n.
                nEffectCount += m_DAOBase.Database.ExecuteNonQuery(command);
            }

            return nEffectCount;
        }
    }
}
