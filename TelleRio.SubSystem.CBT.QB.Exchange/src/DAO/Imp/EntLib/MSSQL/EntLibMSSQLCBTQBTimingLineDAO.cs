/*
 * Reads and writes the CBT_QB_TIMING_LINES table on SQL Server through the Enterprise Library
 * Database object from the base class. Import goes through an inherited helper. Export, delete and
 * insert build their own SQL text and bind every value as a named parameter instead of splicing it
 * into the string. Each command is created with GetSqlStringCommand on the same Database.
 */
namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.MSSQL
{
    using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
    using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
    using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
    using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;

    /// <summary>
    /// <para>基于EntLibMSSQL实现的针对CBT_QB_TIMING_LINES表的数据访问对象类。</para>
    /// </summary>
    public class EntLibMSSQLCBTQBTimingLineDAO : EntLibMSSQLDAO, ICBTQBTimingLineDAO
    {
        #region 构造函数

        /// <summary>
        /// 创建EntLibMSSQLCBTQBTimingLineDAO的一个实例
        /// </summary>
        public EntLibMSSQLCBTQBTimingLineDAO(string connectionString)
            : base(connectionString)
        {
        }

        #endregion 构造函数

        #region ICBTQBTimingLineDAO成员

        public int ImportTimingLineRecords(IDataReader dataReader)
        {
            return ImportRecordsForEach(dataReader, "CBT_QB_TIMING_LINES", TABLE_CBT_QB_TIMING_LINES.GetFields());
        }

        /// <summary>
        /// Returns the reader still open; the caller must read it and dispose it.
        /// </summary>
        public IDataReader ExportTimingLineRecordsByDivVal(string divVal)
        {
            string commandText = @"select * from CBT_QB_TIMING_LINES where DIV_VAL=@DIV_VAL";
            DbCommand command = GetSqlStringCommand(Database, commandText);
            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            return Database.ExecuteReader(command);
        }

        public int DeleteTimingLineRecordsByDivVal(string divVal)
        {
            // Returns the affected-row count from ExecuteNonQuery, which is 0 when no row has that
            // division value.
            string commandText = @"delete from CBT_QB_TIMING_LINES where DIV_VAL=@DIV_VAL";
            DbCommand command = GetSqlStringCommand(Database, commandText);
            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            return Database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Writes only the SID, PAPER_SID and DIV_VAL columns of each entity.
        /// </summary>
        public int InsertTimingLines(IEnumerable<CBT_QB_TIMING_LINE> entities)
        {
            string commandText = @"insert into CBT_QB_TIMING_LINES(SID,PAPER_SID,DIV_VAL) values(@SID,@PAPER_SID,@DIV_VAL)";
            int ret = 0;
            // Runs one insert per entity, each with a fresh command, and sums the affected-row
            // counts. For example, three entities that each insert one row give 3, and an empty
            // sequence gives 0 without sending anything to the database.
            foreach (CBT_QB_TIMING_LINE entity in entities)
            {
                DbCommand command = GetSqlStringCommand(Database, commandText);
                Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                Database.AddInParameter(command, "PAPER_SID", DbType.String, entity.PAPER_SID);
                Database.AddInParameter(command, "DIV_VAL", DbType.String, entity.DIV_VAL);
                ret += Database.ExecuteNonQuery(command);
            }
            return ret;
        }

        #endregion ICBTQBTimingLineDAO成员
    }
}
