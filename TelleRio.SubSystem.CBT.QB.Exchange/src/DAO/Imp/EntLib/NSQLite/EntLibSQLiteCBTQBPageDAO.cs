/*
 * Maps CBT_QB_PAGES rows to and from a SQLite database; each page holds its family code, setting
 * XML, zone count and sequence under a paper and section. Unlike the SQL Server DAOs, commands go
 * through the inherited ExecuteReaderBySql and ExecuteNonQueryBySql. These take the SQL text plus
 * a callback that adds parameters to the command they create. Division-wide export, delete and
 * import work on DIV_VAL, while insert and load work on CBT_QB_PAGE entities.
 */
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite
{
    public class EntLibSQLiteCBTQBPageDAO : EntLibSQLiteDAO, ICBTQBPageDAO
    {
        public EntLibSQLiteCBTQBPageDAO(string connectionString) : base(connectionString) { }

        #region ICBTQBPageDAO 成员

        public int ImportPageRecords(IDataReader dataReader)
        {
            // Hands the reader to the base import together with the table name and the
            // TABLE_CBT_QB_PAGES column list.
            return ImportRecordsForEach(dataReader, "CBT_QB_PAGES", TABLE_CBT_QB_PAGES.GetFields());
        }

        public IDataReader ExportPageRecordsByDivVal(string divVal)
        {
            const string sql = "select * from CBT_QB_PAGES where DIV_VAL=@DIV_VAL";
            // The callback binds DIV_VAL on the command the helper builds. The reader comes back
            // open, and the caller disposes it.
            return ExecuteReaderBySql(sql, command => { Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal); });
        }

        public int DeletePageRecordsByDivVal(string divVal)
        {
            const string sql = "delete from CBT_QB_PAGES where DIV_VAL=@DIV_VAL";
            // The result is the deleted-row count for the division.
            return ExecuteNonQueryBySql(sql, command => { Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal); });
        }

        public int InsertPages(IEnumerable<CBT_QB_PAGE> entities)
        {
            const string sql =
               "insert into CBT_QB_PAGES(SID,FAMILY_CODE,SETTING_XML,ZONE_COUNT,SEQ,PAPER_SID,SECTION_SID,DIV_VAL) " +
               "values(@SID,@FAMILY_CODE,@SETTING_XML,@ZONE_COUNT,@SEQ,@PAPER_SID,@SECTION_SID,@DIV_VAL)";

            var result = 0;

            foreach (var entity in entities)
            {
                // Each entity runs its own insert and adds its row count, so three pages give 3
                // and an empty sequence gives 0. Nothing here wraps them in a transaction.
                result += ExecuteNonQueryBySql(sql, command =>
                {
                    Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                    Database.AddInParameter(command, "FAMILY_CODE", DbType.String, entity.FAMILY_CODE);
                    Database.AddInParameter(command, "SETTING_XML", DbType.String, entity.SETTING_XML);
                    Database.AddInParameter(command, "ZONE_COUNT", DbType.Int32, entity.ZONE_COUNT);
                    Database.AddInParameter(command, "SEQ", DbType.Int32, entity.SEQ);
                    Database.AddInParameter(command, "PAPER_SID", DbType.String, entity.PAPER_SID);
                    Database.AddInParameter(command, "SECTION_SID", DbType.String, entity.SECTION_SID);
                    Database.AddInParameter(command, "DIV_VAL", DbType.String, entity.DIV_VAL);
                });
            }

            return result;
        }

        public List<CBT_QB_PAGE> LoadPagesByPaperSID(string paperSID, string divVal)
        {
            // Only PAPER_SID is parameterised; the DIV_VAL clause from
            // SQLHelper.FormatFieldPairWithNull is concatenated into the statement.
            var sql = "select * from CBT_QB_PAGES where PAPER_SID=@PAPER_SID and " + SQLHelper.FormatFieldPairWithNull("DIV_VAL", divVal);

            // The reader is disposed when the using block ends, after MakeAllFromDataReader has
            // read every row into the list.
            using (var dataReader = ExecuteReaderBySql(sql, command =>
            {
                Database.AddInParameter(command, "PAPER_SID", DbType.String, paperSID);
            }))
            {
                return CBT_QB_PAGE.MakeAllFromDataReader(dataReader);
            }
        }

        #endregion
    }
}
