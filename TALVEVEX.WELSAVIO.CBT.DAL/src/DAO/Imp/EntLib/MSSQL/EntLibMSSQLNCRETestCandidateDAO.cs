/*
 * Reads, inserts and deletes candidate rows, and imports an uploaded candidate DataTable.
 * ImportEMCandidates works inside one base transaction: it clears everything tied to a testing,
 * fills in generated SIDs on each row, groups rows into center, room and batch keyed by a ZKZH
 * slice, Kch and Pch, then bulk-copies seven tables. ImportEMCombinCandidates writes the same row
 * shape into WELSAVIO_BMK_CHECK. Before that it either clears the whole testing or deletes only
 * the ZKZH values being re-imported. Both methods depend on the base Begin, Trans, Connection,
 * Commit and Rollback, so every delete and SqlBulkCopy shares one connection and transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.TestingRun.Constant;
using TelleRio.SubSystem.CBT.DAL.Util;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Model.Exam.TestingRun;
using TelleRio.Biz.DataField;
using TALVEVEX.WELSAVIO.CBT.Model.Candidate;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    public class EntLibMSSQLNCRETestCandidateDAO : EntLibMSSQLDAO, INCRETestCandidateDAO
    {
        public EntLibMSSQLNCRETestCandidateDAO(string connectionString)
            : base(connectionString)
        {
        }

        /// <summary>
        /// Binds all six columns as string parameters from the entity and returns the affected-row
        /// count.
        /// </summary>
        public int InsertCandidate(WELSAVIO_TEST_CANDIDATE entity)
        {
            string sql = @"insert into WELSAVIO_TEST_CANDIDATES(SID,ZKZH,BMH,XM,SFZH,PHOTO_DATA_NAME) values(@SID,@ZKZH,@BMH,@XM,@SFZH,@PHOTO_DATA_NAME)";
            DbCommand cmd = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(cmd, "SID", DbType.String, entity.SID);
            Database.AddInParameter(cmd, "ZKZH", DbType.String, entity.ZKZH);
            Database.AddInParameter(cmd, "BMH", DbType.String, entity.BMH);
            Database.AddInParameter(cmd, "XM", DbType.String, entity.XM);
            Database.AddInParameter(cmd, "SFZH", DbType.String, entity.SFZH);
            Database.AddInParameter(cmd, "PHOTO_DATA_NAME", DbType.String, entity.PHOTO_DATA_NAME);

            return Database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Returns the affected-row count, which is 0 when no candidate has that SID.
        /// </summary>
        public int DeleteCandidateBySID(string candidateSID)
        {
            string sql = @"delete from WELSAVIO_TEST_CANDIDATES where SID=@SID";
            DbCommand cmd = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(cmd, "SID", DbType.String, candidateSID);

            return Database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// The reader is disposed by the using block as soon as MakeFromDataReader returns, so the
        /// entity must be fully built from the reader inside that call.
        /// </summary>
        public WELSAVIO_TEST_CANDIDATE LoadCandidateBySID(string candidateSID)
        {
            string sql = @"select * from WELSAVIO_TEST_CANDIDATES where SID=@SID";
            DbCommand cmd = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(cmd, "SID", DbType.String, candidateSID);

            using (IDataReader dr = Database.ExecuteReader(cmd))
            {
                return WELSAVIO_TEST_CANDIDATE.MakeFromDataReader(dr);
            }
        }

        /// <summary>
        /// Same as LoadCandidateBySID but filtered on ZKZH instead of SID.
        /// </summary>
        public WELSAVIO_TEST_CANDIDATE LoadCandidateByZkzh(string candidateZkzh)
        {
            string sql = @"select * from WELSAVIO_TEST_CANDIDATES where ZKZH=@ZKZH";
            DbCommand cmd = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(cmd, "ZKZH", DbType.String, candidateZkzh);

            using (IDataReader dr = Database.ExecuteReader(cmd))
            {
                return WELSAVIO_TEST_CANDIDATE.MakeFromDataReader(dr);
            }
        }

        /// <summary>
        /// Counts the WELSAVIO_BMK rows of a testing, which is the table ImportEMCandidates fills.
        /// SQLValue.GetInt turns the scalar into an int.
        /// </summary>
        public int LoadCandidateCountByTestingSID(string testingSID)
        {
            string sql = @"select count(*) from WELSAVIO_BMK where TESTING=@TESTING";
            DbCommand cmd = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(cmd, "TESTING", DbType.String, testingSID);

            return SQLValue.GetInt(Database.ExecuteScalar(cmd));
        }

        /// <summary>
        /// Counterpart for WELSAVIO_BMK_CHECK, the table ImportEMCombinCandidates fills.
        /// </summary>
        public int LoadCombinCandidateCountByTestingSID(string testingSID)
        {
            string sql = @"select count(*) from WELSAVIO_BMK_CHECK where TESTING=@TESTING";
            DbCommand cmd = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(cmd, "TESTING", DbType.String, testingSID);

            return SQLValue.GetInt(Database.ExecuteScalar(cmd));
        }

        /// <summary>
        /// The table name is concatenated into the statement, and every caller in this class passes
        /// a literal name. The delete runs on the supplied transaction, so a later Rollback
        /// restores the rows.
        /// </summary>
        private void DeleteDataByTestingSid(string tableName, string testingSid,DbTransaction trans)
        {
            string sql = @"delete from " + tableName + " where TESTING=@TESTING";
            DbCommand cmd = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(cmd, "TESTING", DbType.String, testingSid);
            Database.ExecuteNonQuery(cmd, trans);
        }
        /// <summary>
        /// Adds the column only when it is absent, so values already uploaded in that column are
        /// kept. It also ensures every source column named in the bulk-copy mappings exists,
        /// leaving missing ones as empty DBNull columns.
        /// </summary>
        private void AddColumn(System.Data.DataTable dt, string columnName)
        {
            bool contain = dt.Columns.Contains(columnName);
            if (!contain)
            {
                dt.Columns.Add(columnName);
            }
        }
        private void DeleteDataBySql(string commandText, string testingSid, System.Data.Common.DbTransaction trans)
        {
            System.Data.Common.DbCommand cmd = base.GetSqlStringCommand(base.Database, commandText);
            base.Database.AddInParameter(cmd, "TESTING", DbType.String, testingSid);
            base.Database.ExecuteNonQuery(cmd,trans);
        }
        /// <summary>
        /// Replaces all candidate, arrange and exam-site data of a testing with the rows of dt, and
        /// adds columns to dt in place. If any step throws, including the Pch check or a ZKZH
        /// shorter than ten characters, the whole transaction is rolled back, so earlier deletions
        /// are undone as well.
        /// </summary>
        public void ImportEMCandidates(System.Data.DataTable dt, string testingSID, List<WELSAVIO_CBT_TESTING_ASSESSMENT> listAssessment)
        {
            base.Begin();
            try
            {
                // Marking results are deleted from the deepest level upward: entries, then unit
                // results, then paper results. Each inner select reads the table that is deleted
                // next, so reversing the order would leave the deeper rows unreachable and in
                // place.
                string sql = "delete FROM [WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRIES] where [CANDIDATE_UNIT_RESULT] in (select sid FROM [WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULTS] where [CANDIDATE_PAPER_RESULT] in(select sid from [WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS] where candidate in(select candidate_sid from CBT_TR_CANDIDATES where TESTING=@TESTING)))";
                
                DeleteDataBySql(sql, testingSID, base.Trans);
                sql = "delete FROM [WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULTS] where [CANDIDATE_PAPER_RESULT] in(select sid from [WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS] where candidate in(select candidate_sid from CBT_TR_CANDIDATES where TESTING=@TESTING))";
                DeleteDataBySql(sql, testingSID, base.Trans);
                sql = "delete [WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS] where candidate in(select candidate_sid from CBT_TR_CANDIDATES where TESTING=@TESTING)";
                DeleteDataBySql(sql, testingSID, base.Trans);
                // Clears arranges, opens, rooms, centers and BMK rows directly by their TESTING
                // column.
                this.DeleteDataByTestingSid("WELSAVIO_CBT_TESTING_ARRANGES", testingSID, base.Trans);
                this.DeleteDataByTestingSid("WELSAVIO_CBT_TESTING_OPENS", testingSID, base.Trans);
                this.DeleteDataByTestingSid("WELSAVIO_CBT_TESTING_ROOMS", testingSID, base.Trans);
                this.DeleteDataByTestingSid("WELSAVIO_CBT_TESTING_CENTERS", testingSID, base.Trans);
                this.DeleteDataByTestingSid("WELSAVIO_BMK", testingSID, base.Trans);
                // This must run before WELSAVIO_CBT_TESTING_CANDIDATES is cleared on the next
                // step, because its subquery finds candidate SIDs through that table.
                sql = @"delete from WELSAVIO_TEST_CANDIDATES where SID in(select CANDIDATE from WELSAVIO_CBT_TESTING_CANDIDATES where TESTING=@TESTING)";
                DbCommand cmd = GetSqlStringCommand(Database, sql);
                Database.AddInParameter(cmd, "TESTING", DbType.String, testingSID);
                this.Database.ExecuteNonQuery(cmd, base.Trans);
                this.DeleteDataByTestingSid("WELSAVIO_CBT_TESTING_CANDIDATES", testingSID, base.Trans);

                // Maps center code to room number to batch number to an open SID. Each distinct
                // triple gets one GUID, which is shared by every row in it and later becomes the
                // SID of that WELSAVIO_CBT_TESTING_OPENS row.
                Dictionary<string, Dictionary<string, Dictionary<int, string>>> dict = new Dictionary<string, Dictionary<string, Dictionary<int, string>>>();
                // These five columns are added with Columns.Add instead of AddColumn, so the input
                // table must not already contain them. They hold only generated values.
                dt.Columns.Add("CANDIDATESID");
                dt.Columns.Add("ARRANGESSID");
                dt.Columns.Add("ASSESSMENT");
                dt.Columns.Add("TESTING");
                dt.Columns.Add("SjpcSID");
                AddColumn(dt, "zwh");
                AddColumn(dt, "Xb");
                AddColumn(dt, "Csrq");
                AddColumn(dt, "Mz");
                AddColumn(dt, "Zy");
                AddColumn(dt, "Whcd");
                AddColumn(dt, "Yzkzh");
                AddColumn(dt, "Lxdz");
                AddColumn(dt, "Lxdh");
                AddColumn(dt, "Dgcl");
                AddColumn(dt, "Dgcp");
                AddColumn(dt, "Havexp");
                AddColumn(dt, "Zdyxx");
                AddColumn(dt, "Kspxzl");
                AddColumn(dt, "PhotoDataName");

                // Clone copies the schema but no rows, so dtAssess starts empty and gains one row
                // per matching assessment.
                System.Data.DataTable dtAssess = dt.Clone();
                foreach (DataRow dr in dt.Rows)
                {
                    string sidCictet = TelleRio.Infrastructure.DataType.Identifier.Format(Guid.NewGuid());
                    // Despite its name, sfzh holds the trimmed zkzh value. The center key and the
                    // assessment code are both cut from it.
                    string sfzh = dr["zkzh"].ToString().Trim();
                    dr["CANDIDATESID"] = sidCictet;
                    dr["TESTING"] = testingSID;

                    // An empty or DBNull Pch converts to "" and fails TryParse, so a single bad
                    // batch number aborts the entire import.
                    int pch = 0;
                    if (dr["Pch"] == null || !int.TryParse(dr["Pch"].ToString(), out pch))
                    {
                        throw new Exception("批次号不是正确的数字！");
                    }
                    // Substring(4,6) is 0-based, so it takes characters 5 to 10, the same slice as
                    // SUBSTRING(ZKZH,5,6). For example, "AB12CD34EF56" yields "CD34EF".
                    string rankCode = sfzh.Substring(4, 6);
                    string Kch = string.Empty;
                    // A numeric room is normalized through int, so "03" and "3" land in the same
                    // room. A non-numeric room stays as trimmed text. A DBNull room becomes the
                    // key "".
                    if (dr["Kch"] != null)
                    {
                        Kch = dr["Kch"].ToString().Trim();
                        int Kch_i = 0;
                        if (int.TryParse(Kch, out Kch_i))
                        {
                            Kch = Convert.ToString(Kch_i);
                        }
                    }
                    // Creates each level of the nested map on first sight, so later rows with the
                    // same center, room and batch reuse the existing open SID.
                    if (!dict.ContainsKey(rankCode))
                    {
                        dict.Add(rankCode, new Dictionary<string, Dictionary<int, string>>());
                    }
                    if (!dict[rankCode].ContainsKey(Kch))
                    {
                        dict[rankCode].Add(Kch, new Dictionary<int, string>());
                    }
                    if (!dict[rankCode][Kch].ContainsKey(pch))
                    {
                        dict[rankCode][Kch].Add(pch, Identifier.Format(Guid.NewGuid()));
                    }
                    string sjpcSID = dict[rankCode][Kch][pch];
                    dr["SjpcSID"] = sjpcSID;
                    // trimColumn only touches string values. zkzh, bmh, Xm, Zjh, Kch and Pch are
                    // never added by this method, so the input must already have them.
                    trimColumn(dr, "zwh");
                    trimColumn(dr, "zkzh");
                    trimColumn(dr, "bmh");
                    trimColumn(dr, "Xm");
                    trimColumn(dr, "Xb");
                    trimColumn(dr, "Csrq");
                    trimColumn(dr, "Zjh");
                    trimColumn(dr, "Mz");
                    trimColumn(dr, "Zy");
                    trimColumn(dr, "Whcd");
                    trimColumn(dr, "Yzkzh");
                    trimColumn(dr, "Kspxzl");
                    trimColumn(dr, "Lxdz");
                    trimColumn(dr, "Lxdh");
                    trimColumn(dr, "Dgcl");
                    trimColumn(dr, "Dgcp");
                    trimColumn(dr, "Havexp");
                    trimColumn(dr, "Kch");
                    trimColumn(dr, "Pch");
                    trimColumn(dr, "Zdyxx");


                    // A missing or empty seat number becomes 0, and that value is copied into each
                    // arrange row below.
                    if (dr["zwh"] == null || dr["zwh"] == DBNull.Value || "".Equals(dr["zwh"]))
                    {
                        dr["zwh"] = 0;
                    }

                    dr["PhotoDataName"] = TALVEVEX.WELSAVIO.CBT.Model.Candidate.WELSAVIOTestPhoto.FormatPhotoDataNameFromBMH(Convert.ToString(dr["bmh"]));

                    // The first two characters of ZKZH are matched against each assessment CODE. A
                    // ZKZH starting "AB", with two assessments whose CODE is "AB", yields two
                    // arrange rows that share CANDIDATESID and SjpcSID. A code with no match
                    // yields none.
                    string code = sfzh.Substring(0, 2);
                    foreach (var assess in listAssessment)
                    {
                        if (!code.Equals(assess.CODE))
                        {
                            continue;
                        }

                        DataRow drAssess = dtAssess.NewRow();
                        drAssess["ARRANGESSID"] = TelleRio.Infrastructure.DataType.Identifier.Format(Guid.NewGuid());
                        drAssess["CANDIDATESID"] = sidCictet;
                        drAssess["SjpcSID"] = sjpcSID;
                        drAssess["zwh"] = dr["zwh"];
                        drAssess["TESTING"] = dr["TESTING"];
                        drAssess["ASSESSMENT"] = assess.SID;
                        dtAssess.Rows.Add(drAssess);
                    }
                }
                // 考试考点
                System.Data.DataTable dtCenter = new System.Data.DataTable();
                dtCenter.Columns.Add("SID");
                dtCenter.Columns.Add("CODE");
                dtCenter.Columns.Add("NAME");
                dtCenter.Columns.Add("TESTING");
                System.Data.DataTable dtExamRoom = new System.Data.DataTable();
                dtExamRoom.Columns.Add("SID");
                dtExamRoom.Columns.Add("CODE");
                dtExamRoom.Columns.Add("NAME");
                dtExamRoom.Columns.Add("CENTERCODE");
                dtExamRoom.Columns.Add("TESTING");

                // 考试批次
                System.Data.DataTable dtExamPlanTimes = new System.Data.DataTable();
                dtExamPlanTimes.Columns.Add("SID");
                dtExamPlanTimes.Columns.Add("CODE");
                dtExamPlanTimes.Columns.Add("NAME");
                dtExamPlanTimes.Columns.Add("STATE");
                dtExamPlanTimes.Columns.Add("ROOMCODE");
                dtExamPlanTimes.Columns.Add("TESTING");
                dtExamPlanTimes.Columns.Add("USING_STATE_ENABLED_COUNT");

                // Emits one center row per center key, one room row per Kch under it, and one open
                // row per batch. A new room SID is made per center, so the same Kch under two
                // centers gives two rooms. Rows.Add fills values by column position, so the order
                // of arguments must match the Columns.Add order above.
                foreach (KeyValuePair<string, Dictionary<string, Dictionary<int, string>>> item in dict)
                {
                    string examCenterSID = TelleRio.Infrastructure.DataType.Identifier.Format(Guid.NewGuid());
                    dtCenter.Rows.Add(examCenterSID,item.Key,string.Format("考点({0})", item.Key),testingSID);
                    foreach (KeyValuePair<string, Dictionary<int, string>> itemKch in item.Value)
                    {
                        string examRoomSID = TelleRio.Infrastructure.DataType.Identifier.Format(Guid.NewGuid());
                        dtExamRoom.Rows.Add(examRoomSID,itemKch.Key,string.Format("考场({0})", itemKch.Key),examCenterSID,testingSID);
                        foreach (KeyValuePair<int, string> itemPch in itemKch.Value)
                        {
                            // Every batch is written with UsingState.DisableIntValue and an
                            // enabled count of 0.
                            dtExamPlanTimes.Rows.Add(itemPch.Value,itemPch.Key,string.Format("批次({0})", itemPch.Key),
                                UsingState.DisableIntValue, examRoomSID,testingSID,0);
                        }
                    }
                }

                // 批量插入参考人员
                System.Data.SqlClient.SqlBulkCopy bulkCopy = new System.Data.SqlClient.SqlBulkCopy((System.Data.SqlClient.SqlConnection)base.Connection, System.Data.SqlClient.SqlBulkCopyOptions.Default, (System.Data.SqlClient.SqlTransaction)base.Trans);
                // Each SqlBulkCopy is bound to the base connection and transaction, so Rollback
                // also discards what it wrote. Only mapped columns are sent, for example Zjh goes
                // to SFZH, Kch to SJKCH and Pch to SJPC.
                bulkCopy.ColumnMappings.Add("zkzh", "ZKZH");
                bulkCopy.ColumnMappings.Add("bmh", "BMH");
                bulkCopy.ColumnMappings.Add("Xm", "XM");
                bulkCopy.ColumnMappings.Add("Xb", "XB");
                bulkCopy.ColumnMappings.Add("Csrq", "CSRQ");
                bulkCopy.ColumnMappings.Add("Mz", "MZ");
                bulkCopy.ColumnMappings.Add("Zjh", "SFZH");
                bulkCopy.ColumnMappings.Add("Zy", "ZY");
                bulkCopy.ColumnMappings.Add("Whcd", "WHCD");
                bulkCopy.ColumnMappings.Add("Yzkzh", "YZKZH");
                bulkCopy.ColumnMappings.Add("Kspxzl", "KSPXZL");
                bulkCopy.ColumnMappings.Add("Lxdz", "LXDZ");
                bulkCopy.ColumnMappings.Add("Lxdh", "LXDH");
                bulkCopy.ColumnMappings.Add("Dgcl", "DGCL");
                bulkCopy.ColumnMappings.Add("Dgcp", "DGCP");
                bulkCopy.ColumnMappings.Add("Havexp", "HAVEXP");
                bulkCopy.ColumnMappings.Add("Kch", "SJKCH");
                bulkCopy.ColumnMappings.Add("Pch", "SJPC");
                bulkCopy.ColumnMappings.Add("Zdyxx", "ZDYXX");
                bulkCopy.ColumnMappings.Add("zwh", "ZWH");
                bulkCopy.ColumnMappings.Add("TESTING", "TESTING");
                bulkCopy.DestinationTableName = "WELSAVIO_BMK";
                bulkCopy.WriteToServer(dt);

                bulkCopy = new System.Data.SqlClient.SqlBulkCopy((System.Data.SqlClient.SqlConnection)base.Connection, System.Data.SqlClient.SqlBulkCopyOptions.Default, (System.Data.SqlClient.SqlTransaction)base.Trans);
                // Writes the same rows, this time with the generated CANDIDATESID as the candidate
                // SID.
                bulkCopy.ColumnMappings.Add("CANDIDATESID", "SID");
                bulkCopy.ColumnMappings.Add("zkzh", "ZKZH");
                bulkCopy.ColumnMappings.Add("bmh", "BMH");
                bulkCopy.ColumnMappings.Add("Xm", "XM");
                bulkCopy.ColumnMappings.Add("Zjh", "SFZH");
                bulkCopy.ColumnMappings.Add("PhotoDataName", "PHOTO_DATA_NAME");
                bulkCopy.DestinationTableName = "WELSAVIO_TEST_CANDIDATES";
                bulkCopy.WriteToServer(dt);

                bulkCopy = new System.Data.SqlClient.SqlBulkCopy((System.Data.SqlClient.SqlConnection)base.Connection, System.Data.SqlClient.SqlBulkCopyOptions.Default, (System.Data.SqlClient.SqlTransaction)base.Trans);
                // Links each new candidate SID to the testing.
                bulkCopy.ColumnMappings.Add("CANDIDATESID", "CANDIDATE");
                bulkCopy.ColumnMappings.Add("TESTING", "TESTING");
                bulkCopy.DestinationTableName = "WELSAVIO_CBT_TESTING_CANDIDATES";
                bulkCopy.WriteToServer(dt);

                // 批量插入参考人员与考试
                bulkCopy = new System.Data.SqlClient.SqlBulkCopy((System.Data.SqlClient.SqlConnection)base.Connection, System.Data.SqlClient.SqlBulkCopyOptions.Default, (System.Data.SqlClient.SqlTransaction)base.Trans);
                // TESTING_OPEN receives SjpcSID, which equals the SID given to the matching
                // WELSAVIO_CBT_TESTING_OPENS row below.
                bulkCopy.ColumnMappings.Add("ARRANGESSID", "SID");
                bulkCopy.ColumnMappings.Add("CANDIDATESID", "TESTING_CANDIDATE");
                bulkCopy.ColumnMappings.Add("SjpcSID", "TESTING_OPEN");
                bulkCopy.ColumnMappings.Add("ASSESSMENT", "TESTING_ASSESSMENT");
                bulkCopy.ColumnMappings.Add("zwh", "TESTING_SEAT");
                bulkCopy.ColumnMappings.Add("TESTING", "TESTING");
                bulkCopy.DestinationTableName = "WELSAVIO_CBT_TESTING_ARRANGES";
                bulkCopy.WriteToServer(dtAssess);

                //  批量插入考试考点
                bulkCopy = new System.Data.SqlClient.SqlBulkCopy((System.Data.SqlClient.SqlConnection)base.Connection, System.Data.SqlClient.SqlBulkCopyOptions.Default, (System.Data.SqlClient.SqlTransaction)base.Trans);
                bulkCopy.ColumnMappings.Add("SID", "SID");
                bulkCopy.ColumnMappings.Add("NAME", "NAME");
                bulkCopy.ColumnMappings.Add("CODE", "CODE");
                bulkCopy.ColumnMappings.Add("TESTING", "TESTING");
                bulkCopy.DestinationTableName = "WELSAVIO_CBT_TESTING_CENTERS";
                bulkCopy.WriteToServer(dtCenter);

                // 批量插入考试考场
                bulkCopy = new System.Data.SqlClient.SqlBulkCopy((System.Data.SqlClient.SqlConnection)base.Connection, System.Data.SqlClient.SqlBulkCopyOptions.Default, (System.Data.SqlClient.SqlTransaction)base.Trans);
                bulkCopy.ColumnMappings.Add("SID", "SID");
                bulkCopy.ColumnMappings.Add("NAME", "NAME");
                bulkCopy.ColumnMappings.Add("CODE", "CODE");
                // CENTERCODE holds the generated center SID, not the center code.
                bulkCopy.ColumnMappings.Add("CENTERCODE", "TESTING_CENTER");
                bulkCopy.ColumnMappings.Add("TESTING", "TESTING");
                bulkCopy.DestinationTableName = "WELSAVIO_CBT_TESTING_ROOMS";
                bulkCopy.WriteToServer(dtExamRoom);

                //  批量插入考试批次
                bulkCopy = new System.Data.SqlClient.SqlBulkCopy((System.Data.SqlClient.SqlConnection)base.Connection, System.Data.SqlClient.SqlBulkCopyOptions.Default, (System.Data.SqlClient.SqlTransaction)base.Trans);
                // CODE holds the integer batch number and is stored as BATCH. ROOMCODE holds the
                // generated room SID.
                bulkCopy.ColumnMappings.Add("SID", "SID");
                bulkCopy.ColumnMappings.Add("NAME", "NAME");
                bulkCopy.ColumnMappings.Add("CODE", "BATCH");
                bulkCopy.ColumnMappings.Add("ROOMCODE", "TEST_ROOM");
                bulkCopy.ColumnMappings.Add("STATE", "USING_STATE");
                bulkCopy.ColumnMappings.Add("TESTING", "TESTING");
                bulkCopy.ColumnMappings.Add("USING_STATE_ENABLED_COUNT", "USING_STATE_ENABLED_COUNT");
                bulkCopy.DestinationTableName = "WELSAVIO_CBT_TESTING_OPENS";
                bulkCopy.WriteToServer(dtExamPlanTimes);

                // The commit is reached only after all seven bulk writes succeed.
                base.Commit();
            }
            catch (Exception ex)
            {
                base.Rollback();
                throw ex;
            }
        }

        /// <summary>
        /// Loads dt into WELSAVIO_BMK_CHECK alone. When isDelete is true, every BMK_CHECK row of
        /// the testing is removed first. When it is false, only rows whose ZKZH appears in dt are
        /// replaced, and the testing's other rows remain.
        /// </summary>
        public void ImportEMCombinCandidates(System.Data.DataTable dt, bool isDelete, string testingSID, List<WELSAVIO_CBT_TESTING_ASSESSMENT> listAssessment)
        {
            base.Begin();
            try
            {
                if (isDelete)
                {
                    this.DeleteDataByTestingSid("WELSAVIO_BMK_CHECK", testingSID, base.Trans);
                }
                // TESTING must not already exist in dt. The optional columns are added only when
                // they are missing.
                dt.Columns.Add("TESTING");
                AddColumn(dt, "zwh");
                AddColumn(dt, "Xb");
                AddColumn(dt, "Csrq");
                AddColumn(dt, "Mz");
                AddColumn(dt, "Zy");
                AddColumn(dt, "Whcd");
                AddColumn(dt, "Yzkzh");
                AddColumn(dt, "Lxdz");
                AddColumn(dt, "Lxdh");
                AddColumn(dt, "Dgcl");
                AddColumn(dt, "Dgcp");
                AddColumn(dt, "Havexp");
                AddColumn(dt, "Zdyxx");
                AddColumn(dt, "Kspxzl");

                List<string> samples = new List<string>();
                // i advances inside the body after the row is processed, so it equals the number
                // of rows handled when the batch check runs.
                for (int i = 0; i < dt.Rows.Count; )
                {
                    DataRow dr = dt.Rows[i];
                    trimColumn(dr, "zwh");
                    trimColumn(dr, "zkzh");
                    trimColumn(dr, "bmh");
                    trimColumn(dr, "Xm");
                    trimColumn(dr, "Xb");
                    trimColumn(dr, "Csrq");
                    trimColumn(dr, "Zjh");
                    trimColumn(dr, "Mz");
                    trimColumn(dr, "Zy");
                    trimColumn(dr, "Whcd");
                    trimColumn(dr, "Yzkzh");
                    trimColumn(dr, "Kspxzl");
                    trimColumn(dr, "Lxdz");
                    trimColumn(dr, "Lxdh");
                    trimColumn(dr, "Dgcl");
                    trimColumn(dr, "Dgcp");
                    trimColumn(dr, "Havexp");
                    trimColumn(dr, "Kch");
                    trimColumn(dr, "Pch");
                    trimColumn(dr, "Zdyxx");

                    dr["TESTING"] = testingSID;

                    if (dr["zwh"] == null || dr["zwh"] == DBNull.Value || "".Equals(dr["zwh"]))
                    {
                        dr["zwh"] = 0;
                    }
                    i++;
                    // Deletes are flushed every 1000 rows and at the last row. For example, 2500
                    // rows produce three deletes with 1000, 1000 and 500 ZKZH parameters, which
                    // keeps each statement well below SQL Server's 2100-parameter limit.
                    if (!isDelete)
                    {
                        // The ZKZH value has already been trimmed above, so the delete matches the
                        // trimmed value that the bulk copy will store.
                        samples.Add(dr["zkzh"].ToString());
                        if (i % 1000 == 0 || i == dt.Rows.Count)
                        {
                            string[] paramNames = new string[samples.Count];
                            for (int j = 0; j < samples.Count; j++)
                            {
                                paramNames[j] = "@ZKZH" + j;
                            }
                            // Builds placeholders @ZKZH0 through @ZKZHn-1, and the loop below
                            // binds one value to each.
                            string sql = "delete from WELSAVIO_BMK_CHECK where TESTING=@TESTING and ZKZH in (" + string.Join(",", paramNames) + ")";
                            DbCommand cmd = GetSqlStringCommand(Database, sql);
                            Database.AddInParameter(cmd, "TESTING", DbType.String, testingSID);
                            for (int j = 0; j < samples.Count; j++)
                            {
                                Database.AddInParameter(cmd, "ZKZH" + j, DbType.String, samples[j]);
                            }
                            Database.ExecuteNonQuery(cmd, base.Trans);
                            samples.Clear();
                        }
                    }
                }
                // Uses the same column mappings as the WELSAVIO_BMK copy in ImportEMCandidates,
                // but creates no candidate, arrange, center, room or batch rows.
                System.Data.SqlClient.SqlBulkCopy bulkCopy = new System.Data.SqlClient.SqlBulkCopy((System.Data.SqlClient.SqlConnection)base.Connection, System.Data.SqlClient.SqlBulkCopyOptions.Default, (System.Data.SqlClient.SqlTransaction)base.Trans);
                bulkCopy.ColumnMappings.Add("zkzh", "ZKZH");
                bulkCopy.ColumnMappings.Add("bmh", "BMH");
                bulkCopy.ColumnMappings.Add("Xm", "XM");
                bulkCopy.ColumnMappings.Add("Xb", "XB");
                bulkCopy.ColumnMappings.Add("Csrq", "CSRQ");
                bulkCopy.ColumnMappings.Add("Mz", "MZ");
                bulkCopy.ColumnMappings.Add("Zjh", "SFZH");
                bulkCopy.ColumnMappings.Add("Zy", "ZY");
                bulkCopy.ColumnMappings.Add("Whcd", "WHCD");
                bulkCopy.ColumnMappings.Add("Yzkzh", "YZKZH");
                bulkCopy.ColumnMappings.Add("Kspxzl", "KSPXZL");
                bulkCopy.ColumnMappings.Add("Lxdz", "LXDZ");
                bulkCopy.ColumnMappings.Add("Lxdh", "LXDH");
                bulkCopy.ColumnMappings.Add("Dgcl", "DGCL");
                bulkCopy.ColumnMappings.Add("Dgcp", "DGCP");
                bulkCopy.ColumnMappings.Add("Havexp", "HAVEXP");
                bulkCopy.ColumnMappings.Add("Kch", "SJKCH");
                bulkCopy.ColumnMappings.Add("Pch", "SJPC");
                bulkCopy.ColumnMappings.Add("Zdyxx", "ZDYXX");
                bulkCopy.ColumnMappings.Add("zwh", "ZWH");
                bulkCopy.ColumnMappings.Add("TESTING", "TESTING");
                bulkCopy.DestinationTableName = "WELSAVIO_BMK_CHECK";
                bulkCopy.WriteToServer(dt);

                base.Commit();
            }
            catch (Exception ex)
            {
                // Rolling back also restores the rows removed by the clear-all or batched deletes.
                base.Rollback();
                throw ex;
            }
        }

        /// <summary>
        /// Replaces a string value with its trimmed copy and leaves DBNull and non-string values
        /// unchanged. The named column must exist, because the DataRow indexer throws
        /// ArgumentException for an unknown column.
        /// </summary>
        private void trimColumn(System.Data.DataRow dr, string columnName)
        {
            if ((dr[columnName]) is string)
            {
                if (dr[columnName] != null)
                {
                    dr[columnName] = dr[columnName].ToString().Trim();
                }
            }
        }
    }
}
