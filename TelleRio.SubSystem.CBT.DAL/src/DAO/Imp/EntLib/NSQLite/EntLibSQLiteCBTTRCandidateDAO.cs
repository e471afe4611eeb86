/*
 * Reads and writes candidate rows of the CBT_TR_CANDS table in a SQLite database through the
 * data-access helpers inherited from EntLibSQLiteDAO. Almost every method builds a SQL string and
 * passes a callback that adds named parameters to the command, then runs it as a non-query, scalar
 * or reader. Most lookups are scoped by a TESTING value, and many have a twin that leaves out the
 * PHOTO_DATA_CONTENT blob to keep rows small. Bulk import and export go through IDataReader
 * streams. The query-builder methods return SQL text that other calls, such as
 * DeleteCandidatesByCandidateQuery, place inside an "in (...)" clause.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Entity;
using System.Data;
using System.Data.Common;
using TelleRio.SubSystem.CBT.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// Serves both the candidate DAO contract and record import, so a single instance bound to one
    /// connection string can copy candidate data in and out and also query it.
    /// </summary>
    public class EntLibSQLiteCBTTRCandidateDAO : EntLibSQLiteDAO, ICBTTRCandidateDAO, ICBTRecordImport
    {        
        
        /// <summary>
        /// The connection string goes to the base class, which owns the Database object that every
        /// parameter callback below uses.
        /// </summary>
        public EntLibSQLiteCBTTRCandidateDAO(string connectionString) :base(connectionString)
        {
        }

        #region CBTRecordImportExport

        /// <summary>
        /// Imports rows one at a time with the full column list, photo blob included, and returns
        /// the count that the base import routine reports.
        /// </summary>
        public int ImportCandidateRecords(IDataReader dataReader)
        {
            return this.ImportRecordsForEach(dataReader, TABLE_CBT_TR_CANDIDATES.TABLE, TABLE_CBT_TR_CANDIDATES.GetFields());
        }

        /// <summary>
        /// Uses the same table and full field list as ImportCandidateRecords, but hands the rows to
        /// the base batch import path instead of the per-row path.
        /// </summary>
        public int ImportCandidateRecordsForBatch(IDataReader dataReader)
        {
            return this.ImportRecordsForBatch(dataReader, TABLE_CBT_TR_CANDIDATES.TABLE, TABLE_CBT_TR_CANDIDATES.GetFields());
        }

        /// <summary>
        /// Per-row import whose column list leaves out PHOTO_DATA_CONTENT, so imported rows carry
        /// no photo bytes from the source reader.
        /// </summary>
        public int ImportCandidateRecordsWithoutPhotoDataContent(IDataReader dataReader)
        {
            return this.ImportRecordsForEach(dataReader, TABLE_CBT_TR_CANDIDATES.TABLE, TABLE_CBT_TR_CANDIDATES.GetFieldsWithoutPhotoDataContent());
        }

        /// <summary>
        /// The returned reader is not disposed here; the caller owns it and must close it so the
        /// underlying command and connection are released.
        /// </summary>
        public IDataReader ExportCandidateRecordsByTesting(string testing)
        {
            string strCmdText = "select * from CBT_TR_CANDS where TESTING=@TESTING";
            return this.ExecuteReaderBySql(strCmdText, command =>
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        /// <summary>
        /// The SID list is turned into SQL text by SQLHelper.FormatParamsToString and spliced into
        /// the in (...) clause, and only TESTING is bound as a parameter. As with the other export
        /// methods, the caller must dispose the reader.
        /// </summary>
        public IDataReader ExportCandidateRecordsByCandidates(string testing,IEnumerable<string> candidateSIDs)
        {
            string strCmdText = "select * from CBT_TR_CANDS where TESTING=@TESTING and CANDIDATE_SID in ("
                + SQLHelper.FormatParamsToString(candidateSIDs) + ")";
            return this.ExecuteReaderBySql(strCmdText, command =>
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });

        }
        /// <summary>
        /// Builds the select list from the field names without the photo column, so the exported
        /// stream has the same shape that ImportCandidateRecordsWithoutPhotoDataContent expects.
        /// </summary>
        public IDataReader ExportCandidateRecordsWithoutPhotoDataContentByTesting(string testing)
        {
            string strCmdText = "select "
                   + TABLE_CBT_TR_CANDIDATES.GetFieldsWithoutPhotoDataContent().FormatDataFiledsNameWithSplitCOA()
                + " from CBT_TR_CANDS where TESTING=@TESTING";
            return this.ExecuteReaderBySql(strCmdText, command =>
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        #endregion
                       
        #region CBTTRCandidate

        /// <summary>
        /// 删除考号记录
        /// </summary>
        /// <param name="testing"></param>
        /// <returns></returns>
        public int DeleteCandidateRecordsByTesting(string testing)
        {
            // Removes every candidate of the given TESTING and returns the number of rows
            // affected; DeleteCandidatesByTesting runs the same statement.
            string strCmdText = "delete from CBT_TR_CANDS where TESTING=@TESTING";
            return this.ExecuteNonQueryBySql(strCmdText, command =>
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }
               

        /// <summary>
        /// Writes all eleven columns; the column list, the values list and the AddInParameter calls
        /// must name the same parameters, or the insert fails at execution.
        /// </summary>
        public int InsertCandidate(CBT_TR_CANDIDATE entity)
        {
            string strCmdText = "insert into CBT_TR_CANDS(CANDIDATE_SID,TESTING,XM,TEST_CODE,ID_CODE,ATTR_VALS,ATTR_VALS_ARRANGE,ATTR_VALS_REGION,PHOTO_DATA_NAME,PHOTO_DATA_CONTENT_USING_STATE,PHOTO_DATA_CONTENT)" 
                + " values(@CANDIDATE_SID,@TESTING,@XM,@TEST_CODE,@ID_CODE,@ATTR_VALS,@ATTR_VALS_ARRANGE,@ATTR_VALS_REGION,@PHOTO_DATA_NAME,@PHOTO_DATA_CONTENT_USING_STATE,@PHOTO_DATA_CONTENT)";
            return this.ExecuteNonQueryBySql(strCmdText, command =>
            {
                this.Database.AddInParameter(command, "CANDIDATE_SID", DbType.String, entity.CANDIDATE_SID);
                this.Database.AddInParameter(command, "TESTING", DbType.String, entity.TESTING);
                this.Database.AddInParameter(command, "XM", DbType.String, entity.XM);
                this.Database.AddInParameter(command, "TEST_CODE", DbType.String, entity.TEST_CODE);
                this.Database.AddInParameter(command, "ID_CODE", DbType.String, entity.ID_CODE);
                this.Database.AddInParameter(command, "ATTR_VALS", DbType.String, entity.ATTR_VALS);
                this.Database.AddInParameter(command, "ATTR_VALS_ARRANGE", DbType.String, entity.ATTR_VALS_ARRANGE);
                this.Database.AddInParameter(command, "ATTR_VALS_REGION", DbType.String, entity.ATTR_VALS_REGION);                
                this.Database.AddInParameter(command, "PHOTO_DATA_NAME", DbType.String, entity.PHOTO_DATA_NAME);
                // The using-state and the photo bytes pass through SQLValue converters before
                // binding, unlike the plain string fields above.
                this.Database.AddInParameter(command, "PHOTO_DATA_CONTENT_USING_STATE", DbType.Int32, SQLValue.FromInt(entity.PHOTO_DATA_CONTENT_USING_STATE));
                this.Database.AddInParameter(command, "PHOTO_DATA_CONTENT", DbType.Binary, SQLValue.FromBinary(entity.PHOTO_DATA_CONTENT));
            });
        }

        /// <summary>
        /// Leaves PHOTO_DATA_CONTENT out of the insert, so the new row gets that column's default;
        /// UpdateCandidatePhotoDataContentBySID can fill it in later.
        /// </summary>
        public int InsertCandidateWithoutPhotoDataContent(CBT_TR_CANDIDATE entity)
        {
            string strCmdText = "insert into CBT_TR_CANDS(CANDIDATE_SID,TESTING,XM,TEST_CODE,ID_CODE,ATTR_VALS,ATTR_VALS_ARRANGE,ATTR_VALS_REGION,PHOTO_DATA_NAME,PHOTO_DATA_CONTENT_USING_STATE)"
                + " values(@CANDIDATE_SID,@TESTING,@XM,@TEST_CODE,@ID_CODE,@ATTR_VALS,@ATTR_VALS_ARRANGE,@ATTR_VALS_REGION,@PHOTO_DATA_NAME,@PHOTO_DATA_CONTENT_USING_STATE)";
            return this.ExecuteNonQueryBySql(strCmdText, command =>
            {
                this.Database.AddInParameter(command, "CANDIDATE_SID", DbType.String, entity.CANDIDATE_SID);
                this.Database.AddInParameter(command, "TESTING", DbType.String, entity.TESTING);
                this.Database.AddInParameter(command, "XM", DbType.String, entity.XM);
                this.Database.AddInParameter(command, "TEST_CODE", DbType.String, entity.TEST_CODE);
                this.Database.AddInParameter(command, "ID_CODE", DbType.String, entity.ID_CODE);
                this.Database.AddInParameter(command, "ATTR_VALS", DbType.String, entity.ATTR_VALS);
                this.Database.AddInParameter(command, "ATTR_VALS_ARRANGE", DbType.String, entity.ATTR_VALS_ARRANGE);
                this.Database.AddInParameter(command, "ATTR_VALS_REGION", DbType.String, entity.ATTR_VALS_REGION);
                this.Database.AddInParameter(command, "PHOTO_DATA_NAME", DbType.String, entity.PHOTO_DATA_NAME);
                this.Database.AddInParameter(command, "PHOTO_DATA_CONTENT_USING_STATE", DbType.Int32, entity.PHOTO_DATA_CONTENT_USING_STATE);
            });
        }

        /// <summary>
        /// 修改考生的表示数据
        /// </summary>
        /// <param name="candidateSID"></param>
        /// <param name="testing"></param>
        /// <param name="photoDataContent"></param>
        /// <returns></returns>
        public int UpdateCandidatePhotoDataContentBySID(string candidateSID, string testing, byte[] photoDataContent)
        {
            // Matches on both CANDIDATE_SID and TESTING, so a SID present under several testings
            // is updated only for the one given; returns 0 when no row matches.
            string strCmdText = "update CBT_TR_CANDS set PHOTO_DATA_CONTENT=@PHOTO_DATA_CONTENT where CANDIDATE_SID=@CANDIDATE_SID and TESTING=@TESTING";
            //数据库操作
            return this.ExecuteNonQueryBySql(strCmdText, command =>
            {
                this.Database.AddInParameter(command, "CANDIDATE_SID", DbType.String, candidateSID);
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
                this.Database.AddInParameter(command, "PHOTO_DATA_CONTENT", DbType.Binary, photoDataContent);
            });
        }

        /// <summary>
        /// 删除考试下的所有考生
        /// </summary>
        /// <param name="testing"></param>
        /// <returns></returns>
        public int DeleteCandidatesByTesting(string testing)
        {
            string strCmdText = "delete from CBT_TR_CANDS where TESTING=@TESTING";
            return this.ExecuteNonQueryBySql(strCmdText, command =>
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        /// <summary>
        /// The SIDs are embedded as SQL text and TESTING is bound as a parameter; returns the
        /// number of rows deleted.
        /// </summary>
        public int DeleteCandidatesBySIDs(string testing, IEnumerable<string> candidateSIDs) 
        {
            // An empty list returns 0 without touching the database, because "in ()" with nothing
            // inside would not be valid SQL. Count() enumerates the sequence once here, and
            // FormatParamsToString enumerates it again.
            if (candidateSIDs.Count() == 0) return 0;
            string strCmdText = "delete from CBT_TR_CANDS where TESTING=@TESTING and CANDIDATE_SID in ("
               + SQLHelper.FormatParamsToString(candidateSIDs) + ")";
            return this.ExecuteNonQueryBySql(strCmdText, command =>
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        /// <summary>
        /// candidateQuery is inserted verbatim as a subquery, so it must be a select that yields
        /// one column of SIDs, such as the text from BuildCandidateQueryByRegionProvince.
        /// </summary>
        public int DeleteCandidatesByCandidateQuery(string testing, string candidateQuery)
        {
            string strCmdText = "delete from CBT_TR_CANDS where TESTING=@TESTING and CANDIDATE_SID in ("
               + candidateQuery + ")";
            return this.ExecuteNonQueryBySql(strCmdText, command =>
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        /// <summary>
        /// Collects each distinct TESTING in which the test code appears, in the order SQLite
        /// returns them, with no ordering applied; an unknown code gives an empty list.
        /// </summary>
        public List<string> LoadCandidateTestingsByTestCode(string testCode)
        {
            string strCmdText = "select distinct TESTING from CBT_TR_CANDS where TEST_CODE=@TEST_CODE";
            using (IDataReader reader = this.ExecuteReaderBySql(strCmdText, command =>
                {
                    this.Database.AddInParameter(command, "TEST_CODE", DbType.String, testCode);
                }))
            {
                List<string> listTestings = new List<string>();
                while (reader.Read())
                {
                    listTestings.Add(SQLValue.GetString(reader["TESTING"]));
                }
                return listTestings;
            }
        }

        /// <summary>
        /// 按照CANDIDATE_SID加载考生记录
        /// </summary>
        /// <param name="candidateSID"></param>
        /// <param name="testing"></param>
        /// <returns></returns>
        public CBT_TR_CANDIDATE LoadCandidateBySID(string candidateSID, string testing)
        {
            // Returns whatever MakeFromDataReader builds from the first matching row; the reader
            // is disposed when the using block ends, even if building the entity throws.
            string strCmdText = "select * from CBT_TR_CANDS where CANDIDATE_SID=@CANDIDATE_SID and TESTING=@TESTING";
            using (IDataReader reader = this.ExecuteReaderBySql(strCmdText, command =>
                {
                    this.Database.AddInParameter(command, "CANDIDATE_SID", DbType.String, candidateSID);
                    this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
                }))
            {
                return CBT_TR_CANDIDATE.MakeFromDataReader(reader);
            }
        }
               
        /// <summary>
        /// Loads full rows, photo included, keyed by CANDIDATE_SID.
        /// </summary>
        public Dictionary<string, CBT_TR_CANDIDATE> LoadCandidatesBySIDs(string testing, IEnumerable<string> candidateSIDs)
        {
            Dictionary<string, CBT_TR_CANDIDATE> dict = new Dictionary<string, CBT_TR_CANDIDATE>();
            // An empty SID list returns the empty dictionary without running a query.
            if (candidateSIDs.Count() == 0) return dict;
            string strCmdText = "select * from CBT_TR_CANDS where TESTING=@TESTING and CANDIDATE_SID in ("
                + SQLHelper.FormatParamsToString(candidateSIDs) + ")";
            using (IDataReader reader = this.ExecuteReaderBySql(strCmdText, command =>
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            }))
            {
                CBT_TR_CANDIDATE entity = null;
                while (reader.Read())
                {
                    entity = CBT_TR_CANDIDATE.ReadFromDataReader(reader);
                    // Dictionary.Add throws ArgumentException if two returned rows share a
                    // CANDIDATE_SID, so this relies on SIDs being unique within one TESTING.
                    dict.Add(entity.CANDIDATE_SID, entity);
                }
                return dict;
            }
        }

        /// <summary>
        /// Same query and keying as LoadCandidatesBySIDs, but each entity is built with the reader
        /// method that skips the photo content.
        /// </summary>
        public Dictionary<string, CBT_TR_CANDIDATE> LoadCandidatesWithoutPDCBySIDs(string testing,IEnumerable<string> candidateSIDs)
        {
            Dictionary<string, CBT_TR_CANDIDATE> dict = new Dictionary<string, CBT_TR_CANDIDATE>();
            if (candidateSIDs.Count() == 0) return dict;
            string strCmdText = "select * from CBT_TR_CANDS where TESTING=@TESTING and CANDIDATE_SID in ("
                + SQLHelper.FormatParamsToString(candidateSIDs) + ")";
            using (IDataReader reader = this.ExecuteReaderBySql(strCmdText, command =>
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            }))
            {
                CBT_TR_CANDIDATE entity = null;
                while (reader.Read())
                {
                    // Same duplicate-key rule as LoadCandidatesBySIDs: a repeated CANDIDATE_SID
                    // makes Add throw.
                    entity = CBT_TR_CANDIDATE.ReadFromDataReaderWithoutPhotoDataContent(reader);
                    dict.Add(entity.CANDIDATE_SID, entity);
                }
                return dict;
            }
        }

        /// <summary>
        /// 按准考证号考生记录
        /// </summary>
        public CBT_TR_CANDIDATE LoadCandidateByTestCode(string testCode,string testing)
        {
            // Looks a candidate up by test code within one TESTING; when several rows match, only
            // the row MakeFromDataReader reads is returned.
            string strCmdText = "select * from CBT_TR_CANDS where TEST_CODE=@TEST_CODE and TESTING=@TESTING";
            using (IDataReader reader = this.ExecuteReaderBySql(strCmdText, command =>
            {
                this.Database.AddInParameter(command, "TEST_CODE", DbType.String, testCode);
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            }))
            {
                return CBT_TR_CANDIDATE.MakeFromDataReader(reader);
            }
        }


        /// <summary>
        /// 加载一个场次号，测试代码，测试说明
        /// </summary>
        /// <returns></returns>
        public CBT_TR_CANDIDATE LoadTop1Candidate()
        {
            // The query has no order by, so which row SQLite returns is not fixed. It is used to
            // sample one candidate from the table regardless of TESTING.
            string strCmdText = "select * from CBT_TR_CANDS Limit 1";           
            using(IDataReader reader = this.ExecuteReaderBySql(strCmdText, null))
            {
                return CBT_TR_CANDIDATE.MakeFromDataReader(reader);
            }
        }

        /// <summary>
        /// Reads every CANDIDATE_SID of the TESTING into a list through
        /// SQLValue.MakeFieldAllFromDataReader.
        /// </summary>
        public List<string> LoadCandidateSIDsByTesting(string testing)
        {
            string strCmdText = "select CANDIDATE_SID from CBT_TR_CANDS where TESTING=@TESTING";
            using (IDataReader reader = this.ExecuteReaderBySql(strCmdText, command =>
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            }))
            {
                return SQLValue.MakeFieldAllFromDataReader<string>(reader, "CANDIDATE_SID");                
            }            
        }
               
        /// <summary>
        /// count(*) comes back from SQLite as a 64-bit integer, and Convert.ToInt32 narrows it; a
        /// count of 0 means the test code is unused in that TESTING.
        /// </summary>
        public int LoadCandidateCountByTestCode(string testCode,string testing)
        {
            string strCmdText = "select count(*) from CBT_TR_CANDS where TEST_CODE=@TEST_CODE and TESTING=@TESTING";

            return Convert.ToInt32(this.ExecuteScalarBySql(strCmdText,
                command => 
                    {
                        this.Database.AddInParameter(command, "TEST_CODE", DbType.String, testCode);
                        this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
                    }));
            
        }        
        
        /// <summary>
        /// Overload without TESTING that counts the test code across all testings, for example 3
        /// when it appears once in each of three testings.
        /// </summary>
        public int LoadCandidateCountByTestCode(string testCode)
        {
            string strCmdText = "select count(*) from CBT_TR_CANDS where TEST_CODE=@TEST_CODE";

            return Convert.ToInt32(this.ExecuteScalarBySql(strCmdText,
                command =>
                {
                    this.Database.AddInParameter(command, "TEST_CODE", DbType.String, testCode);                 
                }));

        }

        /// <summary>
        /// The select list comes from the photo-free field list, so the blob is never read off disk
        /// for this lookup.
        /// </summary>
        public CBT_TR_CANDIDATE LoadCandidateWithoutPhotoDataContentBySID(string candidateSID, string testing)
        {
            string strCmdText = "select "
                + TABLE_CBT_TR_CANDIDATES.GetFieldsWithoutPhotoDataContent().FormatDataFiledsNameWithSplitCOA()
                + " from CBT_TR_CANDS where CANDIDATE_SID=@CANDIDATE_SID and TESTING=@TESTING";
            using (IDataReader reader = this.ExecuteReaderBySql(strCmdText, command =>
                {
                    this.Database.AddInParameter(command, "CANDIDATE_SID", DbType.String, candidateSID);                     
                    this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
                }
                ))
            {
                return CBT_TR_CANDIDATE.MakeFromDataReaderWithoutPhotoDataContent(reader);
            }
        }

        public CBT_TR_CANDIDATE LoadCandidateWithoutPhotoDataContentByTestCode(string testCode, string testing)
        {
            string strCmdText = "select "
                   + TABLE_CBT_TR_CANDIDATES.GetFieldsWithoutPhotoDataContent().FormatDataFiledsNameWithSplitCOA()
                + " from CBT_TR_CANDS where TEST_CODE=@TEST_CODE and TESTING=@TESTING";
            using (IDataReader reader = this.ExecuteReaderBySql(strCmdText, command =>
            {
                this.Database.AddInParameter(command, "TEST_CODE", DbType.String, testCode);
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            }
                ))
            {
                return CBT_TR_CANDIDATE.MakeFromDataReaderWithoutPhotoDataContent(reader);
            }
        }

        /// <summary>
        /// Fetches only the photo column for one candidate, letting callers load the blob lazily
        /// after a photo-free lookup.
        /// </summary>
        public byte[] LoadCandidatePhotoDataContentBySID(string candidateSID, string testing)
        {
            string strCmdText = "select PHOTO_DATA_CONTENT from CBT_TR_CANDS where CANDIDATE_SID=@CANDIDATE_SID and TESTING=@TESTING";
            using (IDataReader reader = this.ExecuteReaderBySql(strCmdText, command =>
            {
                this.Database.AddInParameter(command, "CANDIDATE_SID", DbType.String, candidateSID);
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            }
                ))
            {
                return SQLValue.MakeFieldFromDataReader<byte[]>(reader, "PHOTO_DATA_CONTENT");
            }
            
        }

        /// <summary>
        /// Filters candidates through CBT_TR_CAND_ASSES with a subquery on ASSESSMENT, then wraps
        /// the open reader in an entity reader that the caller must dispose.
        /// </summary>
        public CBTTestingRunCandidateEntityDataReaderBase LoadCandidatesByAssessmentSID(string testing, string assessment)
        {
            string strCmdText = "select * from CBT_TR_CANDS where TESTING=@TESTING and CANDIDATE_SID in "
             + "(select CANDIDATE from CBT_TR_CAND_ASSES where ASSESSMENT=@ASSESSMENT)";
            return new EntLibCBTTestingRunCandidateEntityDataReader(this.ExecuteReaderBySql(strCmdText, command =>
                {
                    this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
                    this.Database.AddInParameter(command, "ASSESSMENT", DbType.String, assessment);
                }));
        }

        /// <summary>
        /// filterText is appended after "and" with nothing added, so it must be a complete SQL
        /// condition over CBT_TR_CANDS columns, such as "XM like 'A%'".
        /// </summary>
        public CBTTestingRunCandidateEntityDataReaderBase LoadCandidatesByAssessmentSIDWithFilterText(string testing, string assessment,
            string filterText)
        {
            string strCmdText = "select * from CBT_TR_CANDS where TESTING=@TESTING and CANDIDATE_SID in "
            + "(select CANDIDATE from CBT_TR_CAND_ASSES where ASSESSMENT=@ASSESSMENT) and " + filterText;
            return new EntLibCBTTestingRunCandidateEntityDataReader(this.ExecuteReaderBySql(strCmdText, command =>
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
                this.Database.AddInParameter(command, "ASSESSMENT", DbType.String, assessment);
            }));
        }

        /// <summary>
        /// Same wrapping as the assessment variants, with the caller's condition as the only filter
        /// besides TESTING.
        /// </summary>
        public CBTTestingRunCandidateEntityDataReaderBase LoadCandidatesByFilterText(string testing, string filterText)
        {
            string strCmdText = "select * from CBT_TR_CANDS where TESTING=@TESTING and " + filterText;
            return new EntLibCBTTestingRunCandidateEntityDataReader(this.ExecuteReaderBySql(strCmdText, command =>
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            }));
        }

        /// <summary>
        /// The argument goes straight into the in (...) list with no parameters and no TESTING
        /// filter, so it must be a comma-separated literal list or a subquery returning SIDs.
        /// </summary>
        public CBTTestingRunCandidateEntityDataReaderBase LoadCandidatesByCandidateSIDFilterText(string candidateSIDFilterText)
        {
            string strCmdText = "select * from CBT_TR_CANDS where CANDIDATE_SID in (" + candidateSIDFilterText + ")";
            return new EntLibCBTTestingRunCandidateEntityDataReader(this.ExecuteReaderBySql(strCmdText, null));
        }

        /// <summary>
        /// Returns SQL text rather than running it, for use as the subquery in
        /// DeleteCandidatesByCandidateQuery and similar calls. Values are inlined as quoted
        /// literals, so each is escaped first.
        /// </summary>
        public string BuildCandidateQueryByRegionProvince(string testing, string regionProvince)
        {
            return "select CANDIDATE_SID from CBT_TR_CANDS where TESTING='" + EscapeSqlLiteral(testing) + "'"
                + " and ATTR_VALS_REGION='" + EscapeSqlLiteral(regionProvince) + "'";
        }       

        /// <summary>
        /// substr in SQLite is 1-based, so this compares the first two characters of TEST_CODE:
        /// "0312345" yields "03". assessmentFormatStr must carry its own parentheses, such as
        /// "('03','05')", because only "in " is written before it.
        /// </summary>
        public string BuildCandidateQueryByRegionProvinceAndAssessments(string testing, string regionProvince, string assessmentFormatStr)
        {
            return BuildCandidateQueryByRegionProvince(testing, regionProvince)
                + " and substr(TEST_CODE,1,2) in " + assessmentFormatStr;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its literal: O'Neil becomes O''Neil.
        /// A null returns null, and C# concatenation treats null as an empty string, so the literal
        /// becomes ''.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Maps a set of test codes to the SIDs of their candidates within one TESTING; an empty
        /// input returns an empty list without querying. Codes with no match add nothing, so the
        /// result can be shorter than the input.
        /// </summary>
        public List<string> LoadCandidateSIDsByTestCodes(IEnumerable<string> testCodes, string testing)
        {
            List<string> candidateSIDs = new List<string>();
            if (testCodes.Count() == 0) return candidateSIDs;
            string strCmdText = "select CANDIDATE_SID from CBT_TR_CANDS where TESTING=@TESTING and TEST_CODE in ("
                + SQLHelper.FormatParamsToString(testCodes) + ")";
            using (IDataReader reader = this.ExecuteReaderBySql(strCmdText, command =>
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            }
                ))
            {
                while (reader.Read())
                {
                    candidateSIDs.Add(SQLValue.GetString(reader["CANDIDATE_SID"]));
                }
                return candidateSIDs;
            }
 
        }

        /// <summary>
        /// Loads every candidate in the table, across all testings, without photo content and
        /// ordered by TEST_CODE; the entities are built by
        /// MakeAllFromDataReaderWithoutPhotoDataContent before the using block disposes the reader.
        /// </summary>
        public IEnumerable<CBT_TR_CANDIDATE> LoadCandidatesWithoutPhotoDataContentByAll()
        {
            string strCmdText = "select "
                + TABLE_CBT_TR_CANDIDATES.GetFieldsWithoutPhotoDataContent().FormatDataFiledsNameWithSplitCOA()
                + " from CBT_TR_CANDS order by TEST_CODE";
            using (IDataReader reader = this.ExecuteReaderBySql(strCmdText, null))
            {
                return CBT_TR_CANDIDATE.MakeAllFromDataReaderWithoutPhotoDataContent(reader);
            }
        }

        #endregion
    }
}
