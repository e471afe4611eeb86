/*
 * Reads and writes page response entries, which are per-item answer rows, in a SQLite store whose
 * table names are shortened forms such as CBT_TR_AAP_PAGE_RESP_ENTRS. Rows arrive through bulk
 * import from a data reader, row by row or batched, or through a single insert. They leave through
 * exports by testing, optionally wrapped in a decrypting reader, and through loads grouped by page
 * response SID. The base class helpers take the SQL and a callback that adds parameters to the
 * command before it runs. The paper-response builder chains two of these loads: first the final
 * page responses, then their entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TelleRio.SubSystem.CBT.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Adaption;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.Biz.Model;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// Also implements ICBTRecordImport, so the same object serves as an import target for record
    /// readers.
    /// </summary>
    public class EntLibSQLiteCBTTRAAPPageResponseEntryDAO : TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib.EntLibSQLiteDAO, ICBTTRAAPPageResponseEntryDAO, TelleRio.SubSystem.CBT.DAL.DAO.Common.ICBTRecordImport
    {
        public EntLibSQLiteCBTTRAAPPageResponseEntryDAO(string connectionString) 
            : base(connectionString)
        {
            
        }

        #region ICBTTRAAPPageResponseEntryDAO 成员

        /// <summary>
        /// Imports one row at a time into the entry table, using the column list from
        /// TABLE_CBT_TR_AAP_PAGE_RESPONSE_ENTRIES, and returns whatever count the base import
        /// reports.
        /// </summary>
        public int ImportPageResponseEntryRecords(System.Data.IDataReader dataReader)
        {
            return base.ImportRecordsForEach(dataReader, "CBT_TR_AAP_PAGE_RESP_ENTRS", TABLE_CBT_TR_AAP_PAGE_RESPONSE_ENTRIES.GetFields());
        }

        /// <summary>
        /// 批量插入
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        public int ImportPageResponseEntryRecordsForBatch(System.Data.IDataReader dataReader)
        {
            // Uses the same table and field list as the row-by-row import, so both paths write
            // identical columns.
            return base.ImportRecordsForBatch(dataReader, "CBT_TR_AAP_PAGE_RESP_ENTRS", TABLE_CBT_TR_AAP_PAGE_RESPONSE_ENTRIES.GetFields());
        }

        public System.Data.IDataReader ExportPageResponseEntryRecordsByTesting(string testing)
        {
            // Walks from the testing to its papers, then to their page responses, then to the
            // entries.
            string sql = "select * from CBT_TR_AAP_PAGE_RESP_ENTRS where PAGE_RESPONSE in (select SID from CBT_TR_AAP_PAGE_RESPS where APPLY_ASSESSMENT_PAPER in (select SID from CBT_TR_APPL_ASSE_PAPES where TESTING=@TESTING))";
            return base.ExecuteReaderBySql(sql, (cmd) =>
            {
                this.Database.AddInParameter(cmd, "TESTING", System.Data.DbType.String, testing);
            });
        }

        public System.Data.IDataReader ExportPageResponseEntryRecordsWithDecryptionByTesting(string testing)
        {
            // Returns the same rows as the plain export, but through a wrapper reader, so
            // decryption happens as the caller reads.
            return new CBTTestingRunResponseEntryDecryptionDataReader(this.ExportPageResponseEntryRecordsByTesting(testing));
        }

        public int DeletePageResponseEntryRecordsByTesting(string testing)
        {
            // Uses the same filter as the export, so it removes exactly the rows the export would
            // return.
            string sql = "delete from CBT_TR_AAP_PAGE_RESP_ENTRS where PAGE_RESPONSE in (select SID from CBT_TR_AAP_PAGE_RESPS where APPLY_ASSESSMENT_PAPER in (select SID from CBT_TR_APPL_ASSE_PAPES where TESTING=@TESTING))";
            return base.ExecuteNonQueryBySql(sql, (cmd) =>
            {
                this.Database.AddInParameter(cmd, "TESTING", System.Data.DbType.String, testing);
            });
        }

        public int InsertPageResponseEntry(CBT_TR_AAP_PAGE_RESPONSE_ENTRY entity)
        {
            // SID is not in the column list, so its value is left to the table definition.
            string sql = "insert into CBT_TR_AAP_PAGE_RESP_ENTRS(PAGE_RESPONSE,ITEM,SUBITEM,INTERACTION,ANSWER_CONTENT,ANSWER_DISPLAY,ANSWER_PARAMETERS,ANSWER_STATE) values(@PAGE_RESPONSE,@ITEM,@SUBITEM,@INTERACTION,@ANSWER_CONTENT,@ANSWER_DISPLAY,@ANSWER_PARAMETERS,@ANSWER_STATE)";
            return base.ExecuteNonQueryBySql(sql, (cmd) =>
            {
                this.Database.AddInParameter(cmd, "PAGE_RESPONSE", System.Data.DbType.String, entity.PAGE_RESPONSE);
                this.Database.AddInParameter(cmd, "ITEM", System.Data.DbType.String, entity.ITEM);
                this.Database.AddInParameter(cmd, "SUBITEM", System.Data.DbType.String, entity.SUBITEM);
                this.Database.AddInParameter(cmd, "INTERACTION", System.Data.DbType.String, entity.INTERACTION);
                this.Database.AddInParameter(cmd, "ANSWER_CONTENT", System.Data.DbType.String, entity.ANSWER_CONTENT);
                this.Database.AddInParameter(cmd, "ANSWER_DISPLAY", System.Data.DbType.String, entity.ANSWER_DISPLAY);
                this.Database.AddInParameter(cmd, "ANSWER_PARAMETERS", System.Data.DbType.String, entity.ANSWER_PARAMETERS);
                // The answer state goes through SQLValue.GetInt and is bound as Int32, unlike the
                // other columns, which are bound as strings.
                this.Database.AddInParameter(cmd, "ANSWER_STATE", System.Data.DbType.Int32, SQLValue.GetInt(entity.ANSWER_STATE));
            });
        }

        public int DeletePageResponseEntriesByCandidates(string testing, IEnumerable<string> candidateSIDs)
        {
            // With no candidates, this returns 0 without running any SQL, which avoids building an
            // empty IN list.
            if (candidateSIDs.Count() == 0)
            {
                return 0;
            }
            // Only the session is checked against the testing. The papers and page responses are
            // reached through ownership links, not through their own TESTING columns.
            string sql = "delete from CBT_TR_AAP_PAGE_RESP_ENTRS where PAGE_RESPONSE in (select [SID] from CBT_TR_AAP_PAGE_RESPS where APPLY_ASSESSMENT_PAPER in (select [SID] from CBT_TR_APPL_ASSE_PAPES where APPLY_ASSESSMENT in(select [SID] from CBT_TR_APPL_ASSES where [OWNER] in (select [SID] from CBT_TR_SESSS where [TESTING]=@testing and [CREATE_ACCOUNT] in (" + SQLHelper.FormatParamsToString(candidateSIDs) + ")))))";
            return base.ExecuteNonQueryBySql(sql, (cmd) =>
            {
                this.Database.AddInParameter(cmd, "TESTING", System.Data.DbType.String, testing);
            });
        }

        public int DeletePageResponseEntriesByCandidateQuery(string testing, string candidateQuery)
        {
            // candidateQuery is inserted as the whole content of the IN list, so it may be a
            // subquery that yields account values.
            string sql = "delete from CBT_TR_AAP_PAGE_RESP_ENTRS where PAGE_RESPONSE in (select [SID] from CBT_TR_AAP_PAGE_RESPS where APPLY_ASSESSMENT_PAPER in (select [SID] from CBT_TR_APPL_ASSE_PAPES where APPLY_ASSESSMENT in(select [SID] from CBT_TR_APPL_ASSES where [OWNER] in (select [SID] from CBT_TR_SESSS where [TESTING]=@testing and [CREATE_ACCOUNT] in (" + candidateQuery + ")))))";
            return base.ExecuteNonQueryBySql(sql, (cmd) =>
            {
                this.Database.AddInParameter(cmd, "TESTING", System.Data.DbType.String, testing);
            });
        }

        /// <summary>
        /// Reads every entry of one page response; the using block closes the reader once
        /// MakeAllFromDataReader has consumed it.
        /// </summary>
        public List<CBT_TR_AAP_PAGE_RESPONSE_ENTRY> LoadPageResponseEntriesByPageResponseSID(string pageResponseSID)
        {
            string sqlString = "select * from CBT_TR_AAP_PAGE_RESP_ENTRS where PAGE_RESPONSE=@PAGE_RESPONSE";
            using (System.Data.IDataReader reader = this.ExecuteReaderBySql(sqlString, (command) =>
            {
                this.Database.AddInParameter(command, "PAGE_RESPONSE", System.Data.DbType.String, pageResponseSID);
            }))
            {
                return CBT_TR_AAP_PAGE_RESPONSE_ENTRY.MakeAllFromDataReader(reader);
            }
        }

        public Dictionary<string, List<CBT_TR_AAP_PAGE_RESPONSE_ENTRY>> LoadPageResponseEntriesByPageResponseSIDs(IEnumerable<string> pageResponseSIDs)
        {
            Dictionary<string, List<CBT_TR_AAP_PAGE_RESPONSE_ENTRY>> dic = new Dictionary<string, List<CBT_TR_AAP_PAGE_RESPONSE_ENTRY>>();
            // An empty input gives an empty dictionary without a query. Otherwise only page
            // responses that have at least one entry become keys.
            if (pageResponseSIDs.Count() == 0)
            {
                return dic;
            }
            string sqlString = "select * from CBT_TR_AAP_PAGE_RESP_ENTRS where PAGE_RESPONSE in (" + SQLHelper.FormatParamsToString(pageResponseSIDs) + ")";
            using (System.Data.IDataReader reader = this.ExecuteReaderBySql(sqlString))
            {
                while (reader.Read())
                {
                    // Groups rows by page response in reader order. For example, rows for A, B, A
                    // give {A: [first, third], B: [second]}.
                    string entityKey = Convert.ToString(reader["PAGE_RESPONSE"]);
                    if (!dic.ContainsKey(entityKey))
                    {
                        dic.Add(entityKey, new List<CBT_TR_AAP_PAGE_RESPONSE_ENTRY>());
                    }
                    dic[entityKey].Add(CBT_TR_AAP_PAGE_RESPONSE_ENTRY.ReadFromDataReader(reader));
                }
                return dic;
            }
        }

        public int LoadPageResponseEntryCountByPRSIDsAndAS(IEnumerable<string> pageResponseSIDs, int answerState)
        {
            // No SIDs means a count of 0 without querying; otherwise the scalar is converted
            // through SQLValue.GetInt.
            if (pageResponseSIDs.Count() == 0)
            {
                return 0;
            }
            string sqlString = "select count(*) from CBT_TR_AAP_PAGE_RESP_ENTRS where PAGE_RESPONSE in (" + SQLHelper.FormatParamsToString(pageResponseSIDs) + ") and ANSWER_STATE=@ANSWER_STATE";
            object obj = this.ExecuteScalarBySql(sqlString, (command) =>
            {
                this.Database.AddInParameter(command, "ANSWER_STATE", System.Data.DbType.Int32, answerState);
            });
            return SQLValue.GetInt(obj);
        }

        public Dictionary<string, PageResponseEntryStatList> LoadPageResponseEntryStatsByPageResponseSIDs(IEnumerable<string> pageResponseSIDs)
        {
            Dictionary<string, PageResponseEntryStatList> dic = new Dictionary<string, PageResponseEntryStatList>();
            if (pageResponseSIDs.Count() == 0)
            {
                return dic;
            }
            // Selects only the key columns and the state, so answer content is never loaded for
            // the statistics.
            string sqlString = "select PAGE_RESPONSE,ITEM,SUBITEM,INTERACTION,ANSWER_STATE from CBT_TR_AAP_PAGE_RESP_ENTRS where PAGE_RESPONSE in (" + SQLHelper.FormatParamsToString(pageResponseSIDs) + ")";
            using (System.Data.IDataReader reader = this.ExecuteReaderBySql(sqlString))
            {
                while (reader.Read())
                {
                    string entityKey = Convert.ToString(reader["PAGE_RESPONSE"]);
                    if (!dic.ContainsKey(entityKey))
                    {
                        dic.Add(entityKey, new PageResponseEntryStatList());
                    }
                    // Each stat pairs an item, subitem and interaction key with that entry's
                    // answer state.
                    dic[entityKey].Add(new PageResponseEntryStat(new PageResponseEntryKey(SQLValue.GetString(reader["ITEM"]), SQLValue.GetString(reader["SUBITEM"]), SQLValue.GetString(reader["INTERACTION"])), SQLValue.GetInt(reader["ANSWER_STATE"])));
                }
                return dic;
            }
        }
        /// <summary>
        /// 各报考试卷的最终作答（每页取CBT_TR_AAP_PAGES.PAGE_RESPONSE_FINAL所指的作答）及其条目。
        /// 没有作答的报考试卷不在结果中。
        /// </summary>
        public Dictionary<string, PaperResponse> GetDic_ApplyAssessmentPaperSID_PaperResponse(IEnumerable<string> applyAssessmentPaperSIDList)
        {
            Dictionary<string, PaperResponse> dic = new Dictionary<string, PaperResponse>();
            // The input is materialised once, so the placeholder names and the bound values are
            // built from the same list in the same order.
            List<string> aapSIDs = applyAssessmentPaperSIDList.ToList();
            if (aapSIDs.Count == 0)
            {
                return dic;
            }
            // The join keeps, for each page, only the response its PAGE_RESPONSE_FINAL points to.
            // The placeholders are numbered; for example, two SIDs produce "in (@AAP0,@AAP1)".
            // Ordering by page SEQ makes the responses arrive in page order.
            string sqlString = "select r.* from CBT_TR_AAP_PAGE_RESPS r inner join CBT_TR_AAP_PAGES p on p.APPLY_ASSESSMENT_PAPER=r.APPLY_ASSESSMENT_PAPER and p.PAGE_RESPONSE_FINAL=r.SID where r.APPLY_ASSESSMENT_PAPER in ("
                + string.Join(",", aapSIDs.Select((sid, i) => "@AAP" + i).ToArray()) + ") order by p.SEQ";
            List<CBT_TR_AAP_PAGE_RESPONSE> pageResponseEntities;
            using (System.Data.IDataReader reader = this.ExecuteReaderBySql(sqlString, (command) =>
            {
                // Binds AAP0 to AAPn-1 to match the placeholders in the SQL text.
                for (int i = 0; i < aapSIDs.Count; i++)
                {
                    this.Database.AddInParameter(command, "AAP" + i, System.Data.DbType.String, aapSIDs[i]);
                }
            }))
            {
                // All responses are read and the reader is closed before the entry query runs, so
                // only one reader is open at a time.
                pageResponseEntities = CBT_TR_AAP_PAGE_RESPONSE.MakeAllFromDataReader(reader);
            }
            // If no responses matched, this passes an empty sequence, and the entry loader returns
            // an empty dictionary without querying.
            Dictionary<string, List<CBT_TR_AAP_PAGE_RESPONSE_ENTRY>> entries = LoadPageResponseEntriesByPageResponseSIDs(pageResponseEntities.Select(e => e.SID));
            foreach (CBT_TR_AAP_PAGE_RESPONSE pageResponseEntity in pageResponseEntities)
            {
                PaperResponse paperResponse;
                // A paper is created on the first response seen for it. Because rows arrive in SEQ
                // order, each paper's page list ends up in page order.
                if (!dic.TryGetValue(pageResponseEntity.APPLY_ASSESSMENT_PAPER, out paperResponse))
                {
                    paperResponse = new PaperResponse();
                    dic.Add(pageResponseEntity.APPLY_ASSESSMENT_PAPER, paperResponse);
                }
                List<CBT_TR_AAP_PAGE_RESPONSE_ENTRY> entryEntities;
                // A final response with no entries still gets a page, built with an empty entry
                // list rather than being skipped.
                paperResponse.PageResponses.Add(CBTTRAAPPageResponseFactory.MakeFullPageResponseFromEntity(pageResponseEntity,
                    entries.TryGetValue(pageResponseEntity.SID, out entryEntities) ? entryEntities : new List<CBT_TR_AAP_PAGE_RESPONSE_ENTRY>()));
            }
            return dic;
        }

        #endregion
    }
}
