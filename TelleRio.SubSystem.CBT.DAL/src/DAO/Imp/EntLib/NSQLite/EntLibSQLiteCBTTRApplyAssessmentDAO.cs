/*
 * Stores and queries rows of the CBT_TR_APPL_ASSES table over a SQLite connection. Each method
 * builds its SQL text and hands it to ExecuteReaderBySql, ExecuteNonQueryBySql or
 * ExecuteScalarBySql, inherited from EntLibSQLiteDAO, with a delegate that adds the named
 * parameters to the command. Rows are keyed by SID and carry several column groups: the assignment
 * itself, a "process" group of current paper, page and section, a "progress" group of state and
 * times, and a running timing sum. Each group has its own load and update methods, so an update to
 * one group leaves the others as they are. Lookups by candidate go through CBT_TR_SESSS: a row
 * belongs to a candidate when its OWNER is the SID of a session in that testing whose
 * CREATE_ACCOUNT is the candidate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelleRio.Biz.DataField;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// Implements both the apply-assessment data access interface and ICBTRecordImport, so the same
    /// instance serves single-row operations and bulk import or export of a testing's rows.
    /// </summary>
    public class EntLibSQLiteCBTTRApplyAssessmentDAO : EntLibSQLiteDAO, ICBTTRApplyAssessmentDAO, ICBTRecordImport
    {
        public EntLibSQLiteCBTTRApplyAssessmentDAO(string connectionString)
            : base(connectionString)
        {
        }

        public int ImportApplyAssessmentRecords(IDataReader dataReader)
        {
            // Both import paths pass the same table name and the field list from
            // TABLE_CBT_TR_APPLY_ASSESSMENTS. They differ only in which base helper consumes the
            // reader, one record at a time here and batched in the next method.
            return this.ImportRecordsForEach(dataReader, "CBT_TR_APPL_ASSES", TABLE_CBT_TR_APPLY_ASSESSMENTS.GetFields());
        }

        public int ImportApplyAssessmentRecordsForBatch(IDataReader dataReader)
        {
            return this.ImportRecordsForBatch(dataReader, "CBT_TR_APPL_ASSES", TABLE_CBT_TR_APPLY_ASSESSMENTS.GetFields());
        }

        public IDataReader ExportApplyAssessmentRecordsByTesting(string testing)
        {
            // Exports every row of the testing. The open reader goes straight back to the caller,
            // who owns it and must dispose it.
            string sql = "select * from CBT_TR_APPL_ASSES where TESTING=@TESTING";

            return this.ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        public IDataReader ExportApplyAssessmentRecordsByCandidates(string testing, IEnumerable<string> candidates)
        {
            // The candidates are copied to a list once, so the placeholder count in the SQL and
            // the parameters added in the delegate come from the same snapshot.
            List<string> candidateList = candidates.ToList();
            // For candidates ["a","b"] the IN list reads "@CANDIDATE0,@CANDIDATE1", and
            // AddInParameters then binds CANDIDATE0="a" and CANDIDATE1="b". The reader is returned
            // open and unconsumed, as in the export above.
            string sql = "select * from CBT_TR_APPL_ASSES where [OWNER] in (select [SID] from CBT_TR_SESSS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in ("
                             + BuildParamNames("CANDIDATE", candidateList.Count) + "))";

            return this.ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
                AddInParameters(command, "CANDIDATE", candidateList);
            });
        }

        private static string BuildParamNames(string prefix, int count)
        {
            return string.Join(",", Enumerable.Range(0, count).Select(i => "@" + prefix + i).ToArray());
        }

        /// <summary>
        /// Binds each value under prefix plus its index, in list order, so values[i] fills the i-th
        /// placeholder made by BuildParamNames. Every value is bound as a string.
        /// </summary>
        private void AddInParameters(DbCommand command, string prefix, IList<string> values)
        {
            for (int i = 0; i < values.Count; i++)
            {
                this.Database.AddInParameter(command, prefix + i, DbType.String, values[i]);
            }
        }

        public int DeleteApplyAssessmentRecordsByTesting(string testing)
        {
            // Removes all rows of one testing. The returned count is whatever ExecuteNonQueryBySql
            // reports.
            string sql = "delete from CBT_TR_APPL_ASSES where TESTING=@TESTING";

            return this.ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        public int InsertApplyAssessment(CBT_TR_APPLY_ASSESSMENT entity)
        {
            // CREATE_TIME is not taken from the entity. It is filled by the getdate() call inside
            // the statement, and only the six other columns are bound from the entity. Columns not
            // listed here, such as PROGRESS_STATE or the process columns, keep whatever default
            // the table gives them.
            string sql = "insert into CBT_TR_APPL_ASSES(SID,OWNER,ASSESSMENT,CREATE_TIME,TIMING_MAX_DURATION,USING_STATE,TESTING) values(@SID,@OWNER,@ASSESSMENT,getdate(),@TIMING_MAX_DURATION,@USING_STATE,@TESTING)";

            return this.ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                this.Database.AddInParameter(command, "OWNER", DbType.String, entity.OWNER);
                this.Database.AddInParameter(command, "ASSESSMENT", DbType.String, entity.ASSESSMENT);
                // The float goes through SQLValue.FromSingle before binding, unlike the plain int
                // and string fields around it.
                this.Database.AddInParameter(command, "TIMING_MAX_DURATION", DbType.Single, SQLValue.FromSingle(entity.TIMING_MAX_DURATION));
                this.Database.AddInParameter(command, "USING_STATE", DbType.Int32, entity.USING_STATE);
                this.Database.AddInParameter(command, "TESTING", DbType.String, entity.TESTING);
            });
        }

        public int UpdateApplyAssessmentUsingState(string applyAssessmentSID, int usingState)
        {
            // Changes only USING_STATE of the row with this SID. The time and progress columns are
            // left alone.
            string sql = "update CBT_TR_APPL_ASSES set USING_STATE=@USING_STATE where SID=@SID";

            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
             {
                 this.Database.AddInParameter(command, "SID", DbType.String, applyAssessmentSID);
                 this.Database.AddInParameter(command, "USING_STATE", DbType.Int32, usingState);
             });
        }

        public int UpdateApplyAssessmentTimingMaxDuration(string applyAssessmentSID, float timingMaxDuration)
        {
            // Overwrites the time limit of one row. LoadApplyAssessmentTimingMaxDurationBySID
            // reads the same column back.
            string sql = "update CBT_TR_APPL_ASSES set TIMING_MAX_DURATION=@TIMING_MAX_DURATION where SID=@SID";

            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
                {
                    this.Database.AddInParameter(command, "SID", DbType.String, applyAssessmentSID);
                    this.Database.AddInParameter(command, "TIMING_MAX_DURATION", DbType.Single, SQLValue.FromSingle(timingMaxDuration));
                });
        }

        public int DeleteApplyAssessmentsByCandidates(string testing, IEnumerable<string> candidateSIDs)
        {
            // An empty candidate set returns 0 without running any command. Count() and the ToList
            // below each enumerate the sequence.
            if (candidateSIDs.Count() == 0) return 0;

            List<string> candidateList = candidateSIDs.ToList();
            // This uses the same session join as ExportApplyAssessmentRecordsByCandidates. Only
            // rows whose owning session belongs to this testing and to one of the listed accounts
            // are deleted.
            string sql = "delete from CBT_TR_APPL_ASSES where [OWNER] in ("
                + "select [SID] from CBT_TR_SESSS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in ("
                + BuildParamNames("CANDIDATE", candidateList.Count) + "))";

            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
                AddInParameters(command, "CANDIDATE", candidateList);
            });
        }

        public int DeleteApplyAssessmentsByCandidateQuery(string testing, string candidateQuery)
        {
            // candidateQuery is inserted into the statement as SQL text, not bound. It therefore
            // has to be a select that yields one column of account values, and any parameters it
            // names are not bound here; only @TESTING is.
            string sql = "delete from CBT_TR_APPL_ASSES where [OWNER] in ("
                  + "select [SID] from CBT_TR_SESSS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in ("
                  + candidateQuery + "))";

            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        public int LoadApplyAssessmentCountByOwnerAndAssessment(string owner, string assessmentSID)
        {
            // Counts the rows a given owner has for one assessment, whatever their states. The
            // scalar from count(*) is converted with Convert.ToInt32.
            string sql = "select count(*) from CBT_TR_APPL_ASSES where OWNER=@OWNER and ASSESSMENT=@ASSESSMENT";

            object countObj = this.ExecuteScalarBySql(sql, delegate(DbCommand command)
             {
                 this.Database.AddInParameter(command, "OWNER", DbType.String, owner);
                 this.Database.AddInParameter(command, "ASSESSMENT", DbType.String, assessmentSID);
             });

            return Convert.ToInt32(countObj);
        }

        public int LoadApplyAssessmentCountByOwnerAndAssessmentAndUsingState(string owner, string assessmentSID, int usingState)
        {
            // Same count as above, narrowed to rows in one USING_STATE.
            string sql = "select count(*) from CBT_TR_APPL_ASSES where OWNER=@OWNER and ASSESSMENT=@ASSESSMENT and USING_STATE=@USING_STATE";

            object countObj = this.ExecuteScalarBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "OWNER", DbType.String, owner);
                this.Database.AddInParameter(command, "ASSESSMENT", DbType.String, assessmentSID);
                this.Database.AddInParameter(command, "USING_STATE", DbType.Int32, usingState);
            });

            return Convert.ToInt32(countObj);
        }

        public int LoadApplyAssessmentCountByOwnerAndAssessmentAndProgressState(string owner, string assessmentSID, int progressState)
        {
            // Same count again, narrowed to rows in one PROGRESS_STATE instead of a using state.
            string sql = "select count(*) from CBT_TR_APPL_ASSES where OWNER=@OWNER and ASSESSMENT=@ASSESSMENT and PROGRESS_STATE=@PROGRESS_STATE";

            object countObj = this.ExecuteScalarBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "OWNER", DbType.String, owner);
                this.Database.AddInParameter(command, "ASSESSMENT", DbType.String, assessmentSID);
                this.Database.AddInParameter(command, "PROGRESS_STATE", DbType.Int32, progressState);
            });

            return Convert.ToInt32(countObj);
        }

        /// <summary>
        /// Returns the SID of the oldest matching row by CREATE_TIME, or null when nothing matches.
        /// Only the first row of the reader is read, and rows with equal CREATE_TIME come back in
        /// whatever order SQLite yields.
        /// </summary>
        public string LoadFirstApplyAssessmentSIDByOwnerAndAssessmentOrderByCRTime(string owner, string assessmentSID, int usingState)
        {
            string sql = "select SID from CBT_TR_APPL_ASSES where OWNER=@OWNER and ASSESSMENT=@ASSESSMENT and USING_STATE=@USING_STATE order by CREATE_TIME asc";

            using (IDataReader dataReader = this.ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "OWNER", DbType.String, owner);
                this.Database.AddInParameter(command, "ASSESSMENT", DbType.String, assessmentSID);
                this.Database.AddInParameter(command, "USING_STATE", DbType.Int32, usingState);
            }))
            {
                if (dataReader.Read())
                {
                    return SQLValue.GetString(dataReader["SID"]);
                }
                else
                {
                    return null;
                }
            }
        }

        public CBT_TR_APPLY_ASSESSMENT LoadApplyAssessmentBySID(string applyAssessmentSID)
        {
            // Looks up one row by its key. The mapping, including what comes back when the reader
            // is empty, is left to CBT_TR_APPLY_ASSESSMENT.MakeFromDataReader. The reader is
            // disposed when the using block exits, after mapping.
            string sql = "select * from CBT_TR_APPL_ASSES where SID=@SID";

            using (IDataReader dataReader = this.ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "SID", DbType.String, applyAssessmentSID);
            }))
            {
                return CBT_TR_APPLY_ASSESSMENT.MakeFromDataReader(dataReader);
            }
        }

        public int UpdateApplyAssessmentProgressState(string applyAssessmentSID, int progressState)
        {
            // Writes PROGRESS_STATE alone. UpdateApplyAssessmentProgress writes it together with
            // the three time columns.
            string sql = "update CBT_TR_APPL_ASSES set PROGRESS_STATE=@PROGRESS_STATE where SID=@SID";

            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "SID", DbType.String, applyAssessmentSID);
                this.Database.AddInParameter(command, "PROGRESS_STATE", DbType.Int32, progressState);
            });
        }

        public List<CBT_TR_APPLY_ASSESSMENT> LoadApplyAssessmentsByOwner(string owner)
        {
            // Returns every row the owner holds across all assessments, mapped by
            // MakeAllFromDataReader before the reader is disposed.
            string sql = "select * from CBT_TR_APPL_ASSES where OWNER=@OWNER";

            using (IDataReader dataReader = this.ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "OWNER", DbType.String, owner);
            }))
            {
                return CBT_TR_APPLY_ASSESSMENT.MakeAllFromDataReader(dataReader);
            }
        }

        public float LoadApplyAssessmentTimingMaxDurationBySID(string applyAssessmentSID)
        {
            // Reads one row's time limit. A missing row is reported as float.NaN, while a row that
            // exists goes through SQLValue.GetSingle even when the column is null.
            string sql = "select TIMING_MAX_DURATION from CBT_TR_APPL_ASSES where SID=@SID";

            using (IDataReader dataReader = this.ExecuteReaderBySql(sql, delegate(DbCommand command)
             {
                 this.Database.AddInParameter(command, "SID", DbType.String, applyAssessmentSID);
             }))
            {
                if (dataReader.Read())
                {
                    return SQLValue.GetSingle(dataReader["TIMING_MAX_DURATION"]);
                }
                else
                {
                    // NaN never compares equal to anything, so callers must test for it with
                    // float.IsNaN rather than with ==.
                    return float.NaN;
                }
            }
        }

        public string LoadAssessmentByApplyAssessmentSID(string applyAssessmentSID)
        {
            // Returns the ASSESSMENT key of one row, or null when the SID is not found.
            string sql = "select ASSESSMENT from CBT_TR_APPL_ASSES where SID=@SID";

            using (IDataReader dataReader = this.ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "SID", DbType.String, applyAssessmentSID);
            }))
            {
                if (dataReader.Read())
                {
                    return SQLValue.GetString(dataReader["ASSESSMENT"]);
                }
                else
                {
                    return null;
                }
            }
        }

        public int UpdateApplyAssessmentProcess(CBT_TR_APPLY_ASSESSMENT_PROCESS entity)
        {
            // Saves the process group, which tracks the current paper, page, section and
            // apply-assessment paper, without touching progress or timing columns.
            string sql = "update CBT_TR_APPL_ASSES set"
                           + " CURRENT_PAPER=@CURRENT_PAPER,CURRENT_PAGE=@CURRENT_PAGE,CURRENT_SECTION=@CURRENT_SECTION,CURRENT_APPLY_ASSESSMENT_PAPER=@CURRENT_APPLY_ASSESSMENT_PAPER"
                           + " where SID=@SID";

            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                // The row key comes from the entity's APPLY_ASSESSMENT property. The entity
                // describes the row's process rather than being the row itself.
                this.Database.AddInParameter(command, "SID", DbType.String, entity.APPLY_ASSESSMENT);
                this.Database.AddInParameter(command, "CURRENT_PAPER", DbType.String, entity.CURRENT_PAPER);
                this.Database.AddInParameter(command, "CURRENT_PAGE", DbType.String, entity.CURRENT_PAGE);
                this.Database.AddInParameter(command, "CURRENT_SECTION", DbType.String, entity.CURRENT_SECTION);
                this.Database.AddInParameter(command, "CURRENT_APPLY_ASSESSMENT_PAPER", DbType.String, entity.CURRENT_APPLY_ASSESSMENT_PAPER);
            });
        }

        public CBT_TR_APPLY_ASSESSMENT_PROCESS LoadApplyAssessmentProcessByApplyAssessmentSID(string applyAssessmentSID)
        {
            // Reads the process group back. END_TIME is included in what is read, although it is
            // written only by UpdateApplyAssessmentProgress.
            string sql = "select SID,CURRENT_PAPER,CURRENT_PAGE,END_TIME,CURRENT_SECTION,CURRENT_APPLY_ASSESSMENT_PAPER" +
                " from CBT_TR_APPL_ASSES where SID=@SID";

            using (IDataReader dataReader = this.ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "SID", DbType.String, applyAssessmentSID);
            }))
            {
                return CBT_TR_APPLY_ASSESSMENT_PROCESS.MakeFromDataReader(dataReader);
            }
        }

        public int UpdateApplyAssessmentProgress(CBT_TR_APPLY_ASSESSMENT_PROGRESS entity)
        {
            // Saves the progress group: the state and all three timestamps are replaced in one
            // statement.
            string sql = "update CBT_TR_APPL_ASSES set"
                           + " PROGRESS_STATE=@PROGRESS_STATE,BEGIN_TIME=@BEGIN_TIME,END_TIME=@END_TIME,LAST_SUBMIT_TIME=@LAST_SUBMIT_TIME"
                           + " where SID=@SID";

            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                // As with the process update, the row is found through the entity's
                // APPLY_ASSESSMENT property.
                this.Database.AddInParameter(command, "SID", DbType.String, entity.APPLY_ASSESSMENT);
                this.Database.AddInParameter(command, "PROGRESS_STATE", DbType.Int32, entity.PROGRESS_STATE);
                // Each timestamp goes through SQLValue.FromDateTime before binding, as opposed to
                // the raw DateTime bound by UpdateApplyAssessmentLastSubmitTimeBySID.
                this.Database.AddInParameter(command, "BEGIN_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.BEGIN_TIME));
                this.Database.AddInParameter(command, "END_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.END_TIME));
                this.Database.AddInParameter(command, "LAST_SUBMIT_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.LAST_SUBMIT_TIME));
            });
        }

        public CBT_TR_APPLY_ASSESSMENT_PROGRESS LoadApplyAssessmentProgressBySID(string applyAssessmentSID)
        {
            // This selects the same columns that UpdateApplyAssessmentProgress writes, plus SID,
            // for CBT_TR_APPLY_ASSESSMENT_PROGRESS.MakeFromDataReader.
            string sql = "select SID,PROGRESS_STATE,BEGIN_TIME,END_TIME,LAST_SUBMIT_TIME" +
                " from CBT_TR_APPL_ASSES where SID=@SID";

            using (IDataReader dataReader = this.ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "SID", DbType.String, applyAssessmentSID);
            }))
            {
                return CBT_TR_APPLY_ASSESSMENT_PROGRESS.MakeFromDataReader(dataReader);
            }
        }

        public int LoadApplyAssessmentProgressStateBySID(string applyAssessmentSID)
        {
            string sql = "select PROGRESS_STATE from CBT_TR_APPL_ASSES where SID=@SID";

            using (IDataReader dataReader = this.ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "SID", DbType.String, applyAssessmentSID);
            }))
            {
                // The loop body returns on the first row, so it runs at most once and acts like an
                // if.
                while (dataReader.Read())
                {
                    return SQLValue.GetInt(dataReader["PROGRESS_STATE"]);
                }

                // When no row has this SID, the result is whatever SQLValue.GetInt gives for a
                // database null. That is the same value as for a row whose PROGRESS_STATE is null,
                // so the two cases cannot be told apart.
                return SQLValue.GetInt(DBNull.Value);
            }
        }

        public List<CBT_TR_APPLY_ASSESSMENT_PROGRESS> LoadApplyAssessmentProgressesByOwnerAndAssessment(string owner, string assessmentSID)
        {
            // Returns the progress group of every row the owner holds for one assessment, one
            // entity per row.
            string sql = "select SID,PROGRESS_STATE,BEGIN_TIME,END_TIME,LAST_SUBMIT_TIME"
                + " from CBT_TR_APPL_ASSES where OWNER=@OWNER and ASSESSMENT=@ASSESSMENT";

            using (IDataReader dataReader = this.ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "OWNER", DbType.String, owner);
                this.Database.AddInParameter(command, "ASSESSMENT", DbType.String, assessmentSID);
            }))
            {
                return CBT_TR_APPLY_ASSESSMENT_PROGRESS.MakeAllFromDataReader(dataReader);
            }
        }

        public int UpdateApplyAssessmentLastSubmitTimeBySID(string applyAssessmentSID, DateTime lastSubmitTime)
        {
            // Replaces only LAST_SUBMIT_TIME. The value is bound as given, without SQLValue
            // conversion.
            string sql = "update CBT_TR_APPL_ASSES set LAST_SUBMIT_TIME=@LAST_SUBMIT_TIME where SID=@SID";

            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "SID", DbType.String, applyAssessmentSID);
                this.Database.AddInParameter(command, "LAST_SUBMIT_TIME", DbType.DateTime, lastSubmitTime);
            });
        }

        public DateTime LoadApplyAssessmentLastSubmitTimeBySID(string applyAssessmentSID)
        {
            string sql = "select LAST_SUBMIT_TIME from CBT_TR_APPL_ASSES where SID=@SID";

            // ExecuteScalar yields null when no row matches, and that null goes straight into
            // SQLValue.GetDateTime along with any database null from the column.
            return SQLValue.GetDateTime(ExecuteScalarBySql(sql, delegate(DbCommand command)
                {
                    this.Database.AddInParameter(command, "SID", DbType.String, applyAssessmentSID);
                }));
        }

        #region TIMING_DURATION_SUM

        /// <summary>
        /// Sets the running timing sum to an absolute value, which discards what was accumulated
        /// before.
        /// </summary>
        public int UpdateAATimingDurationSumByAA(string aaSID, float timingDurationSumValue)
        {
            string sql = "update CBT_TR_APPL_ASSES set TIMING_DURATION_SUM=@TIMING_DURATION_SUM " +
                " where SID=@SID";

            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "SID", DbType.String, aaSID);
                this.Database.AddInParameter(command, "TIMING_DURATION_SUM", DbType.Single, timingDurationSumValue);
            });
        }

        public int IncreaseAATimingDurationSumByAA(string aaSID, float timingDurationSumValue)
        {
            // The addition is done inside the UPDATE, so no read-modify-write round trip is
            // needed. Under SQL arithmetic, a TIMING_DURATION_SUM that is NULL stays NULL after
            // the addition, so the column needs a value, for example one set by
            // UpdateAATimingDurationSumByAA, before increments take effect.
            string sql = "update CBT_TR_APPL_ASSES set TIMING_DURATION_SUM=TIMING_DURATION_SUM+@TIMING_DURATION_SUM " +
                " where SID=@SID";

            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "SID", DbType.String, aaSID);
                this.Database.AddInParameter(command, "TIMING_DURATION_SUM", DbType.Single, timingDurationSumValue);
            });
        }

        public float LoadAATimingDurationSumByAA(string aaSID)
        {
            // Reads the accumulated sum from the single TIMING_DURATION_SUM column of one row.
            string sql = "select TIMING_DURATION_SUM from CBT_TR_APPL_ASSES where SID=@SID";

            using (IDataReader dataReader = this.ExecuteReaderBySql(sql, delegate(DbCommand command)
             {
                 this.Database.AddInParameter(command, "SID", DbType.String, aaSID);
             }))
            {
                if (dataReader.Read())
                {
                    return SQLValue.GetSingle(dataReader["TIMING_DURATION_SUM"]);
                }
                else
                {
                    // As with the time limit, a missing SID gives NaN. A row with a null sum is
                    // handled by SQLValue.GetSingle instead.
                    return float.NaN;
                }
            }
        }

        #endregion
    }
}
