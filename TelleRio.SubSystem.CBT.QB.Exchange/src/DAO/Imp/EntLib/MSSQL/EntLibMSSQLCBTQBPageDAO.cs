/*
 * Reads and writes the CBT_QB_PAGES table on SQL Server, with every query scoped to one DIV_VAL.
 * Export, import and delete move a whole division. InsertPages writes one row per entity.
 * LoadPagesByPaperSID returns the pages of one paper in SEQ order as a finished list.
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
    /// 基于EntLibMSSQL实现的针对CBT_QB_PAGES表的数据访问对象类
    /// </summary>
    public class EntLibMSSQLCBTQBPageDAO : EntLibMSSQLDAO, ICBTQBPageDAO
    {
        private const string TABLE_NAME = "CBT_QB_PAGES";

        public EntLibMSSQLCBTQBPageDAO(string connectionString)
            : base(connectionString)
        {
        }

        #region ICBTQBPageDAO成员

        public int ImportPageRecords(IDataReader dataReader)
        {
            return ImportRecordsForEach(dataReader, TABLE_NAME, TABLE_CBT_QB_PAGES.GetFields());
        }

        /// <summary>
        /// The caller must dispose the reader; a null divVal matches no rows, as "=" never matches null.
        /// </summary>
        public IDataReader ExportPageRecordsByDivVal(string divVal)
        {
            DbCommand command = GetSqlStringCommand(Database, "select * from " + TABLE_NAME + " where DIV_VAL=@DIV_VAL");
            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            return Database.ExecuteReader(command);
        }

        public int DeletePageRecordsByDivVal(string divVal)
        {
            // Returns the number of rows removed; 0 if the division has none.
            DbCommand command = GetSqlStringCommand(Database, "delete from " + TABLE_NAME + " where DIV_VAL=@DIV_VAL");
            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            return Database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// One insert per entity; returns the sum of the affected rows, 0 for an empty sequence.
        /// </summary>
        public int InsertPages(IEnumerable<CBT_QB_PAGE> entities)
        {
            // There are eight named placeholders, and each must get a matching parameter below.
            // ZONE_COUNT and SEQ are numeric, and the rest are strings.
            string sql = "insert into " + TABLE_NAME + "(SID,FAMILY_CODE,SETTING_XML,ZONE_COUNT,SEQ,PAPER_SID,SECTION_SID,DIV_VAL) values(@SID,@FAMILY_CODE,@SETTING_XML,@ZONE_COUNT,@SEQ,@PAPER_SID,@SECTION_SID,@DIV_VAL)";
            int count = 0;
            foreach (CBT_QB_PAGE entity in entities)
            {
                DbCommand command = GetSqlStringCommand(Database, sql);
                Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                Database.AddInParameter(command, "FAMILY_CODE", DbType.String, entity.FAMILY_CODE);
                Database.AddInParameter(command, "SETTING_XML", DbType.String, entity.SETTING_XML);
                // ZONE_COUNT and SEQ are bound as Int32, unlike the string columns around them.
                Database.AddInParameter(command, "ZONE_COUNT", DbType.Int32, entity.ZONE_COUNT);
                Database.AddInParameter(command, "SEQ", DbType.Int32, entity.SEQ);
                Database.AddInParameter(command, "PAPER_SID", DbType.String, entity.PAPER_SID);
                Database.AddInParameter(command, "SECTION_SID", DbType.String, entity.SECTION_SID);
                Database.AddInParameter(command, "DIV_VAL", DbType.String, entity.DIV_VAL);
                count += Database.ExecuteNonQuery(command);
            }
            return count;
        }

        public List<CBT_QB_PAGE> LoadPagesByPaperSID(string paperSID, string divVal)
        {
            // The paper SID is bound as a parameter, and the division clause comes from
            // EntLibCBTQBSQL.DivVal with no column qualifier. ORDER BY SEQ returns pages
            // ascending, for example SEQ 1, 2, 3; rows with equal SEQ come back in no fixed order.
            DbCommand command = GetSqlStringCommand(Database, "select * from CBT_QB_PAGES where PAPER_SID=@PAPER_SID and " + EntLibCBTQBSQL.DivVal("", divVal) + " order by SEQ");
            Database.AddInParameter(command, "PAPER_SID", DbType.String, paperSID);
            EntLibCBTQBSQL.AddDivVal(Database, command, divVal);
            // The list is fully built before the reader is disposed, so callers get no open
            // reader.
            using (IDataReader reader = Database.ExecuteReader(command))
            {
                return CBT_QB_PAGE.MakeAllFromDataReader(reader);
            }
        }

        #endregion
    }
}
