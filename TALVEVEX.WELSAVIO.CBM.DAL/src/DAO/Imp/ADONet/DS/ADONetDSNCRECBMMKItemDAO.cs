/*
 * Serves marking-item rows from the in-memory DataSet held by the base class, under the table name
 * WELSAVIO_CBM_MARKING_ITEMS, with the TABLE_WELSAVIO_CBM_MK_ITEMS field list for imports. Items
 * are tied to a paper only through their UNIT column. Each paper-scoped member first calls the
 * base method FindMKUnitSIDsByTRPaperSID with the testing and paper keys, then filters items on
 * UNIT with that result, so export, delete and count for one paper resolve units the same way. The
 * unfiltered import, export and delete act on the whole table, and the entity-level interface
 * members throw NotSupportedException.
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
    /// Path:DAO.Imp.ADONet.DS.ADONetDSNCRECBMMKItemDAO
    /// CreateTime:2011-04-11 14:28:28
    /// 此代码由CodeBuilder生成，修改后可能引起重大异常，请技术人员慎重修改
    /// Comment:阅卷题目登记表DAO(ADONet.DS)
    /// </summary>
    public class ADONetDSNCRECBMMKItemDAO : ADONetDSNCRECBMMKDAO, INCRECBMMKItemDAO
    {
       /// <summary>             
        /// 阅卷题目登记表DAO构造函数(ADONet.DS)
        /// </summary>
        public ADONetDSNCRECBMMKItemDAO(DataSet dataSet)
            : base(dataSet)
        {
        }
        #region WELSAVIO_CBM_MK_ITEM

        #region MKItem Export

        #region Element

        /// <summary>
        /// Path:TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.ADONet.DS.ADONetDSNCRECBMMKItemDAO.ImportMKItemRecords
        /// CreateTime:2010-09-08 13:06:59
        /// 此代码由CodeBuilder生成，修改后可能引起重大异常，请技术人员慎重修改
        /// Comment:导入阅卷题目登记表数据
        /// </summary>
        /// <param name="dataReader">数据读取对象</param>
        /// <returns>导入行数</returns>
        public int ImportMKItemRecords(System.Data.IDataReader dataReader)
        {
            // Rows are stored as they come, with no paper lookup; an item whose UNIT is not among
            // the units FindMKUnitSIDsByTRPaperSID later returns for a paper will not be seen by
            // that paper's export, delete or count.
            return ImportRecordsForEach(dataReader, "WELSAVIO_CBM_MARKING_ITEMS", TABLE_WELSAVIO_CBM_MK_ITEMS.GetFields());
        }

        /// <summary>
        /// Path:TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.ADONet.DS.ADONetDSNCRECBMMKItemDAO.ImportMKItemRecordsForBatch
        /// CreateTime:2010-09-08 13:06:59
        /// 此代码由CodeBuilder生成，修改后可能引起重大异常，请技术人员慎重修改
        /// Comment:导入阅卷题目登记表数据
        /// </summary>
        /// <param name="dataReader">数据读取对象</param>
        /// <returns>导入行数</returns>
        public int ImportMKItemRecordsForBatch(System.Data.IDataReader dataReader)
        {
            // Same target table and field list as ImportMKItemRecords, sent through the base batch
            // helper instead of the row-by-row one.
            return ImportRecordsForBatch(dataReader, "WELSAVIO_CBM_MARKING_ITEMS", TABLE_WELSAVIO_CBM_MK_ITEMS.GetFields());
        }

        /// <summary>
        /// Path:TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.ADONet.DS.ADONetDSNCRECBMMKItemDAO.ExportMKItemRecords
        /// CreateTime:2010-09-08 13:06:59
        /// 此代码由CodeBuilder生成，修改后可能引起重大异常，请技术人员慎重修改
        /// Comment:导出阅卷题目登记表数据
        /// </summary>
        /// <returns>获取的数据读取对象</returns>
        public IDataReader ExportMKItemRecords()
        {
            // No filter: every item of every paper, returned as an open reader that the caller
            // must close.
            return ExportRecordsByAll("WELSAVIO_CBM_MARKING_ITEMS");
        }
            
        /// <summary>
        /// Path:TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.ADONet.DS.ADONetDSNCRECBMMKItemDAO.ExportMKItemRecordsByTRPaperSID
        /// CreateTime:2010-09-08 13:06:59
        /// 此代码由CodeBuilder生成，修改后可能引起重大异常，请技术人员慎重修改
        /// Comment:按真实试卷内码导出阅卷题目登记表数据
        /// </summary>
        /// <param name="trTestingSID">真实考试科目Sid键</param>
        /// <param name="trPaperSID">真实试卷SID</param>
        /// <returns>导出的数据记录</returns>
        public IDataReader ExportMKItemRecordsByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            // Both keys go to the unit lookup, and the units it returns decide which items are
            // exported; the item rows' own paper is never read here.
            var units = FindMKUnitSIDsByTRPaperSID(trTestingSID, trPaperSID);
            // The unit lookup result becomes the value of a single UNIT field pair; how that value
            // is matched against the rows is decided by ExportRecordsByStringFields.
            var fieldValues = new DataFieldValue<string>[]
            {
                new DataFieldValue<string>("UNIT", units)
            };
            return ExportRecordsByStringFields("WELSAVIO_CBM_MARKING_ITEMS", fieldValues);
        }
            
        #endregion

        #endregion

        #region MKItem Delete

        #region Element

        /// <summary>
        /// Path:TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.ADONet.DS.ADONetDSNCRECBMMKItemDAO.DeleteMKItemRecords
        /// CreateTime:2010-09-08 13:06:59
        /// 此代码由CodeBuilder生成，修改后可能引起重大异常，请技术人员慎重修改
        /// Comment:删除阅卷题目登记表数据
        /// </summary>
        /// <returns>删除的数据行数</returns>
        public int DeleteMKItemRecords()
        {
            // Removes all items regardless of unit or paper.
            return DeleteRecordsByAll("WELSAVIO_CBM_MARKING_ITEMS");
        }

        /// <summary>
        /// Path:TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.ADONet.DS.ADONetDSNCRECBMMKItemDAO.DeleteMKItemRecordsByTRPaperSID
        /// CreateTime:2010-09-08 13:06:59
        /// 此代码由CodeBuilder生成，修改后可能引起重大异常，请技术人员慎重修改
        /// Comment:按真实试卷内码删除阅卷题目登记表数据
        /// </summary>
        /// <param name="trTestingSID">真实考试科目Sid键</param>
        /// <param name="trPaperSID">真实试卷SID</param>
        /// <returns>删除数据的记录数</returns>
        public int DeleteMKItemRecordsByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            // Units are resolved before the delete through the same lookup the export uses, so
            // this removes the items that ExportMKItemRecordsByTRPaperSID selects for the same
            // keys.
            var units = FindMKUnitSIDsByTRPaperSID(trTestingSID, trPaperSID);
            // Uses the array overload with a single UNIT pair, the same shape as the export
            // filter, rather than the single-field overload used by the other DataSet DAOs.
            int i = DeleteRecordsByStringFields("WELSAVIO_CBM_MARKING_ITEMS", 
                new[] { new DataFieldValue<string>("UNIT", units) });
            return i;
        }
        #endregion

        #endregion

        #region MKItem Count
        #region Element

        /// <summary>
        /// Path:TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.ADONet.DS.ADONetDSNCRECBMMKItemDAO.LoadMKItemRecordCountByTRPaperSID
        /// CreateTime:2010-09-08 13:06:58
        /// 此代码由CodeBuilder生成，修改后可能引起重大异常，请技术人员慎重修改
        /// Comment:按真实试卷内码获取记录数
        /// </summary>
        /// <param name="trTestingSID">真实考试科目Sid键</param>
        /// <param name="trPaperSID">真实试卷SID</param>
        /// <returns>结果记录数</returns>
        public int LoadMKItemRecordCountByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            // Same two-step path as export and delete, so the count is taken over the same UNIT
            // selection.
            var units = FindMKUnitSIDsByTRPaperSID(trTestingSID, trPaperSID);
            int j = LoadRecordCountByStringFields("WELSAVIO_CBM_MARKING_ITEMS",
                new[] { new DataFieldValue<string>("UNIT", units) });
            return j;
        }
        #endregion

        #endregion

        #endregion

        /// <summary>
        /// 实体操作不适用于内存数据集(同 Testing/Unit DAO)
        /// </summary>
        public int InsertMarkingItem(WELSAVIO_CBM_MARKING_ITEM entity)
        {
            // Entity-level item access throws NotSupportedException here.
            // DeleteMarkingItemsByTRPaperSID below throws while DeleteMKItemRecordsByTRPaperSID
            // above works, so paper-scoped deletion over the DataSet has to go through the latter.
            throw new System.NotSupportedException();
        }

        public int DeleteMarkingItemsByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            throw new System.NotSupportedException();
        }

        public int DeleteMarkingItemsByMKPaperSID(string mkPaperSID)
        {
            throw new System.NotSupportedException();
        }

        public System.Collections.Generic.List<WELSAVIO_CBM_MARKING_ITEM> LoadMarkingItemsByMKPaperSID(string mkPaperSID)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Throws for any input, including an empty unit sequence.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<WELSAVIO_CBM_MARKING_ITEM>> LoadMarkingItemsByUnits(System.Collections.Generic.IEnumerable<string> units)
        {
            throw new System.NotSupportedException();
        }
    }
}
