/*
 * Implements the marking-paper DAO against SQLite through the Database object of the base
 * EntLibSQLiteDAO, which is built from the connection string. Every statement targets the table
 * WELSAVIO_CBM_MK_PAPES. Bulk imports are delegated to base helpers with the
 * TABLE_WELSAVIO_CBM_MK_PAPERS field list, while export, delete, insert, update, load and count
 * build their SQL text here. Values are bound as named string parameters inside a callback handed
 * to ExecuteReaderBySql, ExecuteNonQueryBySql or ExecuteScalarBySql, which receives the command.
 * Load methods turn the reader into entities with WELSAVIO_CBM_MARKING_PAPER.MakeFromDataReader or
 * MakeAllFromDataReader and dispose it, whereas export methods return the open reader to the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Data;

using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TALVEVEX.WELSAVIO.CBM.DAL.Struct;
using TelleRio.Biz.Model.Common;
using TelleRio.SubSystem.CBT.DAL.Util;


namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// Path:DAO.Imp.EntLib.NSQLite.EntLibSQLiteNCRECBMMKPaperDAO
    /// CreateTime:2011-04-11 15:08:03
    /// 此代码由CodeBuilder生成，修改后可能引起重大异常，请技术人员慎重修改
    /// Comment:阅卷错卷登记表DAO(EntLib.NSQLite)
    /// </summary>
    public class EntLibSQLiteNCRECBMMKPaperDAO : EntLibSQLiteDAO, INCRECBMMKPaperDAO
    {
       /// <summary>             
        /// 阅卷错卷登记表DAO构造函数,池化(EntLib.NSQLite)
        /// </summary>
        public EntLibSQLiteNCRECBMMKPaperDAO(string connectionString)
            : base(connectionString)
        {
        }

        #region WELSAVIO_CBM_MK_PAPER

        #region MKPaper Export

        #region Element

        /// <summary>
        /// Path:TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite.EntLibSQLiteNCRECBMMKPaperDAO.ImportMKPaperRecords
        /// CreateTime:2010-09-08 13:06:59
        /// 此代码由CodeBuilder生成，修改后可能引起重大异常，请技术人员慎重修改
        /// Comment:导入阅卷错卷登记表数据
        /// </summary>
        /// <param name="dataReader">数据读取对象</param>
        /// <returns>导入行数</returns>
        public int ImportMKPaperRecords(System.Data.IDataReader dataReader)
        {
            // Rows are imported one at a time into the WELSAVIO_CBM_MK_PAPES table, using the
            // column list from TABLE_WELSAVIO_CBM_MK_PAPERS. The returned count is whatever
            // ImportRecordsForEach reports.
            return ImportRecordsForEach(dataReader, "WELSAVIO_CBM_MK_PAPES", TABLE_WELSAVIO_CBM_MK_PAPERS.GetFields());
        }

        /// <summary>
        /// Path:TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite.EntLibSQLiteNCRECBMMKPaperDAO.ImportMKPaperRecordsForBatch
        /// CreateTime:2010-09-08 13:06:59
        /// 此代码由CodeBuilder生成，修改后可能引起重大异常，请技术人员慎重修改
        /// Comment:导入阅卷错卷登记表数据
        /// </summary>
        /// <param name="dataReader">数据读取对象</param>
        /// <returns>导入行数</returns>
        public int ImportMKPaperRecordsForBatch(System.Data.IDataReader dataReader)
        {
            // Batch import uses the base helper ImportRecordsForBatchWithoutTrans, not the
            // ImportRecordsForBatch that the DataSet DAO calls, with the same table and field list
            // as the row-by-row import above.
            return ImportRecordsForBatchWithoutTrans(dataReader, "WELSAVIO_CBM_MK_PAPES", TABLE_WELSAVIO_CBM_MK_PAPERS.GetFields());
        }

        /// <summary>
        /// Path:TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite.EntLibSQLiteNCRECBMMKPaperDAO.ExportMKPaperRecords
        /// CreateTime:2010-09-08 13:06:59
        /// 此代码由CodeBuilder生成，修改后可能引起重大异常，请技术人员慎重修改
        /// Comment:导出阅卷错卷登记表数据
        /// </summary>
        /// <returns>获取的数据读取对象</returns>
        public IDataReader ExportMKPaperRecords()
        {
            // select * returns every column and every row of every testing.
            string sql = "select * from WELSAVIO_CBM_MK_PAPES";
            // The reader is returned open and is never disposed here, so the caller must read and
            // close it.
            return ExecuteReaderBySql(sql);
        }
            
        /// <summary>
        /// Path:TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite.EntLibSQLiteNCRECBMMKPaperDAO.ExportMKPaperRecordsByTRPaperSID
        /// CreateTime:2010-09-08 13:06:59
        /// 此代码由CodeBuilder生成，修改后可能引起重大异常，请技术人员慎重修改
        /// Comment:按真实试卷内码导出阅卷错卷登记表数据
        /// </summary>
        /// <param name="trTestingSID">真实考试科目Sid键</param>
        /// <param name="trPaperSID">真实试卷SID</param>
        /// <returns>导出的数据记录</returns>
        public IDataReader ExportMKPaperRecordsByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            // The paper SID is sent as a bound value, not spliced into the SQL text; the only
            // condition is PAPER, so rows of every testing for that paper are returned.
            string sql = "select * from WELSAVIO_CBM_MK_PAPES mkps where mkps.PAPER=@PAPER";
            var dataReader = ExecuteReaderBySql(sql, command =>
            {
                // AddInParameter names the parameter without the @ prefix used in the SQL text,
                // and every binding in this class follows the same convention.
                this.Database.AddInParameter(command, "PAPER", DbType.String, trPaperSID);
            });

            // Returned undisposed; the Load methods below wrap their readers in using instead.
            return dataReader;
        }
        #endregion

        #endregion

        #region MKPaper Delete
        #region Element

        /// <summary>
        /// Path:TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite.EntLibSQLiteNCRECBMMKPaperDAO.DeleteMKPaperRecords
        /// CreateTime:2010-09-08 13:06:59
        /// 此代码由CodeBuilder生成，修改后可能引起重大异常，请技术人员慎重修改
        /// Comment:删除阅卷错卷登记表数据
        /// </summary>
        /// <returns>删除的数据行数</returns>
        public int DeleteMKPaperRecords()
        {
            // No WHERE clause, so every row of the table is removed, across all MK_TESTING values.
            string sql = "delete from WELSAVIO_CBM_MK_PAPES";
            return ExecuteNonQueryBySql(sql);
        }

        /// <summary>
        /// Path:TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite.EntLibSQLiteNCRECBMMKPaperDAO.DeleteMKPaperRecordsByTRPaperSID
        /// CreateTime:2010-09-08 13:06:59
        /// 此代码由CodeBuilder生成，修改后可能引起重大异常，请技术人员慎重修改
        /// Comment:按真实试卷内码删除阅卷错卷登记表数据
        /// </summary>
        /// <param name="trTestingSID">真实考试科目Sid键</param>
        /// <param name="trPaperSID">真实试卷SID</param>
        /// <returns>删除数据的记录数</returns>
        public int DeleteMKPaperRecordsByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            // Removes every row with this PAPER value in any MK_TESTING, which is the same set
            // that ExportMKPaperRecordsByTRPaperSID selects.
            string sql = "delete from WELSAVIO_CBM_MK_PAPES as mkps where mkps.PAPER=@PAPER";
            int i = ExecuteNonQueryBySql(sql, command =>
            {
                this.Database.AddInParameter(command, "PAPER", DbType.String, trPaperSID);
            });

            return i;
        }

        #endregion
        #endregion

        #region MKPaper Insert
        
        #region Element
        /// <summary>             
        /// Path:TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite.EntLibSQLiteNCRECBMMKPaperDAO.InsertMarkingPaper
        /// CreateTime:2011-04-11 15:08:03
        /// 此代码由CodeBuilder生成，修改后可能引起重大异常，请技术人员慎重修改
        /// Comment:插入一条阅卷错卷登记表记录
        /// </summary>
        /// <param name="entity">阅卷错卷登记表实体对象</param>
        /// <returns>插入行数</returns>
        public int InsertMarkingPaper(WELSAVIO_CBM_MARKING_PAPER entity)
        {
            // Six columns and six parameters in matching order; SID is taken from the entity and
            // nothing here generates it.
            string sql = "insert into WELSAVIO_CBM_MK_PAPES(SID,MK_TESTING,PAPER,PAPER_NAME,PAPER_CODE,PAPER_DATA_NAME) values(@SID,@MK_TESTING,@PAPER,@PAPER_NAME,@PAPER_CODE,@PAPER_DATA_NAME)";
            // The result is the count that ExecuteNonQueryBySql reports for the insert.
            var i = ExecuteNonQueryBySql(sql, command =>
            {
                this.Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                // MK_TESTING is written only by this insert; UpdateMarkingPaperBySID leaves it
                // unchanged.
                this.Database.AddInParameter(command, "MK_TESTING", DbType.String, entity.MK_TESTING);
                this.Database.AddInParameter(command, "PAPER", DbType.String, entity.PAPER);
                this.Database.AddInParameter(command, "PAPER_NAME", DbType.String, entity.PAPER_NAME);
                this.Database.AddInParameter(command, "PAPER_CODE", DbType.String, entity.PAPER_CODE);
                this.Database.AddInParameter(command, "PAPER_DATA_NAME", DbType.String, entity.PAPER_DATA_NAME);
            });

            return i;
        }

         
        #endregion

        #endregion

        #region MKPaper Update
        
        #region Element
        /// <summary>             
        /// Path:TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite.EntLibSQLiteNCRECBMMKPaperDAO.UpdateMarkingPaperBySID
        /// CreateTime:2011-04-11 15:08:03
        /// 此代码由CodeBuilder生成，修改后可能引起重大异常，请技术人员慎重修改
        /// Comment:按阅卷错卷登记表内码更新阅卷错卷登记表记录
        /// </summary>
        /// <param name="entity">阅卷错卷登记表记录实体</param>
        /// <returns>更新行数</returns>
        public int UpdateMarkingPaperBySID(WELSAVIO_CBM_MARKING_PAPER entity)
        {
            // MK_TESTING is absent from the SET list, so an update can change the paper fields but
            // never moves a row to another testing; SID is used only to find the row.
            string sql = "update WELSAVIO_CBM_MK_PAPES set PAPER=@PAPER,PAPER_NAME=@PAPER_NAME,PAPER_CODE=@PAPER_CODE,PAPER_DATA_NAME=@PAPER_DATA_NAME where SID=@SID";
            int i = ExecuteNonQueryBySql(sql, command =>
            {
                // Parameters are added here in an order that differs from their order in the SQL
                // text, so the statement relies on binding by name.
                this.Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                this.Database.AddInParameter(command, "PAPER", DbType.String, entity.PAPER);
                this.Database.AddInParameter(command, "PAPER_NAME", DbType.String, entity.PAPER_NAME);
                this.Database.AddInParameter(command, "PAPER_CODE", DbType.String, entity.PAPER_CODE);
                this.Database.AddInParameter(command, "PAPER_DATA_NAME", DbType.String, entity.PAPER_DATA_NAME);
            });

            return i;
        }
        #endregion

        #endregion

        #region MKPaper Delete
        
        #region Element
        /// <summary>             
        /// Path:TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite.EntLibSQLiteNCRECBMMKPaperDAO.DeleteMarkingPaperBySID
        /// CreateTime:2011-04-11 15:08:03
        /// 此代码由CodeBuilder生成，修改后可能引起重大异常，请技术人员慎重修改
        /// Comment:按阅卷错卷登记表内码删除阅卷错卷登记表记录
        /// </summary>
        /// <param name="mkPaperSID">阅卷错卷登记表SID</param>
        /// <returns>删除行数</returns>
        public int DeleteMarkingPaperBySID(string mkPaperSID)
        {
            // Removes only rows whose SID equals mkPaperSID; other rows for the same paper stay,
            // unlike with DeleteMKPaperRecordsByTRPaperSID.
            string sql = "delete from WELSAVIO_CBM_MK_PAPES where SID=@SID";
            int i = ExecuteNonQueryBySql(sql, command =>
            {
                this.Database.AddInParameter(command, "SID", DbType.String, mkPaperSID);
            });

            return i;
        }
         
        #endregion

        #endregion

        #region MKPaper Load
        #region Element
        /// <summary>             
        /// Path:TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite.EntLibSQLiteNCRECBMMKPaperDAO.LoadMarkingPaperBySID
        /// CreateTime:2011-04-11 15:08:03
        /// 此代码由CodeBuilder生成，修改后可能引起重大异常，请技术人员慎重修改
        /// Comment:按阅卷错卷登记表内码返回阅卷错卷登记表对象(主键载入)
        /// </summary>
        /// <param name="markingPaperSID">阅卷错卷登记表SID</param>
        /// <returns>阅卷错卷登记表记录实体对象</returns>
        public WELSAVIO_CBM_MARKING_PAPER LoadMarkingPaperBySID(string markingPaperSID)
        {
            // Same table and SID condition as DeleteMarkingPaperBySID, so a row found here is the
            // row that delete would remove.
            string sql = "select * from WELSAVIO_CBM_MK_PAPES where SID=@SID";
            using (var reader = ExecuteReaderBySql(sql, command =>
            {
                this.Database.AddInParameter(command, "SID", DbType.String, markingPaperSID);
            }))
            {
                // The return expression is evaluated before the using disposes the reader, so
                // MakeFromDataReader has finished reading by then; returning the reader itself
                // from inside the using would hand back a disposed object.
                return WELSAVIO_CBM_MARKING_PAPER.MakeFromDataReader(reader);
            }
        }
        /// <summary>             
        /// Path:TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite.EntLibSQLiteNCRECBMMKPaperDAO.LoadMarkingPaperByPaper
        /// CreateTime:2011-04-11 15:08:03
        /// 此代码由CodeBuilder生成，修改后可能引起重大异常，请技术人员慎重修改
        /// Comment:按考试和试卷返回阅卷班
        /// </summary>
        /// <param name="testing">考试</param>
        /// <param name="paper">试卷</param>
        /// <returns>阅卷班</returns>
        public WELSAVIO_CBM_MARKING_PAPER LoadMarkingPaperByPaper(string testing, string paper)
        {
            // Both MK_TESTING and PAPER must match, so the same paper under another testing is not
            // found.
            string sql = "select * from WELSAVIO_CBM_MK_PAPES where MK_TESTING=@MK_TESTING and PAPER=@PAPER";
            using (var reader = ExecuteReaderBySql(sql, command =>
            {
                this.Database.AddInParameter(command, "MK_TESTING", DbType.String, testing);
                this.Database.AddInParameter(command, "PAPER", DbType.String, paper);
            }))
            {
                // Builds a single entity, like LoadMarkingPaperBySID, and the reader is disposed
                // once it is built.
                return WELSAVIO_CBM_MARKING_PAPER.MakeFromDataReader(reader);
            }
        }
        /// <summary>             
        /// Path:TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite.EntLibSQLiteNCRECBMMKPaperDAO.LoadMarkingPapersByTesting
        /// CreateTime:2011-04-11 15:08:03
        /// 此代码由CodeBuilder生成，修改后可能引起重大异常，请技术人员慎重修改
        /// Comment:按考试返回阅卷班列表
        /// </summary>
        /// <param name="testing">考试</param>
        /// <returns>阅卷班列表</returns>
        public List<WELSAVIO_CBM_MARKING_PAPER> LoadMarkingPapersByTesting(string testing)
        {
            // Filters on MK_TESTING only, so every paper of the testing qualifies.
            string sql = "select * from WELSAVIO_CBM_MK_PAPES where MK_TESTING=@MK_TESTING";
            using (var reader = ExecuteReaderBySql(sql, command =>
            {
                this.Database.AddInParameter(command, "MK_TESTING", DbType.String, testing);
            }))
            {
                // MakeAllFromDataReader builds the List that is returned, where MakeFromDataReader
                // builds one entity; the reader is disposed after the list is built.
                return WELSAVIO_CBM_MARKING_PAPER.MakeAllFromDataReader(reader);
            }
        }
            
        /// <summary>
        /// Path:TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite.EntLibSQLiteNCRECBMMKPaperDAO.LoadFirstMKPaperByTRPaperSID
        /// CreateTime:2010-09-20 12:22:33
        /// 此代码由CodeBuilder生成，修改后可能引起重大异常，请技术人员慎重修改
        /// Comment:按真实试卷内码获取数据记录
        /// </summary>
        /// <param name="trPaperSID">真实试卷SID</param>
        /// <returns>结果数据记录，无时返回null</returns>
        public WELSAVIO_CBM_MARKING_PAPER LoadFirstMKPaperByTRPaperSID(string trPaperSID)
        {
            // There is no MK_TESTING condition and no ORDER BY, so when the paper appears under
            // several testings, the entity comes from SQLite's result order; per the summary, the
            // result is null when no row matches.
            string sql = "select * from WELSAVIO_CBM_MK_PAPES where PAPER=@PAPER";
            using (var reader = ExecuteReaderBySql(sql, command =>
            {
                this.Database.AddInParameter(command, "PAPER", DbType.String, trPaperSID);
            }))
            {
                return WELSAVIO_CBM_MARKING_PAPER.MakeFromDataReader(reader);
            }
        }
        #endregion

        #endregion

      
        #endregion

        /// <summary>
        /// Returns 0 rather than failing when no row has this PAPER, because count(*) always yields
        /// exactly one row.
        /// </summary>
        public int LoadMKPaperRecordCountByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            // 与按试卷导出同一连接条件，只按 PAPER 过滤
            string sql = "select count(*) from WELSAVIO_CBM_MK_PAPES mkps where mkps.PAPER=@PAPER";
            // Convert.ToInt32 accepts whatever numeric type the provider returns for count(*) and
            // throws OverflowException if the count exceeds Int32.MaxValue (2147483647).
            return System.Convert.ToInt32(ExecuteScalarBySql(sql, command =>
                Database.AddInParameter(command, "PAPER", DbType.String, trPaperSID)));
        }
    }
}
