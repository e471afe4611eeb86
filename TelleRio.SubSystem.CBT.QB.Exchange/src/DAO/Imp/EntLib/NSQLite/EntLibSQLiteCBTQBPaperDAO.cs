/*
 * Reads and writes the CBT_QB_PAPES table on SQLite through the inherited ExecuteReaderBySql and
 * ExecuteNonQueryBySql helpers. Each helper call takes a delegate that adds parameters to the
 * command it builds. Lookups and deletes treat a null or empty division value as a request for
 * rows whose DIV_VAL is NULL. One IsNullOrEmpty check decides both the SQL text and whether a
 * DIV_VAL parameter is bound, so placeholders and parameters stay in step. Import uses an
 * inherited field-driven helper, and insert binds every column of each entity.
 */
namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite
{
    using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
    using TelleRio.SubSystem.CBT.DAL.Util;
    using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
    using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
    using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;

    /// <summary>
    /// <para>基于EntLibSQLite实现的针对CBT_QB_PAPES表的数据访问对象类。</para>
    /// </summary>
    public class EntLibSQLiteCBTQBPaperDAO : EntLibSQLiteDAO, ICBTQBPaperDAO
    {
        #region 构造函数

        /// <summary>
        /// 创建EntLibSQLiteCBTQBPaperDAO的一个实例
        /// </summary>
        public EntLibSQLiteCBTQBPaperDAO(string connectionString)
            : base(connectionString)
        {
        }

        #endregion 构造函数

        #region ICBTQBPaperDAO成员

        public int ImportPaperRecords(IDataReader dataReader)
        {
            // The field list comes from TABLE_CBT_QB_PAPERS and is passed with the table name to
            // the inherited import helper.
            return ImportRecordsForEach(dataReader, "CBT_QB_PAPES", TABLE_CBT_QB_PAPERS.GetFields());
        }

        public IDataReader ExportPaperRecordsByDivVal(string divVal)
        {
            // In SQL, DIV_VAL=NULL matches no row, so the empty case switches to IS NULL. For
            // example, divVal of null or "" gives "select * from CBT_QB_PAPES where DIV_VAL is
            // NULL".
            bool isDivValEmpty = string.IsNullOrEmpty(divVal);
            string commandText = @"select * from CBT_QB_PAPES";
            commandText += isDivValEmpty ? @" where DIV_VAL is NULL" : @" where DIV_VAL=@DIV_VAL";
            return ExecuteReaderBySql(commandText, delegate(DbCommand command)
            {
                // The parameter is added only when the text contains @DIV_VAL, keeping bound
                // parameters matched to placeholders.
                if (!isDivValEmpty)
                {
                    Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
                }
            });
        }

        public IDataReader ExportPaperRecordsBySID(string paperSID, string divVal)
        {
            bool isDivValEmpty = string.IsNullOrEmpty(divVal);
            string commandText = @"select * from CBT_QB_PAPES";
            // SID is always part of the filter; only the division clause changes with divVal.
            commandText += isDivValEmpty ? @" where SID=@SID and  DIV_VAL is NULL" : @" where SID=@SID and DIV_VAL=@DIV_VAL";
            return ExecuteReaderBySql(commandText, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "SID", DbType.String, paperSID);
                if (!isDivValEmpty)
                {
                    Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
                }
            });
        }

        public int DeletePaperRecordsByDivVal(string divVal)
        {
            // Deletion uses the same empty-means-NULL rule as the export, so an empty divVal
            // removes rows whose DIV_VAL is NULL.
            bool isDivValEmpty = string.IsNullOrEmpty(divVal);
            string commandText = @"delete from CBT_QB_PAPES";
            commandText += isDivValEmpty ? @" where DIV_VAL is NULL" : @" where DIV_VAL=@DIV_VAL";
            return ExecuteNonQueryBySql(commandText, delegate(DbCommand command)
            {
                if (!isDivValEmpty)
                {
                    Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
                }
            }, null);
        }

        public int InsertPapers(System.Collections.Generic.IEnumerable<TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity.CBT_QB_PAPER> entities)
        {
            string commandText = @"insert into CBT_QB_PAPES(SID,NAME,PAGE_COUNT,SECTION_COUNT,SETTING_XML,DIV_VAL) " +
                @"values(@SID,@NAME,@PAGE_COUNT,@SECTION_COUNT,@SETTING_XML,@DIV_VAL)";
            // Runs one insert per entity through the helper and sums the returned counts; an empty
            // sequence gives 0.
            int ret = 0;
            foreach (CBT_QB_PAPER entity in entities)
            {
                ret += ExecuteNonQueryBySql(commandText,
                    delegate(DbCommand command)
                    {
                        Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                        Database.AddInParameter(command, "NAME", DbType.String, entity.NAME);
                        // PAGE_COUNT and SECTION_COUNT are bound as Int32, and the other columns
                        // as strings.
                        Database.AddInParameter(command, "PAGE_COUNT", DbType.Int32, entity.PAGE_COUNT);
                        Database.AddInParameter(command, "SECTION_COUNT", DbType.Int32, entity.SECTION_COUNT);
                        Database.AddInParameter(command, "SETTING_XML", DbType.String, entity.SETTING_XML);
                        Database.AddInParameter(command, "DIV_VAL", DbType.String, entity.DIV_VAL);
                    }, null);
            }
            return ret;
        }

        public int DeletePaperBySID(string paperSID, string divVal)
        {
            bool isDivValEmpty = string.IsNullOrEmpty(divVal);
            // This text ends in "and ", so the division clause appended next is required to
            // complete the statement.
            string commandText = @"delete from CBT_QB_PAPES where SID=@SID and ";
            commandText += isDivValEmpty ? @"DIV_VAL is NULL" : @"DIV_VAL=@DIV_VAL";
            return ExecuteNonQueryBySql(commandText, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "SID", DbType.String, paperSID);
                if (!isDivValEmpty)
                {
                    Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
                }
            }, null);
        }

        /// <summary>
        /// Looks up one paper by SID under the same rule as the other methods, where an empty
        /// divVal matches a NULL DIV_VAL.
        /// </summary>
        public CBT_QB_PAPER LoadPaperBySID(string paperSID, string divVal)
        {
            bool isDivValEmpty = string.IsNullOrEmpty(divVal);
            string commandText = @"select * from CBT_QB_PAPES where SID=@SID and ";
            commandText += isDivValEmpty ? @"DIV_VAL is NULL" : @"DIV_VAL=@DIV_VAL";
            using (IDataReader reader = ExecuteReaderBySql(commandText, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "SID", DbType.String, paperSID);
                if (!isDivValEmpty)
                {
                    Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
                }
            }))
            {
                // MakeFromDataReader reads at most the first row, so no match gives null and extra
                // matches are ignored. The using block then disposes the reader.
                return CBT_QB_PAPER.MakeFromDataReader(reader);
            }
        }

        #endregion ICBTQBPaperDAO成员
    }
}
