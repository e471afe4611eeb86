/*
 * Stores and fetches testing assessment rows in SQLite through the base class's
 * ExecuteNonQueryBySql and ExecuteReaderBySql helpers. Write methods build a SQL statement, bind
 * values through a callback that adds parameters to the command, and return the helper's result.
 * Read methods open a reader, hand it to the entity's MakeFromDataReader or MakeAllFromDataReader,
 * and dispose it once the entity objects are built. Rows are matched on a single SID, on a list of
 * SIDs, or on the TESTING value.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Linq;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.DataField;
using TelleRio.Biz.Model;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using TALVEVEX.WELSAVIO.CBT.DAL.Struct;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBT.Model;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    public class EntLibSQLiteNCRECBTTestingAssessmentDAO : EntLibSQLiteDAO, INCRECBTTestingAssessmentDAO
    {
        public EntLibSQLiteNCRECBTTestingAssessmentDAO(string connectionString)
            : base(connectionString)
        {
        }

        #region INCRECBTTestingAssessmentDAO 成员

        public int InsertTestingAssessment(WELSAVIO_CBT_TESTING_ASSESSMENT entity)
        {
            // Each @name placeholder needs a parameter of the same name added below;
            // TIMING_DURATION is bound as a string, while the two times pass through
            // SQLValue.FromDateTime and are typed as DateTime.
            var sql = "insert into WELSAVIO_CBT_TT_ASSES(SID,NAME,CODE,GRADE,TIMING_DURATION,BEGIN_TIME,END_TIME,TESTING) values(@SID,@NAME,@CODE,@GRADE,@TIMING_DURATION,@BEGIN_TIME,@END_TIME,@TESTING)";
            return ExecuteNonQueryBySql(sql, command =>
                    {
                        Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                        Database.AddInParameter(command, "NAME", DbType.String, entity.NAME);
                        Database.AddInParameter(command, "CODE", DbType.String, entity.CODE);
                        Database.AddInParameter(command, "GRADE", DbType.String, entity.GRADE);
                        Database.AddInParameter(command, "TIMING_DURATION", DbType.String, entity.TIMING_DURATION);
                        Database.AddInParameter(command, "BEGIN_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.BEGIN_TIME));
                        Database.AddInParameter(command, "END_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.END_TIME));
                        Database.AddInParameter(command, "TESTING", DbType.String, entity.TESTING);
                    });
        }

        public int DeleteTestingAssessmentBySID(string assessmentSID)
        {
            // Removes only rows whose SID equals the given value; a SID with no row changes
            // nothing.
            var sql = "delete from WELSAVIO_CBT_TT_ASSES where SID=@SID";
            return ExecuteNonQueryBySql(sql, command =>
                    {
                        Database.AddInParameter(command, "SID", DbType.String, assessmentSID);
                    });
        }

        public int UpdateTestingAssessmentNameBySID(string assessmentSID, string assessmentName)
        {
            // Changes only NAME; the other columns of the matching row keep their values.
            var sql = "update WELSAVIO_CBT_TT_ASSES set NAME=@NAME where SID=@SID";
            return ExecuteNonQueryBySql(sql, command =>
                    {
                        Database.AddInParameter(command, "SID", DbType.String, assessmentSID);
                        Database.AddInParameter(command, "NAME", DbType.String, assessmentName);
                    });
        }

        public WELSAVIO_CBT_TESTING_ASSESSMENT LoadTestingAssessmentBySID(string assessmentSID)
        {
            var sql = "select * from WELSAVIO_CBT_TT_ASSES where SID=@SID";
            using (var reader = ExecuteReaderBySql(sql, 
                command => 
                {
                    // The parameter name is taken from the table constant, so that constant has to
                    // equal the SID placeholder used in the query text.
                    Database.AddInParameter(command, TABLE_WELSAVIO_CBT_TESTING_ASSESSMENTS.FIELD_NAME_SID, DbType.String, assessmentSID);
                }))
            {
                return WELSAVIO_CBT_TESTING_ASSESSMENT.MakeFromDataReader(reader);                
            }
        }

        public List<WELSAVIO_CBT_TESTING_ASSESSMENT> LoadTestingAssessmentsBySIDs(IEnumerable<string> assessmentSIDs)
        {
            // With no SIDs no query is run and a new empty list is returned instead of building an
            // IN clause with nothing in it.
            if (assessmentSIDs.Count() == 0)
            {
                return new List<WELSAVIO_CBT_TESTING_ASSESSMENT>();
            }
            else
            {
                // The SIDs are placed into the SQL text by SQLHelper.FormatParamsToString rather
                // than bound as parameters, so the statement text changes with the number of SIDs.
                var sql = "select * from WELSAVIO_CBT_TT_ASSES where SID in (" + SQLHelper.FormatParamsToString(assessmentSIDs) + ")";            
                using (var reader = ExecuteReaderBySql(sql))
                {
                    return WELSAVIO_CBT_TESTING_ASSESSMENT.MakeAllFromDataReader(reader);                
                }
            }
        }

        public List<WELSAVIO_CBT_TESTING_ASSESSMENT> LoadTestingAssessmentsByTesting(string testing)
        {
            // Returns every assessment whose TESTING column equals the argument, bound as a string
            // parameter.
            var sql = "select * from WELSAVIO_CBT_TT_ASSES where TESTING=@TESTING";
            using (var reader = ExecuteReaderBySql(sql,
                       command =>
                       {
                           Database.AddInParameter(command, TABLE_WELSAVIO_CBT_TESTING_ASSESSMENTS.FIELD_NAME_TESTING, DbType.String, testing);
                       }))
            {
                return WELSAVIO_CBT_TESTING_ASSESSMENT.MakeAllFromDataReader(reader);
            }
        }

        #endregion
    }
}
