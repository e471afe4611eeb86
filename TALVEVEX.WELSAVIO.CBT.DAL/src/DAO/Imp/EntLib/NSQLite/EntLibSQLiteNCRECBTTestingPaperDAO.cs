/*
 * Reads and writes exam paper rows in the WELSAVIO_CBT_TT_PAPES table of an SQLite database
 * through the base class helpers ExecuteNonQueryBySql and ExecuteReaderBySql, which take the SQL
 * text and a callback that adds the parameters. Every statement is scoped by a testing SID, and a
 * paper row is identified by the pair of testing SID and paper SID. Loads come in two shapes:
 * select * including the binary DATA_CONTENT, or an explicit column list without it for lighter
 * listings. ImportPaperList combines deletion, InsertTestingPaper and a cleanup of the
 * paper-assessment link table into one import step.
 */
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using System.Linq;
using TelleRio.Biz.Model.Paper.Summary;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// EntLib连接SQLite数据库-试卷数据访问
    /// </summary>
    public class EntLibSQLiteNCRECBTTestingPaperDAO : EntLibSQLiteDAO, INCRECBTTestingPaperDAO
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="connectionString">数据库连接串</param>
        public EntLibSQLiteNCRECBTTestingPaperDAO(string connectionString) : base(connectionString)
        {
        }

        /// <summary>
        /// 插入试卷实体
        /// </summary>
        /// <param name="entity">试卷实体</param>
        /// <returns>大于等于0:成功更新的行数；-1:表示失败</returns>
        public int InsertTestingPaper(WELSAVIO_CBT_TESTING_PAPER entity)
        {
            // The nine columns map one-to-one to the named parameters added in the callback below;
            // adding a column means adding both the placeholder here and an AddInParameter call
            // with the same name.
            string sql = "insert into WELSAVIO_CBT_TT_PAPES(SID,TESTING,NAME,CODE,EFFECTIVE_BEGIN_TIME,EFFECTIVE_END_TIME,DATA_NAME,DATA_CONTENT_USING_STATE,DATA_CONTENT) " +
                         "values(@SID,@TESTING,@NAME,@CODE,@EFFECTIVE_BEGIN_TIME,@EFFECTIVE_END_TIME,@DATA_NAME,@DATA_CONTENT_USING_STATE,@DATA_CONTENT)";
            return ExecuteNonQueryBySql(sql, (command) =>
            {
                Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                Database.AddInParameter(command, "TESTING", DbType.String, entity.TESTING);
                Database.AddInParameter(command, "NAME", DbType.String, entity.NAME);
                Database.AddInParameter(command, "CODE", DbType.String, entity.CODE);
                // Both time values go through SQLValue.FromDateTime before binding rather than
                // being passed straight from the entity.
                Database.AddInParameter(command, "EFFECTIVE_BEGIN_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.EFFECTIVE_BEGIN_TIME));
                Database.AddInParameter(command, "EFFECTIVE_END_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.EFFECTIVE_END_TIME));
                Database.AddInParameter(command, "DATA_NAME", DbType.String, entity.DATA_NAME);
                Database.AddInParameter(command, "DATA_CONTENT_USING_STATE", DbType.String, entity.DATA_CONTENT_USING_STATE);
                // DATA_CONTENT is bound as binary, so the paper body is stored as a blob in the
                // same row as its metadata.
                Database.AddInParameter(command, "DATA_CONTENT", DbType.Binary, entity.DATA_CONTENT);
            }, null);
        }

        /// <summary>
        /// 更新试卷数据大字段
        /// </summary>
        /// <param name="testing">考试SID</param>
        /// <param name="paperSID">试卷SID</param>
        /// <param name="dataContent">试卷二进制大数据</param>
        /// <returns>成功更新的行数</returns>
        public int UpdateTestingPaperDataContentBySID(string testing,string paperSID, byte[] dataContent)
        {
          // Writing the content also sets DATA_CONTENT_USING_STATE to 1 in the same statement, so
          // the flag and the blob change together; if no row matches both SID and TESTING, nothing
          // is updated and the returned count is 0.
          string sql = "update WELSAVIO_CBT_TT_PAPES set DATA_CONTENT=@DATA_CONTENT, DATA_CONTENT_USING_STATE=1 where SID=@SID and TESTING=@TESTING";
          return ExecuteNonQueryBySql(sql, (command) =>
          {
            Database.AddInParameter(command, "SID", DbType.String, paperSID);
            Database.AddInParameter(command, "TESTING", DbType.String, testing);
            Database.AddInParameter(command, "DATA_CONTENT", DbType.Binary, dataContent);
          }, null);
        }

        /// <summary>
        ///  加载试卷实体
        /// </summary>
        /// <param name="testing">考试SID</param>
        /// <param name="paperSID">试卷SID</param>
        /// <returns>试卷实体</returns>
        public WELSAVIO_CBT_TESTING_PAPER LoadTestingPaperBySID(string testing, string paperSID)
        {
            // select * brings back DATA_CONTENT too, so this load includes the full binary paper.
            string sql = "select * from WELSAVIO_CBT_TT_PAPES where SID=@SID and TESTING=@TESTING";
            // The reader is disposed as soon as the factory returns, so the entity has to be read
            // out of it inside this using block.
            using (IDataReader dr = ExecuteReaderBySql(sql, (command) =>
            {
                Database.AddInParameter(command, "SID", DbType.String, paperSID);
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
            }))
                return WELSAVIO_CBT_TESTING_PAPER.MakeFromDataReader(dr);
        }

        /// <summary>
        /// 加载考试指定试卷SID列表，不含试卷内容
        /// </summary>
        /// <param name="testing">考试SID</param>
        /// <param name="paperSIDs">试卷SID列表</param>
        /// <returns>试卷列表-不含试卷数据</returns>
        public List<WELSAVIO_CBT_TESTING_PAPER> LoadTestingPapersNoDataBySIDs(string testing, IEnumerable<string> paperSIDs)
        {
            // An empty input returns an empty list without touching the database, which also keeps
            // the IN list below from being empty; a null sequence makes Count throw.
            if (paperSIDs.Count() == 0)
                return new List<WELSAVIO_CBT_TESTING_PAPER>();
            // The sequence is copied once so the placeholder names and the bound values below come
            // from the same ordered list.
            List<string> sidList = paperSIDs.ToList();
            // Only generated placeholder names enter the SQL text; the SID values themselves are
            // bound as parameters. For three SIDs this yields "@SID0,@SID1,@SID2".
            string[] sidParams = sidList.Select((sid, index) => "@SID" + index).ToArray();
            string sql =
                "select SID,NAME,CODE,EFFECTIVE_BEGIN_TIME,EFFECTIVE_END_TIME,DATA_NAME,DATA_CONTENT_USING_STATE,TESTING from WELSAVIO_CBT_TT_PAPES " +
                "where TESTING=@TESTING and SID in (" + string.Join(",", sidParams) + ")";

            using (IDataReader dr = ExecuteReaderBySql(sql, (command) =>
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
                // The loop index must match the index used when building the placeholders, so
                // sidList[0] binds to SID0, sidList[1] to SID1, and so on.
                for (int i = 0; i < sidList.Count; i++)
                    Database.AddInParameter(command, "SID" + i, DbType.String, sidList[i]);
            }))
            {
                // The column list above leaves out DATA_CONTENT, so the returned entities are
                // built from metadata columns only.
                return WELSAVIO_CBT_TESTING_PAPER.MakeAllFromDataReader(dr);
            }
        }

        /// <summary>
        /// 加载考试指定试卷SID列表，包含试卷内容
        /// </summary>
        /// <param name="testing">考试SID</param>
        /// <param name="paperSIDs">试卷SID列表</param>
        /// <returns>试卷列表-含试卷数据</returns>
        public List<WELSAVIO_CBT_TESTING_PAPER> LoadTestingPapersBySIDs(string testing, IEnumerable<string> paperSIDs)
        {
            // Same guard as in LoadTestingPapersNoDataBySIDs: no SIDs, no query.
            if (paperSIDs.Count() == 0)
                return new List<WELSAVIO_CBT_TESTING_PAPER>();
            List<string> sidList = paperSIDs.ToList();
            string[] sidParams = sidList.Select((sid, index) => "@SID" + index).ToArray();
            // Differs from LoadTestingPapersNoDataBySIDs only in selecting every column, so the
            // binary content is loaded for each matched paper.
            string sql = "select * from WELSAVIO_CBT_TT_PAPES where TESTING=@TESTING and SID in (" + string.Join(",", sidParams) + ")";

            using (IDataReader dr = ExecuteReaderBySql(sql, (command) =>
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
                for (int i = 0; i < sidList.Count; i++)
                    Database.AddInParameter(command, "SID" + i, DbType.String, sidList[i]);
            }))
            {
                return WELSAVIO_CBT_TESTING_PAPER.MakeAllFromDataReader(dr);
            }
        }

        /// <summary>
        /// 根据考试场次获取考试下的试卷集
        /// </summary>
        /// <param name="testingSID">考试SID</param>
        /// <param name="assessmentSID">考试场次SID</param>
        /// <returns>试卷列表</returns>
        public List<WELSAVIO_CBT_TESTING_PAPER> LoadTestingPapersByAssessmentSID(string testingSID, string assessmentSID)
        {
          // The subquery reads paper SIDs from the link table WELSAVIO_CBT_TT_ASSE_PAPES for one
          // assessment; @TESTING appears in both the outer query and the subquery and is filled by
          // the one TESTING parameter.
          string sql =
                   "select SID,NAME,CODE,DATA_NAME,TESTING,EFFECTIVE_BEGIN_TIME,EFFECTIVE_END_TIME,DATA_CONTENT_USING_STATE from WELSAVIO_CBT_TT_PAPES " +
                   "where TESTING=@TESTING and SID in (select paper from WELSAVIO_CBT_TT_ASSE_PAPES where TESTING = @TESTING and TESTING_ASSESSMENT=@TESTING_ASSESSMENT)";           
          using (IDataReader dr = ExecuteReaderBySql(sql, (command) =>
          {
            Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
            Database.AddInParameter(command, "TESTING_ASSESSMENT", DbType.String, assessmentSID);
          }))
          {
            return WELSAVIO_CBT_TESTING_PAPER.MakeAllFromDataReader(dr);
          }
        }

        /// <summary>
        /// 加载所有与TestingAssessment没有建立任何连接的试卷集
        /// </summary>
        /// <param name="testingSID">考试SID</param>
        /// <returns>试卷列表</returns>
        public List<WELSAVIO_CBT_TESTING_PAPER> LoadPapersNoRelationAssessment(string testingSID)
        {
          // Returns papers of the testing whose SID appears in no link row for that testing, that
          // is, papers not attached to any assessment.
          string sql =
               "select SID,NAME,CODE,EFFECTIVE_BEGIN_TIME,EFFECTIVE_END_TIME,DATA_NAME,DATA_CONTENT_USING_STATE,TESTING from WELSAVIO_CBT_TT_PAPES " +
               "where TESTING = @TESTING and SID not in (select paper from WELSAVIO_CBT_TT_ASSE_PAPES where TESTING = @TESTING)";
          using (IDataReader dr = ExecuteReaderBySql(sql, (command) =>
          {
            Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
          }))
          {
            return WELSAVIO_CBT_TESTING_PAPER.MakeAllFromDataReader(dr);
          }
        }

        /// <summary>
        /// 根据考试SID获得试卷集合
        /// </summary>
        /// <param name="testingSID">考试SID</param>
        public IEnumerable<WELSAVIO_CBT_TESTING_PAPER> LoadPapersByTesting(string testingSID)
        {
          // No DATA_CONTENT here, so this is the light listing of all papers of one testing, with
          // no order requested.
          string sql =
               "select SID,NAME,CODE,DATA_NAME,TESTING,EFFECTIVE_BEGIN_TIME,EFFECTIVE_END_TIME, DATA_NAME,DATA_CONTENT_USING_STATE,TESTING " +
               " from WELSAVIO_CBT_TT_PAPES" +
               " where TESTING = @TESTING";
          using (IDataReader dr = ExecuteReaderBySql(sql, (command) =>
          {
            Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
          }))
          {
            // The method is declared as IEnumerable, but MakeAllFromDataReader returns a List
            // elsewhere in this class, so the result is already filled when the reader is disposed
            // and can be enumerated after return.
            return WELSAVIO_CBT_TESTING_PAPER.MakeAllFromDataReader(dr);
          }
        }

        /// <summary>
        /// 根据考试SID获得试卷集合包含DataContent数据
        /// </summary>
        /// <param name="testingSID">考试SID</param>
        /// <returns>按名称排序的试卷列表-含试卷数据</returns>
        public IEnumerable<WELSAVIO_CBT_TESTING_PAPER> LoadPaperDatasByTesting(string testingSID)
        {
          // Unlike LoadPapersByTesting, this returns every column including the blob and sorts the
          // rows by name.
          string sql =
               "select * from WELSAVIO_CBT_TT_PAPES where TESTING = @TESTING order by name";
          using (IDataReader dr = ExecuteReaderBySql(sql, (command) =>
          {
            Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
          }))
          {
            return WELSAVIO_CBT_TESTING_PAPER.MakeAllFromDataReader(dr);
          }
        }

        /// <summary>
        /// 导入试卷
        /// </summary>
        /// <param name="relation">试卷列表</param>
        /// <param name="testingSID">考试SID</param>
        /// <param name="isDelete">是否先删除所有</param>
        public void ImportPaperList(PaperSummaryManifest relation,string testingSID, bool isDelete)
        {
          string sql = string.Empty;

          // With isDelete, all papers of the testing are removed first, so the testing ends up
          // with exactly the manifest's papers; without it, only rows whose SID is in the manifest
          // are removed, so other existing papers stay and the manifest ones are replaced.
          if (isDelete)
          {
            sql = "delete from WELSAVIO_CBT_TT_PAPES where TESTING = @TESTING";                
            ExecuteNonQueryBySql(sql, (command) =>
            {
              Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
            }, null);
          }
          else
          {
            // One delete per manifest paper clears any row with the same testing and SID before
            // the insert below, which makes re-importing a paper a replace.
            foreach (PaperSummary paper in relation.Papers)
            {
              sql = "delete from WELSAVIO_CBT_TT_PAPES where TESTING = @TESTING and SID=@SID";
              ExecuteNonQueryBySql(sql, (command) =>
              {
                Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
                Database.AddInParameter(command, "SID", DbType.String, paper.SID);
              }, null);
            }            
          }

          // Inserts run only after all deletes; each summary is converted with
          // MakeFromPaperSummary for this testing and written through InsertTestingPaper, whose
          // return value is not checked here.
          foreach (PaperSummary paper in relation.Papers)
          {
            WELSAVIO_CBT_TESTING_PAPER dt = WELSAVIO_CBT_TESTING_PAPER.MakeFromPaperSummary(paper, testingSID);
            this.InsertTestingPaper(dt);
          }

          //删除连接关系里无用的数据，确保两个操作同一个试卷
          sql = "delete from WELSAVIO_CBT_TT_ASSE_PAPES where TESTING = @TESTING and PAPER not in(select sid from WELSAVIO_CBT_TT_PAPES where TESTING = @TESTING)";
          // Removes link rows of this testing whose PAPER is no longer in the papers table.
          // Example: papers A, B, C with a link each, manifest B and D; with isDelete the table
          // ends with B and D and the links to A and C are deleted; without it A, B, C, D remain
          // and no link is removed.
          ExecuteNonQueryBySql(sql, (command) =>
          {
            Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
          }, null);
        }  
    }
}
