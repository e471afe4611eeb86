/*
 * Reads apply-assessment progress rows from the SQL Server view
 * VIEW_CBT_TR_APPLY_ASSESSMENTS_FINAL, either for one owner and assessment or grouped by
 * candidate. The candidate lookups first pick each candidate's latest row in CBT_TR_SESSIONS, the
 * one whose create_time equals that account's maximum. They join the view on owner equal to that
 * session's SID and return a dictionary keyed by the session's CREATE_ACCOUNT. Each method builds
 * its command through the inherited GetSqlStringCommand and Database and disposes the reader
 * before returning.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    public class EntLibMSSQLCBTTRApplyAssessmentFinalDAO : EntLibMSSQLDAO, ICBTTRApplyAssessmentFinalDAO
    {
        public EntLibMSSQLCBTTRApplyAssessmentFinalDAO(string connectionString)
            :base(connectionString)
        { }

        #region load : apply-assessment-process
        /// <summary>
        /// Binds owner and assessment as parameters and passes the open reader to the entity's
        /// MakeFromDataReader, which builds the result before the reader is disposed.
        /// </summary>
        public CBT_TR_APPLY_ASSESSMENT_PROCESS LoadApplyAssessmentProcessByOwnerAndAssessment(
            string owner, string assessment)
        {
            string sql =
                "select SID,CURRENT_PAPER,CURRENT_PAGE,END_TIME,CURRENT_SECTION," +
                "CURRENT_APPLY_ASSESSMENT_PAPER" +
                " from VIEW_CBT_TR_APPLY_ASSESSMENTS_FINAL" +
                " where OWNER=@OWNER and ASSESSMENT=@ASSESSMENT";
            DbCommand sqlCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(sqlCommand, "OWNER", DbType.String, owner);
            Database.AddInParameter(sqlCommand, "ASSESSMENT", DbType.String, assessment);
            using (IDataReader dataReader = Database.ExecuteReader(sqlCommand))
            {
                return CBT_TR_APPLY_ASSESSMENT_PROCESS.MakeFromDataReader(dataReader);
            }
        }

        public Dictionary<string, CBT_TR_APPLY_ASSESSMENT_PROCESS>
            LoadApplyAssessmentProcessByProvinceAndAssessment(
            string trTestingSID, string trAssessmentSID,string dvProvince)
        {
            // The inner query keeps candidates of the testing who take the assessment and whose
            // ATTR_VALS_REGION begins with the province code. SQL Server's substring is 1-based,
            // so a region of AB1234 is compared as AB. Among those candidates' sessions, only the
            // one with the latest create_time survives.
            string sql =
               @" select t1.create_account as Candidate_SID,v.SID,v.CURRENT_PAPER,V.END_TIME,v.CURRENT_PAGE,v.CURRENT_SECTION,v.CURRENT_APPLY_ASSESSMENT_PAPER 
                from 
                (
                    select SID,CREATE_ACCOUNT from 
                (select * from CBT_TR_SESSIONS where TESTING=@TESTING and CREATE_ACCOUNT in 
                (select CANDIDATE_SID from CBT_TR_CANDIDATES tr_cs,CBT_TR_CANDIDATE_ASSESSMENTS tr_cas  
                where tr_cs.TESTING=tr_cas.TESTING and tr_cs.CANDIDATE_SID=tr_cas.CANDIDATE 
                and tr_cs.TESTING=@TESTING  
                and substring(tr_cs.ATTR_VALS_REGION,1,2)=@PROVINCE
                and tr_cas.ASSESSMENT=@ASSESSMENT )) t
                where t.create_time=(select max(create_time) from CBT_TR_SESSIONS where create_account=t.create_account)) t1 
                inner join VIEW_CBT_TR_APPLY_ASSESSMENTS_FINAL v on v.owner=t1.sid where v.ASSESSMENT=@ASSESSMENT";
            DbCommand sqlCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(sqlCommand, "TESTING", DbType.String, trTestingSID);
            Database.AddInParameter(sqlCommand, "ASSESSMENT", DbType.String, trAssessmentSID);
            Database.AddInParameter(sqlCommand, "PROVINCE", DbType.String, dvProvince);

            Dictionary<string, CBT_TR_APPLY_ASSESSMENT_PROCESS> result = new Dictionary<string, CBT_TR_APPLY_ASSESSMENT_PROCESS>();
            using (IDataReader dataReader = Database.ExecuteReader(sqlCommand))
            {
                while (dataReader.Read())
                {
                    // Add is used rather than the indexer, so a candidate SID on two rows throws
                    // ArgumentException. This happens, for example, when two sessions share the
                    // latest create_time or two view rows match.
                    string candidateSID = SQLValue.GetString(dataReader["Candidate_SID"]);
                    result.Add(candidateSID, CBT_TR_APPLY_ASSESSMENT_PROCESS.ReadFromDataReader(dataReader));
                }
                return result;
            }
        }
        public Dictionary<string, CBT_TR_APPLY_ASSESSMENT_PROCESS>
            LoadApplyAssessmentProcessByCandidateTestCode( string candidateTestCode)
        {
            // The subqueries compared with = must each yield at most one value, so SQL Server
            // raises an error if a test code maps to several candidates or a candidate has two
            // sessions at the same latest time. An unknown test code gives an empty dictionary.
            string sql =
               @" select t.create_account as candidate_sid,v.* from VIEW_CBT_TR_APPLY_ASSESSMENTS_FINAL v 
inner join CBT_TR_SESSIONS t 
on v.owner=t.sid 
where t.sid=(select sid from CBT_TR_SESSIONS t1 where CREATE_ACCOUNT=(select candidate_sid from CBT_TR_CANDIDATES where  test_code=@test_code) and create_time=(select max (create_time) from CBT_TR_SESSIONS where CREATE_ACCOUNT=t1.CREATE_ACCOUNT))";
            DbCommand sqlCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(sqlCommand, "test_code", DbType.String, candidateTestCode);
          
            Dictionary<string, CBT_TR_APPLY_ASSESSMENT_PROCESS> result = new Dictionary<string, CBT_TR_APPLY_ASSESSMENT_PROCESS>();
            using (IDataReader dataReader = Database.ExecuteReader(sqlCommand))
            {
                while (dataReader.Read())
                {
                    string candidateSID = SQLValue.GetString(dataReader["candidate_sid"]);
                    // Every row here belongs to the same candidate, so a later row replaces an
                    // earlier one under that SID.
                    result[candidateSID] = CBT_TR_APPLY_ASSESSMENT_PROCESS.ReadFromDataReader(dataReader);
                }
                return result;
            }
        }
        /// <summary>
        /// A null list throws NullReferenceException at Count before any query runs.
        /// </summary>
        public Dictionary<string, CBT_TR_APPLY_ASSESSMENT_PROCESS>
            LoadApplyAssessmentProcessByCandidateSidList(List<string> candidateSidList)
        {
          // Each SID is quoted with its single quotes doubled. For example, ["a", "O'N"] becomes
          // ('a','O''N'). A null entry becomes ''. An empty list becomes (null), since "()" is not
          // valid in an IN clause; it matches no row.
          var candidateSidListString=  "(" + (candidateSidList.Count == 0 ? "null" : string.Join(",", (from x in candidateSidList select "'" + (x == null ? null : x.Replace("'", "''")) + "'"))) + ")";
          // IN is used instead of = so each listed candidate's latest session is matched. A SID
          // with no candidate row or no session adds no entry.
          string sql =
              string.Format(@" select t.create_account as candidate_sid,v.* from VIEW_CBT_TR_APPLY_ASSESSMENTS_FINAL v 
inner join CBT_TR_SESSIONS t 
on v.owner=t.sid 
where t.sid in(select sid from CBT_TR_SESSIONS t1 where CREATE_ACCOUNT in(select candidate_sid from CBT_TR_CANDIDATES where  candidate_sid in {0}) and create_time=(select max (create_time) from CBT_TR_SESSIONS where CREATE_ACCOUNT=t1.CREATE_ACCOUNT))",candidateSidListString);
            // No parameters are added because the SIDs are already written into the SQL text.
            DbCommand sqlCommand = GetSqlStringCommand(Database, sql);
  

            Dictionary<string, CBT_TR_APPLY_ASSESSMENT_PROCESS> result = new Dictionary<string, CBT_TR_APPLY_ASSESSMENT_PROCESS>();
            using (IDataReader dataReader = Database.ExecuteReader(sqlCommand))
            {
                while (dataReader.Read())
                {
                    string candidateSID = SQLValue.GetString(dataReader["candidate_sid"]);
                    // Rows for the same candidate overwrite each other, leaving one entry per
                    // candidate: the last row read.
                    result[candidateSID] = CBT_TR_APPLY_ASSESSMENT_PROCESS.ReadFromDataReader(dataReader);
                }
                return result;
            }
        }

        #endregion
    }
}
