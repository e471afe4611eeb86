/*
 * Reads and writes page flag entry rows in the SQLite table CBT_TR_AAP_PAGE_FLAG_ENTRS through
 * helpers inherited from EntLibSQLiteDAO. Most methods build one SQL statement and bind its
 * parameters in a delegate that the helper applies to the command. Every row is tied to an
 * apply-assessment paper. The by-testing methods reach a testing through the paper table's TESTING
 * column. The by-candidate methods walk the paper, apply-assessment and session tables to match
 * the session's CREATE_ACCOUNT. Export methods hand back an open IDataReader, load methods turn
 * rows into entity lists, and writes return the helper's integer result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Transactions;
using TelleRio.Biz.Model.Fixed;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.Struct;
using TelleRio.SubSystem.CBT.Exception;
using TelleRio.SubSystem.CBT.Model;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// Acts as the page flag entry DAO, as a record importer, and as a source of export readers. It
    /// declares no fields of its own; everything it needs comes from the connection string given to
    /// the base class.
    /// </summary>
    public class EntLibSQLiteCBTTRAAPPageFlagEntryDAO
        : EntLibSQLiteDAO, ICBTTRAAPPageFlagEntryDAO, ICBTRecordImport
    {
        /// <summary>
        /// 使用连接字符串连接SQLite数据库的构造函数
        /// </summary>
        /// <param name="connectionString">SQLite数据库文件的连接字符串</param>
        public EntLibSQLiteCBTTRAAPPageFlagEntryDAO(string connectionString)
            : base(connectionString) { }

        #region ICBTRecordImport 成员

        /// <summary>
        /// Passes the source reader, the target table name and the column list from
        /// TABLE_CBT_TR_AAP_PAGE_FLAG_ENTRIES to the base ImportRecordsForEach, and returns its int
        /// result unchanged. The table literal and the field list must stay in step with the
        /// schema.
        /// </summary>
        public int ImportPageFlagEntryRecords(IDataReader dataReader)
        {
            return ImportRecordsForEach(dataReader, "CBT_TR_AAP_PAGE_FLAG_ENTRS", TABLE_CBT_TR_AAP_PAGE_FLAG_ENTRIES.GetFields());
        }

        /// <summary>
        /// Uses the same table and field list as ImportPageFlagEntryRecords, so both import paths
        /// write the same columns; only the base helper called differs.
        /// </summary>
        public int ImportPageFlagEntryRecordsForBatch(IDataReader dataReader)
        {
            return ImportRecordsForBatch(dataReader, "CBT_TR_AAP_PAGE_FLAG_ENTRS", TABLE_CBT_TR_AAP_PAGE_FLAG_ENTRIES.GetFields());
        }

        #endregion

        #region ICBTRecordExport 成员

        /// <summary>
        /// Selects every column of the entries whose paper row has the given TESTING. The reader is
        /// returned open and is not wrapped in using here, so the caller owns it and must dispose
        /// it.
        /// </summary>
        public IDataReader ExportPageFlagEntryRecordsByTesting(string testing)
        {
            string sql = @"select * from CBT_TR_AAP_PAGE_FLAG_ENTRS where APPLY_ASSESSMENT_PAPER in (select SID from CBT_TR_APPL_ASSE_PAPES where TESTING=@TESTING)";

            return ExecuteReaderBySql(sql, delegate(DbCommand command)
                    {
                        Database.AddInParameter(command, "TESTING", DbType.String, testing);
                    });
        }

        /// <summary>
        /// Keeps an entry when its paper's APPLY_ASSESSMENT points to an apply-assessment whose
        /// OWNER is a session of this testing created by one of the listed accounts. Only TESTING
        /// is bound as a parameter; the candidate values reach the SQL as the text returned by
        /// SQLHelper.FormatParamsToString, placed inside IN (...).
        /// </summary>
        public IDataReader ExportPageFlagEntryRecordsByCandidates(string testing, IEnumerable<string> candidates)
        {
            string sql = @"select * from CBT_TR_AAP_PAGE_FLAG_ENTRS where APPLY_ASSESSMENT_PAPER in (select [SID] from CBT_TR_APPL_ASSE_PAPES where APPLY_ASSESSMENT in (select [SID] from CBT_TR_APPL_ASSES where [OWNER] in (select [SID] from CBT_TR_SESSS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in (" + SQLHelper.FormatParamsToString(candidates) + "))))";

            return ExecuteReaderBySql(sql, delegate(DbCommand command)
                    {
                        Database.AddInParameter(command, "TESTING", DbType.String, testing);
                    });
        }

        #endregion

        #region ICBTTRAAPPageFlagEntryDAO 成员

        /// <summary>
        /// Papers are matched through the TESTING column of CBT_TR_APPL_ASSE_PAPES, so those paper
        /// rows must still exist when this runs. If the papers are deleted first, these entries no
        /// longer match and are left behind.
        /// </summary>
        public int DeletePageFlagEntryRecordsByTesting(string testing)
        {
            string sql = @"delete from CBT_TR_AAP_PAGE_FLAG_ENTRS where APPLY_ASSESSMENT_PAPER in (select SID from CBT_TR_APPL_ASSE_PAPES where TESTING=@TESTING)";

            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        /// <summary>
        /// Binds seven values: STATE as Int32 and all the others as strings. No duplicate check is
        /// made here, so whether a second row with the same paper, item, subitem and interaction is
        /// accepted rests on the table's own constraints.
        /// </summary>
        public int InsertPageFlagEntry(CBT_TR_AAP_PAGE_FLAG_ENTRY entity)
        {
            string sql = @"insert into CBT_TR_AAP_PAGE_FLAG_ENTRS(APPLY_ASSESSMENT_PAPER,
                        ITEM,SUBITEM,INTERACTION,PAGE,STATE,PARAMETERS) 
                        values(@APPLY_ASSESSMENT_PAPER,
                        @ITEM,@SUBITEM,@INTERACTION,@PAGE,@STATE,@PARAMETERS)";

            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "APPLY_ASSESSMENT_PAPER", DbType.String, entity.APPLY_ASSESSMENT_PAPER);
                Database.AddInParameter(command, "ITEM", DbType.String, entity.ITEM);
                Database.AddInParameter(command, "SUBITEM", DbType.String, entity.SUBITEM);
                Database.AddInParameter(command, "INTERACTION", DbType.String, entity.INTERACTION);
                Database.AddInParameter(command, "PAGE", DbType.String, entity.PAGE);
                Database.AddInParameter(command, "STATE", DbType.Int32, entity.STATE);
                Database.AddInParameter(command, "PARAMETERS", DbType.String, entity.PARAMETERS);
            });
        }

        /// <summary>
        /// Changes only STATE and locates rows by paper, item, subitem and interaction, so PAGE and
        /// PARAMETERS keep their inserted values. Every row sharing those four values is updated,
        /// and if none match, nothing changes.
        /// </summary>
        public int UpdatePageFlagEntryState(CBT_TR_AAP_PAGE_FLAG_ENTRY entity)
        {
            string sql = @"update CBT_TR_AAP_PAGE_FLAG_ENTRS set STATE=@STATE
                        where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER 
                        and ITEM=@ITEM and SUBITEM=@SUBITEM and INTERACTION=@INTERACTION";

            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "APPLY_ASSESSMENT_PAPER", DbType.String, entity.APPLY_ASSESSMENT_PAPER);
                Database.AddInParameter(command, "ITEM", DbType.String, entity.ITEM);
                Database.AddInParameter(command, "SUBITEM", DbType.String, entity.SUBITEM);
                Database.AddInParameter(command, "INTERACTION", DbType.String, entity.INTERACTION);
                Database.AddInParameter(command, "STATE", DbType.Int32, entity.STATE);
            });
        }

        /// <summary>
        /// Follows the same table chain as the candidate export. An empty candidate list returns 0
        /// before any SQL is built, so no statement with an empty IN () list is sent. Count()
        /// enumerates the sequence here, and it is enumerated again when formatted.
        /// </summary>
        public int DeletePageFlagEntriesByCandidates(string testing, IEnumerable<string> candidateSIDs)
        {
            if (candidateSIDs.Count() == 0) return 0;

            string sql = @"delete from CBT_TR_AAP_PAGE_FLAG_ENTRS where APPLY_ASSESSMENT_PAPER in (select [SID] from CBT_TR_APPL_ASSE_PAPES where APPLY_ASSESSMENT in (select [SID] from CBT_TR_APPL_ASSES where [OWNER] in (select [SID] from CBT_TR_SESSS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in (" + SQLHelper.FormatParamsToString(candidateSIDs) + "))))";

            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        /// <summary>
        /// candidateQuery is inserted verbatim as the CREATE_ACCOUNT list inside IN (...), so it
        /// must be SQL text that yields account values, such as a subselect. Unlike the list
        /// variant, there is no empty shortcut.
        /// </summary>
        public int DeletePageFlagEntriesByCandidateQuery(string testing, string candidateQuery)
        {
            string sql = @"delete from CBT_TR_AAP_PAGE_FLAG_ENTRS where APPLY_ASSESSMENT_PAPER in (select [SID] from CBT_TR_APPL_ASSE_PAPES where APPLY_ASSESSMENT in (select [SID] from CBT_TR_APPL_ASSES where [OWNER] in (select [SID] from CBT_TR_SESSS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in (" + candidateQuery + "))))";

            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        /// <summary>
        /// The using block disposes the reader only after MakeAllFromDataReader has copied its rows
        /// into a list, so the returned list stays usable once the reader is closed.
        /// </summary>
        public List<CBT_TR_AAP_PAGE_FLAG_ENTRY> LoadPageFlagEntriesByApplyAssessmentPaper(string applyAssessmentPaperSID)
        {
            string sql = @"select * from CBT_TR_AAP_PAGE_FLAG_ENTRS where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER";

            using (IDataReader dataReader = ExecuteReaderBySql(sql, delegate(DbCommand command)
                {
                    Database.AddInParameter(command, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaperSID);
                }))
            {
                return CBT_TR_AAP_PAGE_FLAG_ENTRY.MakeAllFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// Adds PAGE to the paper filter, so only flags recorded on that one page of the paper come
        /// back.
        /// </summary>
        public List<CBT_TR_AAP_PAGE_FLAG_ENTRY> LoadPageFlagEntriesByApplyAssessmentPaperAndPage(string applyAssessmentPaperSID, string pageSID)
        {
            string sql = @"select * from CBT_TR_AAP_PAGE_FLAG_ENTRS where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER and PAGE=@PAGE";

            using (IDataReader dataReader = ExecuteReaderBySql(sql, delegate(DbCommand command)
                {
                    Database.AddInParameter(command, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaperSID);
                    Database.AddInParameter(command, "PAGE", DbType.String, pageSID);
                }))
            {
                return CBT_TR_AAP_PAGE_FLAG_ENTRY.MakeAllFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// An empty page list returns a new empty list without querying, which avoids an IN ()
        /// clause. Otherwise only the paper SID is bound, and the page values enter through the
        /// text from FormatParamsToString.
        /// </summary>
        public List<CBT_TR_AAP_PAGE_FLAG_ENTRY> LoadPageFlagEntriesByApplyAssessmentPaperAndPages(string applyAssessmentPaperSID, IEnumerable<string> pageSIDs)
        {
            if (pageSIDs.Count() == 0) return new List<CBT_TR_AAP_PAGE_FLAG_ENTRY>();

            string sql = @"select * from CBT_TR_AAP_PAGE_FLAG_ENTRS where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER and PAGE in (" + SQLHelper.FormatParamsToString(pageSIDs) + ")";

            using (IDataReader dataReader = ExecuteReaderBySql(sql, delegate(DbCommand command)
                    {
                        Database.AddInParameter(command, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaperSID);
                    }))
            {
                return CBT_TR_AAP_PAGE_FLAG_ENTRY.MakeAllFromDataReader(dataReader);
            }
        }

        #endregion
    }
}
