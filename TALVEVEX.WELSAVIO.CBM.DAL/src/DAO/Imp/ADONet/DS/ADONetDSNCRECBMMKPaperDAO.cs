/*
 * Serves marking-paper rows from the in-memory DataSet held by the base class, under the table
 * name WELSAVIO_CBM_MARKING_PAPERS, with the TABLE_WELSAVIO_CBM_MK_PAPERS field list for imports.
 * Paper-scoped export, delete and count filter directly on the PAPER column with trPaperSID;
 * unlike the item DAO, they do no unit lookup. The same INCRECBMMKPaperDAO is implemented against
 * SQLite by EntLibSQLiteNCRECBMMKPaperDAO, which imports with the same field list. Here every
 * entity-level member throws NotSupportedException, so insert, update and single-record loads are
 * only available through that database implementation.
 */
using System.Data;

using TelleRio.Infrastructure.DataType;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TALVEVEX.WELSAVIO.CBM.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.Util;


namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.ADONet.DS
{
    /// <summary>
    /// Path:DAO.Imp.ADONet.DS.ADONetDSNCRECBMMKPaperDAO
    /// CreateTime:2011-04-11 14:28:29
    /// 此代码由CodeBuilder生成，修改后可能引起重大异常，请技术人员慎重修改
    /// Comment:阅卷错卷登记表DAO(ADONet.DS)
    /// </summary>
    public class ADONetDSNCRECBMMKPaperDAO : ADONetDSNCRECBMMKDAO, INCRECBMMKPaperDAO
    {
       /// <summary>             
        /// 阅卷错卷登记表DAO构造函数(ADONet.DS)
        /// </summary>
        public ADONetDSNCRECBMMKPaperDAO(DataSet dataSet)
            : base(dataSet)
        {
        }
        #region WELSAVIO_CBM_MK_PAPER

            #region MKPaper Export

            #region Element

            /// <summary>
        /// Path:TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.ADONet.DS.ADONetDSNCRECBMMKPaperDAO.ImportMKPaperRecords
        /// CreateTime:2010-09-08 13:06:59
        /// 此代码由CodeBuilder生成，修改后可能引起重大异常，请技术人员慎重修改
        /// Comment:导入阅卷错卷登记表数据
        /// </summary>
        /// <param name="dataReader">数据读取对象</param>
        /// <returns>导入行数</returns>
        public int ImportMKPaperRecords(System.Data.IDataReader dataReader)
        {
            // The in-memory table name is WELSAVIO_CBM_MARKING_PAPERS, which differs from the
            // SQLite table name. The field list is the same TABLE_WELSAVIO_CBM_MK_PAPERS
            // definition.
            return ImportRecordsForEach(dataReader, "WELSAVIO_CBM_MARKING_PAPERS", TABLE_WELSAVIO_CBM_MK_PAPERS.GetFields());
        }

        /// <summary>
        /// Path:TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.ADONet.DS.ADONetDSNCRECBMMKPaperDAO.ImportMKPaperRecordsForBatch
        /// CreateTime:2010-09-08 13:06:59
        /// 此代码由CodeBuilder生成，修改后可能引起重大异常，请技术人员慎重修改
        /// Comment:导入阅卷错卷登记表数据
        /// </summary>
        /// <param name="dataReader">数据读取对象</param>
        /// <returns>导入行数</returns>
        public int ImportMKPaperRecordsForBatch(System.Data.IDataReader dataReader)
        {
            // Same table and field list as the row-by-row import above, handed to the base batch
            // helper; the returned count is whatever that helper reports.
            return ImportRecordsForBatch(dataReader, "WELSAVIO_CBM_MARKING_PAPERS", TABLE_WELSAVIO_CBM_MK_PAPERS.GetFields());
        }

        /// <summary>
        /// Path:TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.ADONet.DS.ADONetDSNCRECBMMKPaperDAO.ExportMKPaperRecords
        /// CreateTime:2010-09-08 13:06:59
        /// 此代码由CodeBuilder生成，修改后可能引起重大异常，请技术人员慎重修改
        /// Comment:导出阅卷错卷登记表数据
        /// </summary>
        /// <returns>获取的数据读取对象</returns>
        public IDataReader ExportMKPaperRecords()
        {
            // No filter, so every paper row of every testing is included; the open reader is left
            // for the caller to dispose.
            return ExportRecordsByAll("WELSAVIO_CBM_MARKING_PAPERS");
        }
            
        /// <summary>
        /// Path:TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.ADONet.DS.ADONetDSNCRECBMMKPaperDAO.ExportMKPaperRecordsByTRPaperSID
        /// CreateTime:2010-09-08 13:06:59
        /// 此代码由CodeBuilder生成，修改后可能引起重大异常，请技术人员慎重修改
        /// Comment:按真实试卷内码导出阅卷错卷登记表数据
        /// </summary>
        /// <param name="trTestingSID">真实考试科目Sid键</param>
        /// <param name="trPaperSID">真实试卷SID</param>
        /// <returns>导出的数据记录</returns>
        public IDataReader ExportMKPaperRecordsByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            // PAPER is compared with trPaperSID, and this is the only pair in the filter, so no
            // testing condition is applied.
            var fieldValues = new DataFieldValue<string>[]
            {
                new DataFieldValue<string>("PAPER", trPaperSID)
            };
            // The reader is returned undisposed, the same as from the unfiltered export.
            return ExportRecordsByStringFields("WELSAVIO_CBM_MARKING_PAPERS", fieldValues);
        }
            
            #endregion
            #endregion

            #region MKPaper Delete

            #region Element

            /// <summary>
        /// Path:TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.ADONet.DS.ADONetDSNCRECBMMKPaperDAO.DeleteMKPaperRecords
        /// CreateTime:2010-09-08 13:06:59
        /// 此代码由CodeBuilder生成，修改后可能引起重大异常，请技术人员慎重修改
        /// Comment:删除阅卷错卷登记表数据
        /// </summary>
        /// <returns>删除的数据行数</returns>
        public int DeleteMKPaperRecords()
        {
            // Unconditional: empties the paper table in the DataSet.
            return DeleteRecordsByAll("WELSAVIO_CBM_MARKING_PAPERS");
        }

        /// <summary>
        /// Path:TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.ADONet.DS.ADONetDSNCRECBMMKPaperDAO.DeleteMKPaperRecordsByTRPaperSID
        /// CreateTime:2010-09-08 13:06:59
        /// 此代码由CodeBuilder生成，修改后可能引起重大异常，请技术人员慎重修改
        /// Comment:按真实试卷内码删除阅卷错卷登记表数据
        /// </summary>
        /// <param name="trTestingSID">真实考试科目Sid键</param>
        /// <param name="trPaperSID">真实试卷SID</param>
        /// <returns>删除数据的记录数</returns>
        public int DeleteMKPaperRecordsByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            // No testing condition is added, so every row whose PAPER value matches trPaperSID is
            // removed; these are the rows the filtered export above selects.
            return DeleteRecordsByStringField("WELSAVIO_CBM_MARKING_PAPERS", "PAPER", trPaperSID);
        }
        #endregion
        #endregion

            #region MKPaper Count
            #region Element

            /// <summary>
        /// Path:TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.ADONet.DS.ADONetDSNCRECBMMKPaperDAO.LoadMKPaperRecordCountByTRPaperSID
        /// CreateTime:2010-09-08 13:06:58
        /// 此代码由CodeBuilder生成，修改后可能引起重大异常，请技术人员慎重修改
        /// Comment:按真实试卷内码获取记录数
        /// </summary>
        /// <param name="trTestingSID">真实考试科目Sid键</param>
        /// <param name="trPaperSID">真实试卷SID</param>
        /// <returns>结果记录数</returns>
        public int LoadMKPaperRecordCountByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            // Counts on the same PAPER column that the filtered export and delete use, so all
            // three agree on which rows belong to a paper.
            return LoadRecordCountByStringField("WELSAVIO_CBM_MARKING_PAPERS", "PAPER", trPaperSID);
        }
        #endregion
        #endregion
        #endregion

        /// <summary>
        /// 实体操作不适用于内存数据集(同 Testing/Unit DAO)
        /// </summary>
        public int InsertMarkingPaper(WELSAVIO_CBM_MARKING_PAPER entity)
        {
            // Throws without touching the DataSet, as does every entity-level member below;
            // EntLibSQLiteNCRECBMMKPaperDAO implements these calls with SQL.
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Throws for any entity, including null.
        /// </summary>
        public int UpdateMarkingPaperBySID(WELSAVIO_CBM_MARKING_PAPER entity)
        {
            throw new System.NotSupportedException();
        }

        public int DeleteMarkingPaperBySID(string mkPaperSID)
        {
            throw new System.NotSupportedException();
        }

        public WELSAVIO_CBM_MARKING_PAPER LoadMarkingPaperBySID(string markingPaperSID)
        {
            throw new System.NotSupportedException();
        }

        public WELSAVIO_CBM_MARKING_PAPER LoadMarkingPaperByPaper(string testing, string paper)
        {
            throw new System.NotSupportedException();
        }

        public System.Collections.Generic.List<WELSAVIO_CBM_MARKING_PAPER> LoadMarkingPapersByTesting(string testing)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Throws here, whereas the SQLite DAO answers the same call with a query on PAPER.
        /// </summary>
        public WELSAVIO_CBM_MARKING_PAPER LoadFirstMKPaperByTRPaperSID(string trPaperSID)
        {
            throw new System.NotSupportedException();
        }
    }
}
