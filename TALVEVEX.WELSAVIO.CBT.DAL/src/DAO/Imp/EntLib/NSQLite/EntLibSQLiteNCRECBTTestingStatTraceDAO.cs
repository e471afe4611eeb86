/*
 * Stores and retrieves status-trace rows in a SQLite table through the inherited
 * ExecuteReaderBySql, ExecuteNonQueryBySql and import helpers. Each query method passes constant
 * SQL and a lambda that adds named parameters to the command the helper hands it. Rows are
 * filtered by TESTING, optionally narrowed by CREATOR, ORG_CODE or CREATE_FLAG. Readers are either
 * turned into entities and disposed here or, for the export method, returned open to the caller;
 * the import methods go the other way, copying rows from a caller's reader using the column list
 * from TABLE_WELSAVIO_CBT_TESTING_STAT_TRACES.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;

using TelleRio.Biz.DataField;
using TelleRio.Biz.Model;

using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.DAO.Exceptions;
using TelleRio.SubSystem.CBT.DAL.Util;

using TelleRio.SubSystem.CBT.TestingRun.Common.States;
using TelleRio.Infrastructure.DataType.Implements;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Model.Common;
using TelleRio.SubSystem.CBT.Model.Common;

using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBT.DAL.Struct;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// Keeps the status trace of each sitting in the local SQLite store, table
    /// WELSAVIO_CBT_TT_STAT_TRACS, keyed for lookup by the TESTING value.
    /// </summary>
    public class EntLibSQLiteNCRECBTTestingStatTraceDAO : EntLibSQLiteDAO, INCRECBTTestingStatTraceDAO
    {
        /// <summary>
        /// The connection string is passed unchanged to the base constructor.
        /// </summary>
        public EntLibSQLiteNCRECBTTestingStatTraceDAO(string connectionString)
            : base(connectionString)
        {

        }

        /// <summary>
        /// Returns the count that ImportRecordsForEach reports; the source reader is not disposed
        /// here, so the caller keeps ownership of it.
        /// </summary>
        public int ImportTestingStateTraceRecords(IDataReader dataReader)
        {
            // The table name here and the field list from TABLE_WELSAVIO_CBT_TESTING_STAT_TRACES must
            // match the SQL used in this class, or imported columns will not line up.
            return this.ImportRecordsForEach(dataReader, "WELSAVIO_CBT_TT_STAT_TRACS", TABLE_WELSAVIO_CBT_TESTING_STAT_TRACES.GetFields());
        }
        /// <summary>
        /// Takes the same table name and field list as ImportTestingStateTraceRecords but hands
        /// them to ImportRecordsForBatch; any change to one call's arguments belongs in the other
        /// too.
        /// </summary>
        public int ImportTestingStateTraceRecordsForBatch(IDataReader dataReader)
        {
            return this.ImportRecordsForBatch(dataReader, "WELSAVIO_CBT_TT_STAT_TRACS", TABLE_WELSAVIO_CBT_TESTING_STAT_TRACES.GetFields());
        }
        /// <summary>
        /// Runs the same query as LoadTestingStateTracesByTesting but returns the reader open
        /// instead of building entities, so the caller must read it and dispose it.
        /// </summary>
        public IDataReader ExportTestingStateTraceRecordsByTesting(string testing)
        {
            const string sql = "select * from WELSAVIO_CBT_TT_STAT_TRACS where TESTING=@TESTING";

                // No using block here, since disposing the reader before returning would leave the
                // caller nothing to read.
                return this.ExecuteReaderBySql(sql,
                    (command) =>
                    {
                        this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
                    }
                );
        }

        /// <summary>
        /// Removes every trace row for the testing value, whatever its creator or organization.
        /// </summary>
        public int DeleteTestingStateTraceRecordsByTesting(string testing)
        {
            const string sql = "delete from WELSAVIO_CBT_TT_STAT_TRACS where TESTING=@TESTING";

            return this.ExecuteNonQueryBySql(sql,
                (command) =>
                {
                    this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
                }
            );
        }

        /// <summary>
        /// Column list and parameter list must stay in the same eight-name set; the order matches
        /// TABLE_WELSAVIO_CBT_TESTING_STAT_TRACES.GetFields.
        /// </summary>
        public int InsertTestingStateTrace(WELSAVIO_CBT_TESTING_STAT_TRACE entity)
        {
            const string sql = "insert into WELSAVIO_CBT_TT_STAT_TRACS(" +
                                                            "SID,TESTING,CREATOR,CREATE_TIME,CREATE_FLAG,ORG_CODE,ORG_ROLE,REPORT" +
                                                            ") " +
                                                            "values(" +
                                                            "@SID,@TESTING,@CREATOR,@CREATE_TIME,@CREATE_FLAG,@ORG_CODE,@ORG_ROLE,@REPORT" +
                                                            ")";

            return this.ExecuteNonQueryBySql(sql,
                (command) =>
                {
                    this.Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                    this.Database.AddInParameter(command, "TESTING", DbType.String, entity.TESTING);
                    this.Database.AddInParameter(command, "CREATOR", DbType.String, entity.CREATOR);
                    // CREATE_TIME is bound from the entity here, unlike the exam insert, which
                    // lets the server stamp it; the DateTime and int values go through SQLValue
                    // converters before binding.
                    this.Database.AddInParameter(command, "CREATE_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.CREATE_TIME));
                    this.Database.AddInParameter(command, "CREATE_FLAG", DbType.Int32, SQLValue.FromInt(entity.CREATE_FLAG));
                    this.Database.AddInParameter(command, "ORG_CODE", DbType.String, entity.ORG_CODE);
                    this.Database.AddInParameter(command, "ORG_ROLE", DbType.Int32, SQLValue.FromInt(entity.ORG_ROLE));

                    this.Database.AddInParameter(command, "REPORT", DbType.String, entity.REPORT);
                }
            );
        }
        /// <summary>
        /// Narrower than DeleteTestingStateTraceRecordsByTesting: rows from other creators in the
        /// same testing stay in place.
        /// </summary>
        public int DeleteTestingStateTraceByTestingAndCreator(string testing,string creator)
        {
            const string sql = "delete from WELSAVIO_CBT_TT_STAT_TRACS where TESTING=@TESTING and CREATOR=@CREATOR";

            return this.ExecuteNonQueryBySql(sql,
                (command) =>
                {
                    this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
                    this.Database.AddInParameter(command, "CREATOR", DbType.String, creator);
                }
            );
        }

        /// <summary>
        /// Same SQL as ExportTestingStateTraceRecordsByTesting, but the rows are built into a list
        /// and the reader is disposed here.
        /// </summary>
        public List<WELSAVIO_CBT_TESTING_STAT_TRACE> LoadTestingStateTracesByTesting(string testing)
        {
            const string sql = "select * from WELSAVIO_CBT_TT_STAT_TRACS where TESTING=@TESTING";

            
                using (IDataReader reader = this.ExecuteReaderBySql(sql,
                       (command) =>
                       {
                           this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
                       }
                   ))
                {
                    return WELSAVIO_CBT_TESTING_STAT_TRACE.MakeAllFromDataReader(reader);
                }
        }

        /// <summary>
        /// Both conditions must hold, so a creator's rows from another testing are not returned.
        /// </summary>
        public List<WELSAVIO_CBT_TESTING_STAT_TRACE> LoadTestingStateTracesByTestingAndCreator(string testing, string creator)
        {
            const string sql = "select * from WELSAVIO_CBT_TT_STAT_TRACS where TESTING=@TESTING and CREATOR=@CREATOR";

            using (IDataReader reader = this.ExecuteReaderBySql(sql,
                   (command) =>
                   {
                       this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
                       this.Database.AddInParameter(command, "CREATOR", DbType.String, creator);
                   }
               ))
            {
                return WELSAVIO_CBT_TESTING_STAT_TRACE.MakeAllFromDataReader(reader);
            }
        }

        /// <summary>
        /// Matches on ORG_CODE only; ORG_ROLE plays no part in the filter.
        /// </summary>
        public List<WELSAVIO_CBT_TESTING_STAT_TRACE> LoadTestingStateTracesByTestingAndOrg(string testing, string orgCode)
        {
            const string sql = "select * from WELSAVIO_CBT_TT_STAT_TRACS where TESTING=@TESTING and ORG_CODE=@ORG_CODE";

            using (IDataReader reader = this.ExecuteReaderBySql(sql,
                   (command) =>
                   {
                       this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
                       this.Database.AddInParameter(command, "ORG_CODE", DbType.String, orgCode);
                   }
               ))
            {
                return WELSAVIO_CBT_TESTING_STAT_TRACE.MakeAllFromDataReader(reader);
            }
        }

        /// <summary>
        /// The query has no order by, so when several rows match, which one MakeFromDataReader
        /// returns depends on the order SQLite scans them.
        /// </summary>
        public WELSAVIO_CBT_TESTING_STAT_TRACE LoadFirstTestingStateTraceByTestingAndOrgAndCreateFlag(string testing, string orgCode, int createFlag)
        {
            const string sql = "select * from WELSAVIO_CBT_TT_STAT_TRACS where TESTING=@TESTING and ORG_CODE=@ORG_CODE and CREATE_FLAG=@CREATE_FLAG";

            using (IDataReader reader = this.ExecuteReaderBySql(sql,
                   (command) =>
                   {
                       this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
                       this.Database.AddInParameter(command, "ORG_CODE", DbType.String, orgCode);
                       // createFlag is a plain int, so it is bound directly, without the SQLValue
                       // conversion the insert uses.
                       this.Database.AddInParameter(command, "CREATE_FLAG", DbType.Int32, createFlag);
                   }
               ))
            {
                return WELSAVIO_CBT_TESTING_STAT_TRACE.MakeFromDataReader(reader);
            }
        }
    }
}
