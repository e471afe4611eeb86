/*
 * Stores and loads candidate rows for a test in SQLite: single-row insert, delete and load on
 * WELSAVIO_TEST_CANDS, per-test row counts, and two bulk imports from a DataTable.
 * ImportEMCandidates first deletes everything held for one TESTING value. It then builds centre,
 * room and batch rows from each candidate's ZKZH prefix, Kch and Pch, and inserts candidates,
 * arrangements, centres, rooms and batches. ImportEMCombinCandidates writes rows to
 * WELSAVIO_BMK_CHECK, either replacing all rows for the test or only rows with the same ZKZH. Both
 * imports call Begin, pass Trans to every statement, and Commit at the end or Rollback and rethrow
 * on any exception.
 */
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using TALVEVEX.WELSAVIO.CBT.DAL.Struct;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBT.Model.Candidate;
using TelleRio.Biz.DataField;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// 基于Microsoft EnterpriseLiibary SQLite连接基础的NCRE报名考生访问类
    /// </summary>
    public class EntLibSQLiteWELSAVIOTestCandidateDAO : EntLibSQLiteDAO, INCRETestCandidateDAO
    {
        /// <summary>
        /// 基于Microsoft EnterpriseLiibary SQLite连接基础的NCRE报名考生访问类的构造函数
        /// </summary>
        /// <param name="connectionString"></param>
        public EntLibSQLiteWELSAVIOTestCandidateDAO(string connectionString)
            : base(connectionString)
        {
        }

        /// <summary>
        /// 插入NCRE报名考生表记录
        /// </summary>
        /// <param name="entity">NCRE报名考生表Entity</param>
        /// <returns>根据SQL语句影响的记录数</returns>
        public int InsertCandidate(WELSAVIO_TEST_CANDIDATE entity)
        {
            // The six columns pair one-to-one with the six placeholders, and the lambda below
            // binds each placeholder by its name without the '@'.
            string sql = "insert into WELSAVIO_TEST_CANDS(SID,ZKZH,BMH,XM,SFZH,PHOTO_DATA_NAME) "
             + "values(@SID,@ZKZH,@BMH,@XM,@SFZH,@PHOTO_DATA_NAME)";

            // The lambda fills the command's parameters, and null is passed where the imports pass
            // Trans, so this insert does not join an import transaction. Every value,
            // PHOTO_DATA_NAME included, is bound as DbType.String.
            return ExecuteNonQueryBySql(sql, command =>
            {
                Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                Database.AddInParameter(command, "ZKZH", DbType.String, entity.ZKZH);
                Database.AddInParameter(command, "BMH", DbType.String, entity.BMH);
                Database.AddInParameter(command, "XM", DbType.String, entity.XM);
                Database.AddInParameter(command, "SFZH", DbType.String, entity.SFZH);
                Database.AddInParameter(command, "PHOTO_DATA_NAME", DbType.String, entity.PHOTO_DATA_NAME);
            }, null);
        }

        /// <summary>
        /// 按表NCRE报名考生表SID作为条件删除报名考生表记录
        /// </summary>
        /// <param name="candidateSID">报名考生表SID（主键）</param>
        /// <returns>根据SQL语句影响的记录数</returns>
        public int DeleteCandidateBySID(string candidateSID)
        {
            // When no row has the given SID, nothing is deleted.
            string sql = "delete from WELSAVIO_TEST_CANDS where SID=@SID";

            return ExecuteNonQueryBySql(sql, command =>
            {
                Database.AddInParameter(command, "SID", DbType.String, candidateSID);
            }, null);
        }

        /// <summary>
        /// 按表NCRE报名考生表作为条件加载报名考生表
        /// </summary>
        /// <param name="candidateSID">报名考生表SID（主键）</param>
        /// <returns>加载的报名考生表的Entity</returns>
        public WELSAVIO_TEST_CANDIDATE LoadCandidateBySID(string candidateSID)
        {
            string sql = "select * from WELSAVIO_TEST_CANDS where SID=@SID";

            using (IDataReader dr = ExecuteReaderBySql(sql, command =>
            {
                // The parameter name comes from a constant rather than the literal "SID", so that
                // constant must equal the SID placeholder name in the SQL above for the value to
                // bind.
                Database.AddInParameter(command, TABLE_WELSAVIO_TEST_CANDIDATES.FIELD_NAME_SID, DbType.String, candidateSID);
            }))
            {
                // This reads the record through WELSAVIO_TEST_CANDIDATE.MakeFromDataReader, and
                // the reader is disposed when the method returns.
                return WELSAVIO_TEST_CANDIDATE.MakeFromDataReader(dr);
            }
        }


        /// <summary>
        /// Same lookup as LoadCandidateBySID but filtered on ZKZH. If several rows share a ZKZH,
        /// which one is returned depends on MakeFromDataReader.
        /// </summary>
        public WELSAVIO_TEST_CANDIDATE LoadCandidateByZkzh(string candidateZkzh)
        {
            string sql = "select * from WELSAVIO_TEST_CANDS where ZKZH=@ZKZH";

            using (IDataReader dr = ExecuteReaderBySql(sql, command =>
            {
                // As with the SID lookup, the constant used as the parameter name must match the
                // ZKZH placeholder in the SQL.
                Database.AddInParameter(command, TABLE_WELSAVIO_TEST_CANDIDATES.FIELD_NAME_ZKZH, DbType.String, candidateZkzh);
            }))
            {
                return WELSAVIO_TEST_CANDIDATE.MakeFromDataReader(dr);
            }
        }

        
      
        /// <summary>
        /// 按考试SID作为条件加载考生数量
        /// </summary>
        /// <param name="testingSID">考试SID</param>
        /// <returns>加载的考生数量</returns>
        public int LoadCandidateCountByTestingSID(string testingSID)
        {
            // Counts rows in WELSAVIO_BMK, the table ImportEMCandidates fills, not
            // WELSAVIO_TEST_CANDS. A TESTING value with no rows gives count(*) = 0.
            string sql = @"select count(*) from WELSAVIO_BMK where TESTING=@TESTING";

            // SQLValue.GetInt turns the scalar that ExecuteScalarBySql returns into the int
            // result.
            return SQLValue.GetInt(ExecuteScalarBySql(sql, command =>
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
            }));
        }

        /// <summary>
        /// Counts rows in WELSAVIO_BMK_CHECK, the table ImportEMCombinCandidates writes.
        /// </summary>
        public int LoadCombinCandidateCountByTestingSID(string testingSID)
        {
            string sql = @"select count(*) from WELSAVIO_BMK_CHECK where TESTING=@TESTING";

            return SQLValue.GetInt(ExecuteScalarBySql(sql, command =>
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
            }));
        }

        #region 考试对象导入
        /// <summary>
        /// 按表删除数据，传入trans是为了和插入数据是一个事务，如果遇到插入失败，可以回滚到删除前
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="testingSid">考试sid</param>
        /// <param name="trans">数据库事务</param>
        private void DeleteDataByTestingSid(string tableName, string testingSid, DbTransaction trans)
        {
            // The table name is concatenated into the SQL text and only the TESTING value is a
            // parameter. Every call in this class passes a literal table name.
            string sql = "delete from " + tableName + " where TESTING=@TESTING";
            // The affected-row count is discarded; callers only need the rows gone inside the
            // shared transaction.
            ExecuteNonQueryBySql(sql, command =>
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testingSid);
            }, trans);
        }
        /// <summary>
        /// 向指定表中插入数据
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="columnNames">列名</param>
        /// <param name="dr">数据</param>
        /// <param name="drNames">数据表中的列名</param>
        /// <param name="trans"></param>
        private void AddDataByTestingSid(string tableName, List<string> columnNames, DataRow dr,
            List<string> drNames, DbTransaction trans)
        {
            // Placeholders are built from the DataRow column names, not the database columns. For
            // drNames ["zkzh","Zjh"] the values list becomes "@zkzh,@Zjh".
            List<object> dbPars = new List<object>();
            foreach (string drName in drNames)
            {
                dbPars.Add("@" + drName);
            }
            string sql = "insert into {0}({1}) values({2})";
            // columnNames and drNames must have the same length and order, because the Nth
            // database column receives the Nth placeholder. Callers pass Values and Keys of one
            // Dictionary, which enumerate in matching order. The mapping "Zjh"→"SFZH" therefore
            // yields "...(…,SFZH,…) values(…,@Zjh,…)".
            sql = string.Format(sql, tableName, string.Join(",", columnNames), string.Join(",", dbPars));
            ExecuteNonQueryBySql(sql, command =>
            {
                foreach (string drName in drNames)
                {
                    // Each cell is bound with DbType.Object so its own runtime type is passed.
                    // dr[drName] throws if the row lacks that column, which is why the imports add
                    // optional columns before inserting.
                    Database.AddInParameter(command, drName, DbType.Object, dr[drName]);
                }
            }, trans);
        }

        /// <summary>
        /// 向表中添加列
        /// </summary>
        /// <param name="dt">表</param>
        /// <param name="columnName">列名</param>
        private void AddColumn(DataTable dt, string columnName)
        {
            // DataTable.Columns.Add throws DuplicateNameException for an existing name. This guard
            // lets the imports accept tables that do or do not already carry an optional column.
            // Columns added here hold DBNull in every row.
            if (dt.Columns.Contains(columnName) == false)
            {
                dt.Columns.Add(columnName);
            }
        }

        /// <summary>
        /// 添加本地备份考生
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="testingSID">考试sid</param>
        /// <param name="listAssessment">考试测验级别列表</param>
        public void ImportEMCandidates(DataTable dt, string testingSID, List<WELSAVIO_CBT_TESTING_ASSESSMENT> listAssessment)
        {
            // Begin is called before the try, so if Begin itself throws, Rollback is not
            // attempted.
            Begin();
            try
            {
                //删除和本场考试无关的记录
                string sql = "delete FROM [WELSAVIO_CBM_MK_CAND_UNIT_RSL_ENTS] where [CANDIDATE_UNIT_RESULT] in " +
                    "(select sid FROM [WELSAVIO_CBM_MK_CAND_UNIT_RSLS] where [CANDIDATE_PAPER_RESULT] in" +
                    "(select sid from [WELSAVIO_CBM_MK_CAND_PAPE_RSLS] where candidate in" +
                    "(select candidate_sid from CBT_TR_CANDS where TESTING=@TESTING)))";
                // Deletes unit-result entries reached through unit results and paper results from
                // the candidates listed in CBT_TR_CANDS for this TESTING. CBT_TR_CANDS itself is
                // not cleared here.
                ExecuteNonQueryBySql(sql, command =>
                {
                    Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
                }, Trans);

                // The three result deletes run child-first. Each later statement removes rows that
                // the earlier subqueries walk through, so reversing the order would leave the
                // deeper rows unmatched and in place.
                sql = "delete FROM [WELSAVIO_CBM_MK_CAND_UNIT_RSLS] where [CANDIDATE_PAPER_RESULT] in" +
                    "(select sid from [WELSAVIO_CBM_MK_CAND_PAPE_RSLS] where candidate in" +
                    "(select candidate_sid from CBT_TR_CANDS where TESTING=@TESTING))";
                ExecuteNonQueryBySql(sql, command =>
                {
                    Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
                }, Trans);

                sql = "delete from [WELSAVIO_CBM_MK_CAND_PAPE_RSLS] where candidate in" +
                    "(select candidate_sid from CBT_TR_CANDS where TESTING=@TESTING)";
                ExecuteNonQueryBySql(sql, command =>
                {
                    Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
                }, Trans);


                // These per-test tables are cleared before the new data is generated, so a
                // re-import replaces rather than adds. The rollback in the catch restores them if
                // anything below fails.
                DeleteDataByTestingSid("WELSAVIO_CBT_TT_ARRAS", testingSID, Trans);
                DeleteDataByTestingSid("WELSAVIO_CBT_TT_OPENS", testingSID, Trans);
                DeleteDataByTestingSid("WELSAVIO_CBT_TT_ROOMS", testingSID, Trans);
                DeleteDataByTestingSid("WELSAVIO_CBT_TT_CENTS", testingSID, Trans);
                DeleteDataByTestingSid("WELSAVIO_BMK", testingSID, Trans);

                // This must run before WELSAVIO_CBT_TT_CANDS is cleared for the test, since the
                // subquery finds the candidates to delete through that table; swapping the two
                // statements would leave the old candidate rows in place.
                sql = "delete from WELSAVIO_TEST_CANDS where SID in(select CANDIDATE from WELSAVIO_CBT_TT_CANDS where TESTING=@TESTING)";
                ExecuteNonQueryBySql(sql, command =>
                {
                    Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
                }, Trans);
                DeleteDataByTestingSid("WELSAVIO_CBT_TT_CANDS", testingSID, Trans);
                #region 生成批次、考场、考点

                //生成批次省市号+考场代码
                Dictionary<string, Dictionary<string, Dictionary<int, string>>> dicSJPC
                    = new Dictionary<string, Dictionary<string, Dictionary<int, string>>>();
                // These five columns are added with Columns.Add rather than AddColumn, so an input
                // table that already has any of them throws and the import is rolled back. The
                // columns stay on the caller's dt afterwards, so passing the same table again
                // throws here.
                dt.Columns.Add("CANDIDATESID");
                dt.Columns.Add("ARRANGESSID");
                dt.Columns.Add("ASSESSMENT");
                dt.Columns.Add("TESTING");
                dt.Columns.Add("SjpcSID");
                // Optional input columns are created empty so every mapping below can read them.
                // For rows where zwh is created here, the seat later becomes 0.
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
                //按测验添加考试安排
                DataTable dtArran = dt.Clone();
                foreach (DataRow dr in dt.Rows)
                {
                    // This one SID becomes WELSAVIO_TEST_CANDS.SID,
                    // WELSAVIO_CBT_TT_CANDS.CANDIDATE and the arrangements' TESTING_CANDIDATE,
                    // tying the three tables together.
                    string guid = Identifier.Format(Guid.NewGuid());//生成填充考生实体的SID
                    // A DBNull zkzh becomes "", and any zkzh shorter than 10 characters makes the
                    // Substring below throw, rolling back the whole import.
                    string zkzh = dr["zkzh"].ToString().Trim();
                    dr["CANDIDATESID"] = guid;
                    dr["TESTING"] = testingSID;
                    //生成批次考试安排
                    int pch = 0;
                    // For a DataRow cell the null test does not catch DBNull; DBNull gives "" and
                    // fails TryParse. int.TryParse accepts surrounding spaces, so " 3" parses as
                    // 3. The throw is caught below, which rolls back the deletions already made.
                    if (dr["Pch"] == null || int.TryParse(dr["Pch"].ToString(), out pch) == false)
                    {
                        throw new Exception("批次号不是正确的数字！");
                    }
                    // The centre key is the six characters starting at index 4 of the trimmed
                    // zkzh. For example, "0102ABCDEF99" gives "ABCDEF".
                    string prefix = zkzh.Substring(4, 6);
                    string kch = string.Empty;
                    if (dr["Kch"] != null)
                    {
                        kch = dr["Kch"].ToString().Trim();
                        int kchTemp = 0;
                        // Numeric room codes are normalised, so "007" and "7" fall into the same
                        // room. Non-numeric codes are kept trimmed, and a DBNull Kch yields "",
                        // giving one shared room per centre prefix.
                        if (int.TryParse(kch, out kchTemp))
                        {
                            kch = kchTemp + "";
                        }
                    }
                    // The tree prefix → kch → pch → batch sid is grown lazily, one level at a
                    // time, as new keys appear.
                    if (!dicSJPC.ContainsKey(prefix))
                    {
                        dicSJPC.Add(prefix, new Dictionary<string, Dictionary<int, string>>());
                    }
                    if (!dicSJPC[prefix].ContainsKey(kch))
                    {
                        dicSJPC[prefix].Add(kch, new Dictionary<int, string>());
                    }
                    // One batch sid is created per distinct (centre prefix, room code, batch
                    // number) triple. Every candidate with the same triple shares that sid, which
                    // later becomes the SID of the matching WELSAVIO_CBT_TT_OPENS row.
                    if (!dicSJPC[prefix][kch].ContainsKey(pch))
                    {
                        dicSJPC[prefix][kch].Add(pch, Identifier.Format(Guid.NewGuid()));
                    }
                    string sjpcsid = dicSJPC[prefix][kch][pch];
                    // The batch sid is kept on the row so the arrangement rows built below can
                    // carry it into TESTING_OPEN.
                    dr["SjpcSID"] = sjpcsid;
                    //去掉表格中的空白字符
                    trimColumn(dr, "zkzh");
                    // Trimming runs after the keys were derived, and the stored SJKCH keeps the
                    // original text: a Kch of "007" is stored as "007" while its room is coded
                    // "7". Only string cells change; see trimColumn.
                    trimColumn(dr, "bmh");
                    trimColumn(dr, "Xm");
                    trimColumn(dr, "Xb");
                    trimColumn(dr, "Csrq");
                    trimColumn(dr, "Zjh");
                    trimColumn(dr, "Mz");
                    trimColumn(dr, "Zy");
                    trimColumn(dr, "Whcd");
                    trimColumn(dr, "Yzkzh");
                    trimColumn(dr, "Blcjzl");
                    trimColumn(dr, "Kspxzl");
                    trimColumn(dr, "Lxdz");
                    trimColumn(dr, "Lxdh");
                    trimColumn(dr, "Dgcl");
                    trimColumn(dr, "Dgcp");
                    trimColumn(dr, "Havexp");
                    trimColumn(dr, "Kch");
                    trimColumn(dr, "Pch");
                    trimColumn(dr, "Zdyxx");
                    trimColumn(dr, "zwh");
                    // An empty seat becomes 0. The comparison with "" only matches a string cell
                    // whose text is empty after trimming.
                    if (dr["zwh"] == null || DBNull.Value.Equals(dr["zwh"]) || "".Equals(dr["zwh"]))
                    {
                        //如果座位号为空，设为0
                        dr["zwh"] = 0;
                    }
                    // The photo name is derived from the trimmed bmh; a DBNull bmh is converted to
                    // "" before formatting.
                    dr["PhotoDataName"] =
                        WELSAVIOTestPhoto.FormatPhotoDataNameFromBMH(Convert.ToString(dr["bmh"]));

                    // The first two characters of zkzh are compared with each assessment's CODE.
                    // Every match adds one arrangement row, so a candidate matching no code is
                    // still inserted but gets no arrangement, and repeated codes add several.
                    string cyzkzh = zkzh.Substring(0, 2);
                    foreach (WELSAVIO_CBT_TESTING_ASSESSMENT assess in listAssessment)//计算当前考生的某测验的级别
                    {
                        if (cyzkzh.Equals(assess.CODE))
                        {
                            // Only the columns named in arraColumnsMapping are filled; the
                            // remaining cloned columns stay DBNull and are never inserted.
                            DataRow arranDr = dtArran.NewRow();
                            arranDr["ARRANGESSID"] = Identifier.Format(Guid.NewGuid());
                            arranDr["CANDIDATESID"] = guid;
                            arranDr["SjpcSID"] = sjpcsid;
                            arranDr["zwh"] = dr["zwh"];
                            arranDr["TESTING"] = dr["TESTING"];
                            arranDr["ASSESSMENT"] = assess.SID;
                            dtArran.Rows.Add(arranDr);
                        }
                    }
                }

                //组织考点、考场、批次考试安排表
                DataTable dtCent = new DataTable();
                // These in-memory tables are filled from the prefix/room/batch tree and inserted
                // through the same mapping helper as the candidate rows.
                dtCent.Columns.Add("SID");
                dtCent.Columns.Add("CODE");
                dtCent.Columns.Add("NAME");
                dtCent.Columns.Add("TESTING");
                DataTable dtRoom = new DataTable();
                dtRoom.Columns.Add("SID");
                dtRoom.Columns.Add("CODE");
                dtRoom.Columns.Add("NAME");
                dtRoom.Columns.Add("CENTERCODE");
                dtRoom.Columns.Add("TESTING");
                DataTable dtOpen = new DataTable();
                dtOpen.Columns.Add("SID");
                dtOpen.Columns.Add("CODE");
                dtOpen.Columns.Add("NAME");

                dtOpen.Columns.Add("STATE");
                dtOpen.Columns.Add("ROOMCODE");
                dtOpen.Columns.Add("TESTING");
                dtOpen.Columns.Add("USING_STATE_ENABLED_COUNT");
                // Walking the tree gives one centre per prefix, one room per (prefix, kch) and one
                // batch per triple. For example, three candidates with (P1,1,1), (P1,2,1),
                // (P2,1,1) produce 2 centres, 3 rooms and 3 batches, and room code 1 appears under
                // both centres with different SIDs.
                foreach (KeyValuePair<string, Dictionary<string, Dictionary<int, string>>> centerEntry in dicSJPC)
                {
                    // Centre and room SIDs are fresh GUIDs on every import, while batch SIDs come
                    // from the tree so they match the SjpcSID already written on arrangement rows.
                    string centerSid = Identifier.Format(Guid.NewGuid());
                    //插入考点
                    dtCent.Rows.Add(centerSid, centerEntry.Key, string.Format("考点({0})", centerEntry.Key), testingSID);
                    foreach (KeyValuePair<string, Dictionary<int, string>> roomEntry in centerEntry.Value)
                    {
                        // The room row stores centerSid in its CENTERCODE column, which is later
                        // mapped to TESTING_CENTER.
                        string roomSid = Identifier.Format(Guid.NewGuid());
                        //插入考场
                        dtRoom.Rows.Add(roomSid, roomEntry.Key, string.Format("考场({0})", roomEntry.Key),
                            centerSid, testingSID);
                        // The batch row reuses the tree's sid and is added positionally as SID,
                        // CODE, NAME, STATE, ROOMCODE, TESTING and USING_STATE_ENABLED_COUNT. It
                        // starts with UsingState.DisableIntValue and an enabled count of 0, and
                        // ROOMCODE receives the room's SID.
                        foreach (var batchEntry in roomEntry.Value)
                        {
                            //插入批次
                            dtOpen.Rows.Add(batchEntry.Value, batchEntry.Key, string.Format("批次({0})", batchEntry.Key),
                                UsingState.DisableIntValue, roomSid, testingSID,0);
                        }
                    }
                }
                #endregion
                //插入考生表
                Dictionary<string, string> candColumnsMapping = new Dictionary<string, string>();
                // Keys are DataTable column names and values are WELSAVIO_BMK columns. zkzh, bmh,
                // Xm, Zjh, Blcjzl, Kch and Pch are never added by AddColumn, so the input table
                // must supply them or reading the row throws. No SID column is written to
                // WELSAVIO_BMK.
                candColumnsMapping.Add("zkzh",  "ZKZH");
                candColumnsMapping.Add("bmh" ,  "BMH");
                candColumnsMapping.Add("Xm" ,  "XM");
                candColumnsMapping.Add("Xb" ,  "XB");
                candColumnsMapping.Add("Csrq" , "CSRQ");
                candColumnsMapping.Add("Mz" ,  "MZ");
                candColumnsMapping.Add("Zjh" , "SFZH");
                candColumnsMapping.Add("Zy" , "ZY");
                candColumnsMapping.Add("Whcd" , "WHCD");
                candColumnsMapping.Add("Yzkzh" , "YZKZH");
                candColumnsMapping.Add("Blcjzl" , "BLCJZL");
                candColumnsMapping.Add("Kspxzl" , "KSPXZL");
                candColumnsMapping.Add("Lxdz" , "LXDZ");
                candColumnsMapping.Add("Lxdh" , "LXDH");
                candColumnsMapping.Add("Dgcl" , "DGCL");
                candColumnsMapping.Add("Dgcp" , "DGCP");
                candColumnsMapping.Add("Havexp" , "HAVEXP");
                candColumnsMapping.Add("Kch" , "SJKCH");
                candColumnsMapping.Add("Pch" , "SJPC");
                candColumnsMapping.Add("Zdyxx" , "ZDYXX");
                candColumnsMapping.Add("zwh" , "ZWH");
                candColumnsMapping.Add("TESTING" , "TESTING");
                
                //报名考生表的SID与考生考试关系表的CANDIDATE一致
                Dictionary<string, string> welsavioBmkColumnsMapping = new Dictionary<string, string>();
                // Despite the variable name, this mapping targets WELSAVIO_TEST_CANDS, the table
                // LoadCandidateBySID and LoadCandidateByZkzh read.
                welsavioBmkColumnsMapping.Add("CANDIDATESID", "SID");
                welsavioBmkColumnsMapping.Add("zkzh",  "ZKZH");
                welsavioBmkColumnsMapping.Add("bmh" ,  "BMH");
                welsavioBmkColumnsMapping.Add("Xm" ,  "XM");
                welsavioBmkColumnsMapping.Add("Zjh" , "SFZH");
                welsavioBmkColumnsMapping.Add("PhotoDataName" , "PHOTO_DATA_NAME");
                //插入考生考试关系表
                Dictionary<string, string> candRelColumnsMapping = new Dictionary<string, string>();
                candRelColumnsMapping.Add("CANDIDATESID", "CANDIDATE");
                candRelColumnsMapping.Add("TESTING", "TESTING");

                //安排表的sid为独特guid
                Dictionary<string, string> arraColumnsMapping = new Dictionary<string, string>();
                // Each arrangement has its own GUID and links candidate, batch, assessment, seat
                // and test through the generated columns.
                arraColumnsMapping.Add("ARRANGESSID", "SID");
                arraColumnsMapping.Add("CANDIDATESID", "TESTING_CANDIDATE");
                arraColumnsMapping.Add("SjpcSID", "TESTING_OPEN");
                arraColumnsMapping.Add("ASSESSMENT", "TESTING_ASSESSMENT");
                arraColumnsMapping.Add("zwh", "TESTING_SEAT");
                arraColumnsMapping.Add("TESTING", "TESTING");
                
                //插入考试正式考生表
                foreach (DataRow dr in dt.Rows)
                {
                    // Each candidate row is written to three tables in turn, and each insert
                    // rebuilds its SQL text from the mapping.
                    AddDataByTestingSid("WELSAVIO_BMK", candColumnsMapping.Values.ToList(),
                        dr, candColumnsMapping.Keys.ToList(), Trans);
                    AddDataByTestingSid("WELSAVIO_TEST_CANDS", welsavioBmkColumnsMapping.Values.ToList(),
                        dr, welsavioBmkColumnsMapping.Keys.ToList(), Trans);
                    AddDataByTestingSid("WELSAVIO_CBT_TT_CANDS", candRelColumnsMapping.Values.ToList(),
                        dr, candRelColumnsMapping.Keys.ToList(), Trans);
                }
                //插入安排正式考试安排表
                foreach (DataRow dr in dtArran.Rows)
                {
                    // Arrangement rows exist only for candidates whose zkzh prefix matched an
                    // assessment code.
                    AddDataByTestingSid("WELSAVIO_CBT_TT_ARRAS", arraColumnsMapping.Values.ToList(),
                        dr, arraColumnsMapping.Keys.ToList(), Trans);
                }
                //插入正式考点表
                Dictionary<string, string> centerColumnsMapping = new Dictionary<string, string>();
                // Centre rows use the same column names in memory and in the table, so keys and
                // values coincide.
                centerColumnsMapping.Add("SID","SID");
                centerColumnsMapping.Add("NAME" ,"NAME");
                centerColumnsMapping.Add("CODE" ,"CODE");
                centerColumnsMapping.Add("TESTING", "TESTING");
                foreach (DataRow dr in dtCent.Rows)
                {
                    AddDataByTestingSid("WELSAVIO_CBT_TT_CENTS", centerColumnsMapping.Values.ToList()
                        , dr, centerColumnsMapping.Keys.ToList(), Trans);
                }
                //插入正式考场表
                Dictionary<string, string> roomColumnsMapping = new Dictionary<string, string>();
                roomColumnsMapping.Add("SID" , "SID");
                roomColumnsMapping.Add("NAME" ,"NAME");
                roomColumnsMapping.Add("CODE" ,"CODE");
                // CENTERCODE holds the centre's SID, so TESTING_CENTER links each room to its
                // centre by SID, not by code.
                roomColumnsMapping.Add("CENTERCODE" , "TESTING_CENTER");
                roomColumnsMapping.Add("TESTING" ,"TESTING");
                foreach (DataRow dr in dtRoom.Rows)
                {
                    AddDataByTestingSid("WELSAVIO_CBT_TT_ROOMS", roomColumnsMapping.Values.ToList()
                        , dr, roomColumnsMapping.Keys.ToList(), Trans);
                }

                //插入正式批次
                Dictionary<string, string> openColumnsMapping = new Dictionary<string, string>();
                openColumnsMapping.Add("SID" , "SID");
                openColumnsMapping.Add("NAME" , "NAME");
                // The batch number goes to BATCH and the room SID held in ROOMCODE goes to
                // TEST_ROOM.
                openColumnsMapping.Add("CODE" , "BATCH");
                openColumnsMapping.Add("ROOMCODE" , "TEST_ROOM");
                openColumnsMapping.Add("STATE" , "USING_STATE");
                openColumnsMapping.Add("TESTING" , "TESTING");
                openColumnsMapping.Add("USING_STATE_ENABLED_COUNT", "USING_STATE_ENABLED_COUNT");
                foreach (DataRow dr in dtOpen.Rows)
                {
                    AddDataByTestingSid("WELSAVIO_CBT_TT_OPENS", openColumnsMapping.Values.ToList()
                        , dr, openColumnsMapping.Keys.ToList(), Trans);
                }

                // Commit is reached only after every delete and insert above has succeeded.
                Commit();
            }
            catch (Exception ex)
            {
                // Any failure, including an unparsable Pch or a short zkzh, undoes the deletions
                // and inserts before the exception is rethrown. Columns added to dt are not
                // removed.
                Rollback();
                throw ex;
            }
        }

        /// <summary>
        /// 添加本地考生验证考生
        /// </summary>
        /// <param name="dt">考生列表</param>
        /// <param name="isDelete">增量添加还是全部添加</param>
        /// <param name="testingSID">考试sid</param>
        /// <param name="listAssessment">考试测验级别列表</param>
        public void ImportEMCombinCandidates(DataTable dt, Boolean isDelete, string testingSID,
            List<WELSAVIO_CBT_TESTING_ASSESSMENT> listAssessment)
        {
            // Same transaction pattern as ImportEMCandidates: Begin outside the try, Commit at the
            // end and Rollback on any exception.
            Begin();
            try
            {
                // With isDelete true, every WELSAVIO_BMK_CHECK row for the test is removed up
                // front. With false, only rows whose ZKZH appears in dt are removed, in the chunks
                // below.
                if (isDelete)//为全部添加时要先删除相关数据
                {
                    DeleteDataByTestingSid("WELSAVIO_BMK_CHECK", testingSID, Trans);
                }
                // Columns.Add throws if dt already has a TESTING column, and the column stays on
                // dt afterwards.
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
                List<string> zkzhList = new List<string>();
                // i is advanced inside the body after the row is processed, so the chunk test
                // below sees the count of rows handled so far.
                for (int i = 0; i < dt.Rows.Count; )
                {
                    DataRow dr = dt.Rows[i];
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
                    trimColumn(dr, "zwh");
                    dr["TESTING"] = testingSID;
                    if (dr["zwh"] == null || DBNull.Value.Equals(dr["zwh"]) || "".Equals(dr["zwh"]))
                    {
                        //如果座位号为空，设为0
                        dr["zwh"] = 0;
                    }
                    i++;
                    if (isDelete == false)
                    {
                        // ZKZH values are written into the IN list as text, so each single quote
                        // is doubled to keep the literal intact.
                        zkzhList.Add(dr["zkzh"].ToString().Replace("'", "''"));
                        //考生数超过1000或是最后一个的时候，执行批量删除操作
                        if (i % 1000 == 0 || i == dt.Rows.Count)
                        {
                            // A delete runs after every 1000 rows and after the last row. For
                            // example, 2500 rows trigger deletes at 1000, 2000 and 2500; an empty
                            // dt runs none.
                            string delSql = "delete from WELSAVIO_BMK_CHECK where TESTING=@TESTING and ZKZH in ('" + string.Join("','", zkzhList) + "')";
                            ExecuteNonQueryBySql(delSql, command =>
                            {
                                Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
                            }, Trans);
                            // Clearing the list makes each delete cover only its own chunk of at
                            // most 1000 values.
                            zkzhList.Clear();
                        }
                    }
                }
                //插入考试正式考生表
                Dictionary<string, string> welsavioBmkColumnsMapping = new Dictionary<string, string>();
                // Unlike the main import, this mapping has no SID, Blcjzl or photo column, and Pch
                // is stored without being parsed. zkzh, bmh, Xm, Zjh, Kch and Pch must exist in
                // the input, since they are read without being added.
                welsavioBmkColumnsMapping.Add("zkzh", "ZKZH");
                welsavioBmkColumnsMapping.Add("bmh", "BMH");
                welsavioBmkColumnsMapping.Add("Xm", "XM");
                welsavioBmkColumnsMapping.Add("Xb",  "XB");
                welsavioBmkColumnsMapping.Add("Csrq", "CSRQ");
                welsavioBmkColumnsMapping.Add("Mz", "MZ");
                welsavioBmkColumnsMapping.Add("Zjh", "SFZH");
                welsavioBmkColumnsMapping.Add("Zy", "ZY");
                welsavioBmkColumnsMapping.Add("Whcd", "WHCD");
                welsavioBmkColumnsMapping.Add("Yzkzh", "YZKZH");
                welsavioBmkColumnsMapping.Add("Kspxzl", "KSPXZL");
                welsavioBmkColumnsMapping.Add("Lxdz", "LXDZ");
                welsavioBmkColumnsMapping.Add("Lxdh",  "LXDH");
                welsavioBmkColumnsMapping.Add("Dgcl", "DGCL");
                welsavioBmkColumnsMapping.Add("Dgcp", "DGCP");
                welsavioBmkColumnsMapping.Add("Havexp", "HAVEXP");
                welsavioBmkColumnsMapping.Add("Kch", "SJKCH");
                welsavioBmkColumnsMapping.Add("Pch", "SJPC");
                welsavioBmkColumnsMapping.Add("Zdyxx", "ZDYXX");
                welsavioBmkColumnsMapping.Add("zwh", "ZWH");
                welsavioBmkColumnsMapping.Add("TESTING", "TESTING");

                // All deletes have already run, so several rows in dt with the same ZKZH are all
                // inserted.
                foreach (DataRow dr in dt.Rows)
                {
                    AddDataByTestingSid("WELSAVIO_BMK_CHECK", welsavioBmkColumnsMapping.Values.ToList(),
                        dr, welsavioBmkColumnsMapping.Keys.ToList(), Trans);
                }
                // Commit is reached only when every delete and insert succeeded.
                Commit();
            }
            catch (Exception ex)
            {
                // The rollback undoes both the deletes and any inserts already made before the
                // exception is rethrown.
                Rollback();
                throw ex;
            }
        }
        #endregion

        #region 其他

        /// <summary>
        /// The is-string test is false for DBNull and for non-string cells, so only string values
        /// are trimmed in place. Reading a column the row lacks throws, which makes every trimmed
        /// name a required or pre-added column.
        /// </summary>
        private void trimColumn(DataRow dr, string columnName)
        {
            if (dr[columnName] is string && dr[columnName] != null)
            {
                dr[columnName] = dr[columnName].ToString().Trim();
            }
        }
        #endregion
    }
}
