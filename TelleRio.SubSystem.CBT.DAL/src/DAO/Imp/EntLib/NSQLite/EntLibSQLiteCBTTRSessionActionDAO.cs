/*
 * Reads, inserts and deletes session-action rows in table CBT_TR_SESS_ACTIS on SQLite. It goes
 * through the EntLibSQLiteDAO helpers ExecuteReaderBySql and ExecuteNonQueryBySql, each of which
 * takes SQL text and a callback that binds parameters onto the command. Test-wide queries pick
 * their rows with a subquery: the SESSION column must match a SID in CBT_TR_SESSS whose TESTING
 * equals the given value. The candidate variants also require CREATE_ACCOUNT to be in a given
 * list. That list is bound as numbered parameters, and the names come from MakeParameterList, so
 * the SQL text and the callback must count the same items. Imports hand the table name and a field
 * description to the base import routines.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// CBT_TR_SESSION_ACTION表DAO类，包含使用Enterprise Library数据库类及NET SQLite实现关于CBT_TR_SESSION_ACTION表的CRUD方法
    /// NOTICE：ICBTTRSessionActionDAO
    /// </summary>
    public class EntLibSQLiteCBTTRSessionActionDAO : EntLibSQLiteDAO, ICBTTRSessionActionDAO, ICBTRecordImport
    {

        #region 构造函数

        public EntLibSQLiteCBTTRSessionActionDAO(string connectionString)
            : base(connectionString)
        {
        }

        #endregion 构造函数

        #region ICBTRecordImport 接口方法

        /// <summary>
        /// Both import methods pass the same table name and field list, and differ only in which
        /// base import routine moves the rows.
        /// </summary>
        public int ImportSessionActionRecords(IDataReader dataReader)
        {
            return ImportRecordsForEach(dataReader, "CBT_TR_SESS_ACTIS", TABLE_CBT_TR_SESSION_ACTIONS.GetFields());
        }

        public int ImportSessionActionRecordsForBatch(IDataReader dataReader)
        {
            return ImportRecordsForBatch(dataReader, "CBT_TR_SESS_ACTIS", TABLE_CBT_TR_SESSION_ACTIONS.GetFields());
        }

        #endregion ICBTRecordImport 接口方法

        #region ICBTTRSessionActionDAO 接口方法

        /// <summary>
        /// The reader comes back open; the caller must dispose it to release the command.
        /// </summary>
        public IDataReader ExportSessionActionRecordsByTesting(string testing)
        {
            string sqlText = "select * from CBT_TR_SESS_ACTIS where SESSION in (select SID from CBT_TR_SESSS where TESTING=@TESTING)";

            return ExecuteReaderBySql(sqlText, command =>
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        public IDataReader ExportSessionActionRecordsByCandidates(string testing, IEnumerable<string> candidates)
        {
            // The candidates are copied to a list once, so the placeholder count in the SQL and
            // the binding loop below both see exactly the same items.
            List<string> candidateList = candidates.ToList();

            string sqlText = "select * from CBT_TR_SESS_ACTIS where SESSION in (select [SID] from CBT_TR_SESSS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in (" + MakeParameterList("CANDIDATE", candidateList.Count) + "))";

            return this.ExecuteReaderBySql(sqlText, command =>
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
                // The names must match MakeParameterList's output. For example, 3 candidates give
                // @CANDIDATE0,@CANDIDATE1,@CANDIDATE2 in the SQL and bind CANDIDATE0 to CANDIDATE2
                // here.
                for (int i = 0; i < candidateList.Count; i++)
                {
                    this.Database.AddInParameter(command, "CANDIDATE" + i, DbType.String, candidateList[i]);
                }
            });
        }

        public int DeleteSessionActionRecordsByTesting(string testing)
        {
            string sqlText = "delete from CBT_TR_SESS_ACTIS where SESSION in (select SID from CBT_TR_SESSS where TESTING=@TESTING)";

            return this.ExecuteNonQueryBySql(sqlText, command =>
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        public int InsertSessionAction(CBT_TR_SESSION_ACTION entity)
        {
            // All five columns are bound as strings, and the method returns the affected-row count
            // from the insert.
            string sqlText = "insert into CBT_TR_SESS_ACTIS(SID,FAMILY_CODE,PARAM_CONTENT,SESSION_TRACE,SESSION) values(@SID,@FAMILY_CODE,@PARAM_CONTENT,@SESSION_TRACE,@SESSION)";

            return this.ExecuteNonQueryBySql(sqlText, command =>
            {
                this.Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                this.Database.AddInParameter(command, "FAMILY_CODE", DbType.String, entity.FAMILY_CODE);
                this.Database.AddInParameter(command, "PARAM_CONTENT", DbType.String, entity.PARAM_CONTENT);
                this.Database.AddInParameter(command, "SESSION_TRACE", DbType.String, entity.SESSION_TRACE);
                this.Database.AddInParameter(command, "SESSION", DbType.String, entity.SESSION);
            });
        }

        public int DeleteSessionActionsByCandidates(string testing, IEnumerable<string> candidateSIDs)
        {
            // With no candidates it returns 0 at once and sends nothing to the database.
            if (candidateSIDs.Count() == 0) return 0;

            List<string> candidateList = candidateSIDs.ToList();

            string sqlText = "delete from CBT_TR_SESS_ACTIS where SESSION in (select [SID] from CBT_TR_SESSS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in (" + MakeParameterList("CANDIDATE", candidateList.Count) + "))";

            return this.ExecuteNonQueryBySql(sqlText, command =>
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
                for (int i = 0; i < candidateList.Count; i++)
                {
                    this.Database.AddInParameter(command, "CANDIDATE" + i, DbType.String, candidateList[i]);
                }
            });
        }

        public int DeleteSessionActionsByCandidateQuery(string testing, string candidateQuery)
        {
            // candidateQuery is pasted into the SQL text exactly as given and only TESTING is
            // bound, so the string must be a valid SQL value list or a select yielding account
            // values.
            string sqlText = "delete from CBT_TR_SESS_ACTIS where SESSION in (select [SID] from CBT_TR_SESSS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in (" + candidateQuery + "))";

            return this.ExecuteNonQueryBySql(sqlText, command =>
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        public List<CBT_TR_SESSION_ACTION> LoadSessionActionsBySessionSID(string sessionSID)
        {
            string sqlText = "select * from CBT_TR_SESS_ACTIS where SESSION=@SESSION";

            // The using block disposes the reader only after MakeAllFromDataReader has read every
            // row into the returned list.
            using (IDataReader reader = this.ExecuteReaderBySql(sqlText, command =>
            {
                this.Database.AddInParameter(command, "SESSION", DbType.String, sessionSID);
            }))
            {
                return CBT_TR_SESSION_ACTION.MakeAllFromDataReader(reader);
            }
        }

        public List<CBT_TR_SESSION_ACTION> LoadSessionActionsByTraceSID(string sessionSID, string sessionTraceSID)
        {
            // Only rows matching both the session and its trace are returned.
            string sqlText = "select * from CBT_TR_SESS_ACTIS where SESSION=@SESSION and SESSION_TRACE=@SESSION_TRACE";

            using (IDataReader reader = this.ExecuteReaderBySql(sqlText, command =>
            {
                this.Database.AddInParameter(command, "SESSION", DbType.String, sessionSID);
                this.Database.AddInParameter(command, "SESSION_TRACE", DbType.String, sessionTraceSID);
            }))
            {
                return CBT_TR_SESSION_ACTION.MakeAllFromDataReader(reader);
            }
        }

        #endregion ICBTTRSessionActionDAO 接口方法

        private static string MakeParameterList(string prefix, int count)
        {
            string[] names = new string[count];
            for (int i = 0; i < count; i++)
            {
                names[i] = "@" + prefix + i;
            }
            return string.Join(",", names);
        }
    }
}
