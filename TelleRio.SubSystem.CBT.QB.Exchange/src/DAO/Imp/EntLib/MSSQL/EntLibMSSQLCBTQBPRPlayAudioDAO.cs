/*
 * Moves rows of the PR play-audio table in and out of a SQL Server database for data exchange.
 * Rows can be bulk-imported from any data reader, exported or deleted by their DIV_VAL value, or
 * inserted from entities one row at a time. Every statement takes its table and column names from
 * the CBT_QB_PR_PLAY_AUDIOS constants and binds values as parameters on commands built by the base
 * class's GetSqlStringCommand.
 */
using System;
using System.Data;
using System.Data.Common;

using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.MSSQL
{
    public class EntLibMSSQLCBTQBPRPlayAudioDAO : EntLibMSSQLDAO, ICBTQBPRPlayAudioDAO
    {
        public EntLibMSSQLCBTQBPRPlayAudioDAO(string connectionString)
            : base(connectionString)
        {
        }
        #region ICBTQBPRPlayAudioDAO成员

        /// <summary>
        /// Hands the whole reader to the base class's ImportRecordsForEach together with the table
        /// name and the TABLE_CBT_QB_PR_PLAY_AUDIOS field list, and returns its count.
        /// </summary>
        public int ImportPRPlayAudioRecords(IDataReader dataReader)
        {
            return this.ImportRecordsForEach(dataReader, CBT_QB_PR_PLAY_AUDIOS.TABLE_NAME,
                TABLE_CBT_QB_PR_PLAY_AUDIOS.GetFields());
        }

        public IDataReader ExportPRPlayAudioRecordsByDivVal(string divVal)
        {
            // The placeholder and the bound parameter both take their name from
            // CBT_QB_PR_PLAY_AUDIOS.DIV_VAL, so the two stay aligned if that constant changes.
            string strSql = "select * from " + CBT_QB_PR_PLAY_AUDIOS.TABLE_NAME + " where " +
                CBT_QB_PR_PLAY_AUDIOS.DIV_VAL + "=@" + CBT_QB_PR_PLAY_AUDIOS.DIV_VAL;

            DbCommand command = this.GetSqlStringCommand(this.Database, strSql);
            this.Database.AddInParameter(command, CBT_QB_PR_PLAY_AUDIOS.DIV_VAL, DbType.String, divVal);

            // The reader is returned open and unread; the caller reads it and must dispose it.
            return this.Database.ExecuteReader(command);
        }

        public int DeletePRPlayAudioRecordsByDivVal(string divVal)
        {
            string strSql = "delete from " + CBT_QB_PR_PLAY_AUDIOS.TABLE_NAME + " where " +
                CBT_QB_PR_PLAY_AUDIOS.DIV_VAL + "=@" + CBT_QB_PR_PLAY_AUDIOS.DIV_VAL;

            DbCommand command = this.GetSqlStringCommand(this.Database, strSql);
            this.Database.AddInParameter(command, CBT_QB_PR_PLAY_AUDIOS.DIV_VAL, DbType.String, divVal);

            // Returns the number of rows the delete removed, which is zero when no row has that
            // DIV_VAL.
            return this.Database.ExecuteNonQuery(command);
        }

        public int InsertPRPlayAudios(IEnumerable<CBT_QB_PR_PLAY_AUDIO> entities)
        {
            // Only SID and DIV_VAL are written by this statement.
            string strSql = "insert into " + CBT_QB_PR_PLAY_AUDIOS.TABLE_NAME + "(" + CBT_QB_PR_PLAY_AUDIOS.SID +
                "," + CBT_QB_PR_PLAY_AUDIOS.DIV_VAL + ") values(@" + CBT_QB_PR_PLAY_AUDIOS.SID +
                ",@" + CBT_QB_PR_PLAY_AUDIOS.DIV_VAL + ")";

            // Each entity gets its own command and execution, and the affected-row counts are
            // summed; three entities inserting one row each give 3, and an empty sequence gives 0
            // without touching the database.
            int nRetVal = 0;

            foreach (CBT_QB_PR_PLAY_AUDIO entity in entities)
            {
                DbCommand command = this.GetSqlStringCommand(this.Database, strSql);
                this.Database.AddInParameter(command, CBT_QB_PR_PLAY_AUDIOS.SID, DbType.String, entity.SID);
                this.Database.AddInParameter(command, CBT_QB_PR_PLAY_AUDIOS.DIV_VAL, DbType.String, entity.DIV_VAL);

                nRetVal += this.Database.ExecuteNonQuery(command);
            }

            return nRetVal;
        }
        #endregion
    }
}
