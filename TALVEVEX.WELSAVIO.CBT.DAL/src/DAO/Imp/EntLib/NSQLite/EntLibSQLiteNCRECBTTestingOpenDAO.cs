/*
 * Each method builds an SQL string and hands it to one of the base class helpers
 * ExecuteNonQueryBySql, ExecuteReaderBySql or ExecuteScalarBySql, together with a lambda that
 * binds the named parameters to the command. Write methods return the helper's int result
 * unchanged. Read methods wrap the reader in a using block, so it is disposed once the rows are
 * mapped, either by WELSAVIO_CBT_TESTING_OPEN.MakeAllFromDataReader or by SQLValue. Apart from the
 * session columns, rows carry USING_STATE and a USING_STATE_ENABLED_COUNT counter, and these are
 * only written by their own update methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.Interface;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// SQLite access to WELSAVIO_CBT_TT_OPENS, the scheduled sessions of each test room. Every
    /// statement filters on both SID and TESTING, so a SID is only addressed within its testing.
    /// </summary>
    public class EntLibSQLiteNCRECBTTestingOpenDAO : EntLibSQLiteDAO, INCRECBTTestingOpenDAO
    {
        #region constructor methods

        /// <summary>
        /// The connection string goes straight to EntLibSQLiteDAO, which supplies Database and the
        /// Execute helpers used below.
        /// </summary>
        public EntLibSQLiteNCRECBTTestingOpenDAO(string connectionString)
            : base(connectionString)
        {
        }

        #endregion

        #region insert methods

        /// <summary>
        /// Only the seven session columns are written, so USING_STATE and USING_STATE_ENABLED_COUNT
        /// start with whatever the table gives unlisted columns.
        /// </summary>
        public int InsertTestingOpen(WELSAVIO_CBT_TESTING_OPEN entity)
        {
            string sql = @"insert into WELSAVIO_CBT_TT_OPENS(SID,NAME,BATCH,BEGIN_TIME,END_TIME,TEST_ROOM,TESTING) 
                                                    values(@SID,@NAME,@BATCH,@BEGIN_TIME,@END_TIME,@TEST_ROOM,@TESTING)";

            return this.ExecuteNonQueryBySql(sql,
                command =>
                {
                    this.Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                    this.Database.AddInParameter(command, "NAME", DbType.String, entity.NAME);
                    this.Database.AddInParameter(command, "BATCH", DbType.Int32, entity.BATCH);
                    this.Database.AddInParameter(command, "BEGIN_TIME", DbType.DateTime, entity.BEGIN_TIME);
                    this.Database.AddInParameter(command, "END_TIME", DbType.DateTime, entity.END_TIME);
                    this.Database.AddInParameter(command, "TEST_ROOM", DbType.String, entity.TEST_ROOM);
                    this.Database.AddInParameter(command, "TESTING", DbType.String, entity.TESTING);
                });
        }

        #endregion

        #region update methods

        /// <summary>
        /// SID and TESTING appear only in the where clause, so this method can't move a session to
        /// another testing or change its SID. It also leaves USING_STATE and the enabled count
        /// untouched.
        /// </summary>
        public int UpdateTestingOpenBySID(WELSAVIO_CBT_TESTING_OPEN entity)
        {
            string sql = @"update WELSAVIO_CBT_TT_OPENS set NAME=@NAME,BATCH=@BATCH,BEGIN_TIME=@BEGIN_TIME,END_TIME=@END_TIME,TEST_ROOM=@TEST_ROOM where SID=@SID and TESTING=@TESTING";

            return this.ExecuteNonQueryBySql(sql,
                    command =>
                    {
                        this.Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                        this.Database.AddInParameter(command, "NAME", DbType.String, entity.NAME);
                        this.Database.AddInParameter(command, "BATCH", DbType.Int32, entity.BATCH);
                        this.Database.AddInParameter(command, "BEGIN_TIME", DbType.DateTime, entity.BEGIN_TIME);
                        this.Database.AddInParameter(command, "END_TIME", DbType.DateTime, entity.END_TIME);
                        this.Database.AddInParameter(command, "TEST_ROOM", DbType.String, entity.TEST_ROOM);
                        this.Database.AddInParameter(command, "TESTING", DbType.String, entity.TESTING);
                    }
                );

        }

        #endregion

        #region delete methods

        public int DeleteTestingOpenBySID(string testing, string testingOpenSID)
        {
            string sql = @"delete from WELSAVIO_CBT_TT_OPENS where SID=@SID and TESTING=@TESTING";

            return this.ExecuteNonQueryBySql(sql,
                    command =>
                    {
                        this.Database.AddInParameter(command, "SID", DbType.String, testingOpenSID);
                        this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
                    });
        }

        #endregion

        #region load methods

        public List<WELSAVIO_CBT_TESTING_OPEN> LoadTestingOpensByTesting(string testing)
        {
            // Sessions come back in ascending BATCH order; rows with the same batch have no
            // defined order among themselves.
            string sql = @"select * from WELSAVIO_CBT_TT_OPENS where TESTING=@TESTING order by batch";
            using (IDataReader reader = this.ExecuteReaderBySql(sql,
                    command =>
                    {
                        this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
                    }))
            {
                return WELSAVIO_CBT_TESTING_OPEN.MakeAllFromDataReader(reader);
            }
        }

        public List<WELSAVIO_CBT_TESTING_OPEN> LoadTestingOpensByTestRoom(string testing, string testRoom)
        {
            string sql = @"select * from WELSAVIO_CBT_TT_OPENS where TESTING=@TESTING and TEST_ROOM=@TEST_ROOM order by batch";
            using (IDataReader reader = this.ExecuteReaderBySql(sql,
                    command =>
                    {
                        this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
                        this.Database.AddInParameter(command, "TEST_ROOM", DbType.String, testRoom);
                    }))
            {
                return WELSAVIO_CBT_TESTING_OPEN.MakeAllFromDataReader(reader);
            }
        }

        public int UpdateTestingOpenUsingStateBySID(string testing, string testingOpenSID, int usingState)
        {
            string sql = @"update WELSAVIO_CBT_TT_OPENS set USING_STATE=@USING_STATE where SID=@SID and TESTING=@TESTING";
            return this.ExecuteNonQueryBySql(sql,
                    command =>
                    {
                        this.Database.AddInParameter(command, "USING_STATE", DbType.Int32, SQLValue.GetInt(usingState));
                        this.Database.AddInParameter(command, "SID", DbType.String, testingOpenSID);
                        this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
                    });
        }

        /// <summary>
        /// Only the USING_STATE column is selected, and SQLValue.MakeFieldFromDataReader reads it
        /// from the result of the TESTING and SID match.
        /// </summary>
        public int LoadTestingOpenUsingStateBySID(string testing, string testingOpenSID)
        {
            string sql = @"select USING_STATE from WELSAVIO_CBT_TT_OPENS where TESTING=@TESTING and SID=@SID";

            using (IDataReader reader = this.ExecuteReaderBySql(sql,
                    command =>
                    {
                        this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
                        this.Database.AddInParameter(command, "SID", DbType.String, testingOpenSID);
                    }))
            {
                return SQLValue.MakeFieldFromDataReader<int>(reader, "USING_STATE");
            }
        }

        /// <summary>
        /// Maps each session SID in the room to its using state. Dictionary.Add throws if the same
        /// SID comes back twice in the result.
        /// </summary>
        public Dictionary<string, int> LoadTestingOpenUsingStatesByTestRoom(string testing, string testRoom)
        {
            Dictionary<string, int> usingStateDictionary = new Dictionary<string, int>();

            string sql = @"select SID,USING_STATE from WELSAVIO_CBT_TT_OPENS where TESTING=@TESTING and TEST_ROOM=@TEST_ROOM";
            using (IDataReader reader = this.ExecuteReaderBySql(sql,
                    command =>
                    {
                        this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
                        this.Database.AddInParameter(command, "TEST_ROOM", DbType.String, testRoom);
                    }))
            {
                while (reader.Read())
                {
                    usingStateDictionary.Add(
                        SQLValue.GetString(reader["SID"]),
                        SQLValue.GetInt(reader["USING_STATE"]));
                }

                return usingStateDictionary;
            }
        }

        /// <summary>
        /// Reads the using states of several sessions in one query. SIDs with no matching row are
        /// simply absent from the result. A repeated input SID still matches its row only once, so
        /// it does not cause a duplicate key.
        /// </summary>
        public Dictionary<string, int> LoadTestingOpenUsingStatesBySIDs(string testing, IEnumerable<string> testingOpenSIDs)
        {
            Dictionary<string, int> usingStateDictionary = new Dictionary<string, int>();

            // An empty input returns at once, so no query is built with an empty IN list. Count()
            // enumerates the sequence here, and ToList enumerates it again.
            if (testingOpenSIDs.Count() == 0) return usingStateDictionary;

            // Materialising the list fixes one order, which the placeholder names and the bound
            // values both follow. For example, SIDs a, b, c give "@SID0,@SID1,@SID2", and SID0=a,
            // SID1=b, SID2=c are then bound.
            List<string> sidList = testingOpenSIDs.ToList();
            string[] sidParamNames = sidList.Select((sid, index) => "@SID" + index).ToArray();

            string sql = @"select SID,USING_STATE from WELSAVIO_CBT_TT_OPENS 
                           where TESTING=@TESTING and SID in (" + string.Join(",", sidParamNames) + ")";
            using (IDataReader reader = this.ExecuteReaderBySql(sql,
                    command =>
                    {
                        this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
                        for (int index = 0; index < sidList.Count; index++)
                            this.Database.AddInParameter(command, "SID" + index, DbType.String, sidList[index]);
                    }))
            {
                while (reader.Read())
                {
                    usingStateDictionary.Add(
                        SQLValue.GetString(reader["SID"]),
                        SQLValue.GetInt(reader["USING_STATE"]));
                }

                return usingStateDictionary;
            }
        }


        #endregion

        #region statistics methods

        /// <summary>
        /// The increment happens inside a single UPDATE, so the database does the read and the
        /// write in one statement. If the column holds NULL, NULL+1 stays NULL.
        /// </summary>
        public int UpdateIncreaseUsingStateEnabledCountBySID(string testing, string testingOpenSID)
        {
            string sql = @"update WELSAVIO_CBT_TT_OPENS set USING_STATE_ENABLED_COUNT=USING_STATE_ENABLED_COUNT+1 where SID=@SID and TESTING=@TESTING";
            return this.ExecuteNonQueryBySql(sql,
                    command =>
                    {
                        this.Database.AddInParameter(command, "SID", DbType.String, testingOpenSID);
                        this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
                    });
        }

        public int LoadUsingStateEnabledCountBySID(string testing, string testingOpenSID)
        {
            string sql = @"select USING_STATE_ENABLED_COUNT from WELSAVIO_CBT_TT_OPENS where TESTING=@TESTING and SID=@SID";

            object scalar = this.ExecuteScalarBySql(sql,
                command =>
                {
                    this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
                    this.Database.AddInParameter(command, "SID", DbType.String, testingOpenSID);
                });

            // If the helper returns null, Convert.ToInt32 gives 0, so a missing row reads as a
            // count of 0. A DBNull value would throw InvalidCastException instead.
            return Convert.ToInt32(scalar);
        }


        #endregion
    }
}
