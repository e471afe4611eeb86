/*
 * Reads candidates' assessment progress from the view VIEW_CBT_TR_APPL_ASSES_FL in the SQLite
 * store. It uses the base class's ExecuteReaderBySql, which takes the SQL text and a callback that
 * adds parameters to the command. One method looks up a single owner and assessment. The others
 * collect progress for many candidates keyed by candidate SID: for each candidate account they
 * take the session in CBT_TR_SESSS with the latest create_time and join the view rows owned by
 * that session.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    public class EntLibSQLiteCBTTRApplyAssessmentFinalDAO : EntLibSQLiteDAO, ICBTTRApplyAssessmentFinalDAO
    {
        public EntLibSQLiteCBTTRApplyAssessmentFinalDAO(String connectionString)
            : base(connectionString)
        {
        }


        /// <summary>
        /// Selects only six view columns, filtered by the owner and assessment passed in.
        /// </summary>
        public CBT_TR_APPLY_ASSESSMENT_PROCESS LoadApplyAssessmentProcessByOwnerAndAssessment(string owner, string assessment)
        {
            string commandText = "select" +
                " SID," +
                "CURRENT_PAPER," +
                "CURRENT_PAGE," +
                "END_TIME," +
                "CURRENT_SECTION," +
                "CURRENT_APPLY_ASSESSMENT_PAPER" +
                " from " +
                "VIEW_CBT_TR_APPL_ASSES_FL " +
                "where OWNER=@OWNER and ASSESSMENT=@ASSESSMENT";
        
            using (IDataReader reader = this.ExecuteReaderBySql(commandText, command =>
                {
                    this.Database.AddInParameter(command, "OWNER", DbType.String, owner);
                    this.Database.AddInParameter(command, "ASSESSMENT", DbType.String, assessment);     
                }))
            {
                return CBT_TR_APPLY_ASSESSMENT_PROCESS.MakeFromDataReader(reader);
            }
        }



        /// <summary>
        /// 获取考生考核状态列表【用于考务执行监控】
        /// </summary>
        /// <param name="trTestingSID">考务SID</param>
        /// <param name="trAssessmentSID">考核SID</param>
        /// <param name="dvProvince">省份</param>
        /// <returns>{key:考生SID,value:考核状态}</returns>
        public Dictionary<string, CBT_TR_APPLY_ASSESSMENT_PROCESS> LoadApplyAssessmentProcessByProvinceAndAssessment(String trTestingSID, String trAssessmentSID,String dvProvince)
        {
            // Read from the inside out: candidates in the testing who are registered for
            // @ASSESSMENT and whose region's first two characters equal @PROVINCE; then their
            // sessions in that testing; then only each account's newest session, with the maximum
            // create_time taken over all of that account's sessions; then the view rows that
            // session owns for the assessment. For example, region 'ABxyz' matches province 'AB'.
            string commandText = "select t1.create_account as Candidate_SID,v.SID,v.CURRENT_PAPER,V.END_TIME,v.CURRENT_PAGE,v.CURRENT_SECTION,v.CURRENT_APPLY_ASSESSMENT_PAPER " +
                "from ( select SID,CREATE_ACCOUNT from ( " +
                "select * from CBT_TR_SESSS where TESTING=@TESTING and CREATE_ACCOUNT in " +
                "(select CANDIDATE_SID from CBT_TR_CANDS tr_cs,CBT_TR_CANDIDATE_ASSESSMENTS tr_cas where tr_cs.TESTING=tr_cas.TESTING and tr_cs.CANDIDATE_SID=tr_cas.CANDIDATE and tr_cs.TESTING=@TESTING and substring(tr_cs.ATTR_VALS_REGION,1,2)=@PROVINCE and tr_cas.ASSESSMENT=@ASSESSMENT)"+
                ") t where t.create_time=(select max(create_time) from CBT_TR_SESSS where create_account=t.create_account)) t1 " +
                "inner join VIEW_CBT_TR_APPL_ASSES_FL v on v.owner=t1.sid where v.ASSESSMENT=@ASSESSMENT";

            var retDic = new Dictionary<string, CBT_TR_APPLY_ASSESSMENT_PROCESS>();
            using (IDataReader reader = this.ExecuteReaderBySql(commandText, command =>
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, trTestingSID);
                this.Database.AddInParameter(command, "ASSESSMENT", DbType.String, trAssessmentSID);
                this.Database.AddInParameter(command, "PROVINCE", DbType.String, dvProvince);
            }))
            {
                while (reader.Read())
                {
                    var candidateSID = SQLValue.GetString(reader["Candidate_SID"]);
                    // Dictionary.Add throws ArgumentException if a candidate appears twice, for
                    // example when two sessions share the newest create_time or one session owns
                    // several view rows.
                    retDic.Add(candidateSID, CBT_TR_APPLY_ASSESSMENT_PROCESS.ReadFromDataReader(reader));
                }

                return retDic;
            }
        }



        /// <summary>
        /// 获取考生考核状态列表【用于考务执行监控】
        /// </summary>
        /// <param name="candidateTestCode">准考证号</param>
        /// <returns>{key:考生SID,value:考核状态}</returns>
        public Dictionary<string, CBT_TR_APPLY_ASSESSMENT_PROCESS> LoadApplyAssessmentProcessByCandidateTestCode(string candidateTestCode)
        {
            // Resolves the test code to a candidate SID, takes that account's newest session and
            // returns the view rows it owns; an unknown code gives an empty dictionary.
            string commandText = "select t.create_account as candidate_sid,v.* from " +
                "VIEW_CBT_TR_APPL_ASSES_FL v " +
                "inner join CBT_TR_SESSS t on v.owner=t.sid " +
                "where t.sid=(select sid from CBT_TR_SESSS t1 where CREATE_ACCOUNT=(select candidate_sid from CBT_TR_CANDS where  test_code=@test_code) " +
                "and create_time=(select max (create_time) from CBT_TR_SESSS where CREATE_ACCOUNT=t1.CREATE_ACCOUNT))";

            var retDic = new Dictionary<string, CBT_TR_APPLY_ASSESSMENT_PROCESS>();
            using (IDataReader reader = this.ExecuteReaderBySql(commandText, command =>
            {
                this.Database.AddInParameter(command, "test_code", DbType.String, candidateTestCode);
            }))
            {
                while (reader.Read())
                {
                    // The column is read as candidate_sid because that alias comes before v.* in
                    // the select list. A later row for the same candidate replaces an earlier one.
                    var candidateSID = SQLValue.GetString(reader["candidate_sid"]);
                    retDic[candidateSID] = CBT_TR_APPLY_ASSESSMENT_PROCESS.ReadFromDataReader(reader);
                }
                return retDic;
            }
        }

        /// <summary>
        /// 获取考生考核状态列表【用于考务执行监控】
        /// </summary>
        /// <param name="candidateSidList">考生SID列表</param>
        /// <returns>{key:SID,value:考核状态}</returns>
        public Dictionary<string, CBT_TR_APPLY_ASSESSMENT_PROCESS> LoadApplyAssessmentProcessByCandidateSidList(List<String> candidateSidList)
        {
            // Values are inlined as quoted literals, with embedded single quotes doubled and null
            // turned into an empty string; for example, ["a", "O'B"] becomes ('a','O''B'). A null
            // list throws from Select.
            var partSid = "(" + string.Join(",", candidateSidList.Select(x => "'" + (x == null ? string.Empty : x.Replace("'", "''")) + "'")) + ")";
            string commandText = "select t.create_account as candidate_sid,v.* from " +
                "VIEW_CBT_TR_APPL_ASSES_FL v " +
                "inner join CBT_TR_SESSS t on v.owner=t.sid " +
                "where t.sid in(select sid from CBT_TR_SESSS t1 where CREATE_ACCOUNT in(select candidate_sid from CBT_TR_CANDS where  candidate_sid in " + partSid +    ") " +
                "and create_time=(select max (create_time) from CBT_TR_SESSS where CREATE_ACCOUNT=t1.CREATE_ACCOUNT))";

            var retDic = new Dictionary<string, CBT_TR_APPLY_ASSESSMENT_PROCESS>();
            // No parameter callback is passed because every value is already in the SQL text.
            using (IDataReader reader = this.ExecuteReaderBySql(commandText, null))
            {
                while (reader.Read())
                {
                    var candidateSID = SQLValue.GetString(reader["candidate_sid"]);
                    // The indexer overwrites, so a candidate with several matching rows keeps only
                    // the last one read.
                    retDic[candidateSID] = CBT_TR_APPLY_ASSESSMENT_PROCESS.ReadFromDataReader(reader);
                }

                return retDic;
            }
        }
    }
}
