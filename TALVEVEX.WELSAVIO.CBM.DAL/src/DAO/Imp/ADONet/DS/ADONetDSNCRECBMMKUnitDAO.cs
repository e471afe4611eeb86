using System;
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Reader;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.DAL.Util;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TALVEVEX.WELSAVIO.CBM.DAL.Struct;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.ADONet.DS
{
    /// <summary>
    /// 基于ADO.Net DataSet的 WELSAVIO.CBM MK Unit DAO
    /// </summary>
    public class ADONetDSNCRECBMMKUnitDAO : ADONetDSNCRECBMMKDAO, INCRECBMMKUnitDAO
    {        
        /// <summary>
        /// 基于ADO.Net DataSet的 ADONetDSNCRECBMMKUnitDAO 构造函数
        /// </summary>
        /// <param name="dataSet"></param>
        public ADONetDSNCRECBMMKUnitDAO(DataSet dataSet)
            : base(dataSet)
        {
        }

        /// <summary>
        /// 导入所有MK Unit记录
        /// </summary>
        /// <param name="dataReader">用于导入的数据来源</param>
        /// <returns>成功导入的记录数</returns>
        public int ImportMKUnitRecords(IDataReader dataReader)
        {
            // Imports row by row into the WELSAVIO_CBM_MARKING_UNITS table using the field list of
            // TABLE_WELSAVIO_CBM_MK_UNITS; returns the count of rows imported.
            return ImportRecordsForEach(dataReader, "WELSAVIO_CBM_MARKING_UNITS", TABLE_WELSAVIO_CBM_MK_UNITS.GetFields());
        }

        /// <summary>
        /// 批量导入所有MK Unit记录[此方法可能存在数据兼容问题，建议尽可能使用ImportMKUnitRecords方法替代]
        /// </summary>
        /// <param name="dataReader">用于导入的数据来源</param>
        /// <returns>成功导入的记录数</returns>
        public int ImportMKUnitRecordsForBatch(IDataReader dataReader)
        {
            // Same table and field list as the per-row import, but in one batch; the summary above
            // advises the per-row method where data compatibility is in doubt.
            return ImportRecordsForBatch(dataReader, "WELSAVIO_CBM_MARKING_UNITS", TABLE_WELSAVIO_CBM_MK_UNITS.GetFields());
        }

        /// <summary>
        /// 导出所有MK Unit记录
        /// </summary>
        /// <returns>数据来源</returns>
        public IDataReader ExportMKUnitRecords()
        {
            return ExportRecordsByAll("WELSAVIO_CBM_MARKING_UNITS");
        }

        /// <summary>
        /// 通过TR Paper SID导出相应的MK Unit记录
        /// </summary>
        /// <param name="trTestingSID">TR Testing SID</param>
        /// <param name="trPaperSID">TR Paper SID</param>
        /// <returns>数据来源</returns>
        public IDataReader ExportMKUnitRecordsByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            string mkPaperSID = FindMKPaperSIDByTRPaperSID(trTestingSID, trPaperSID);
            // With no matching MK paper, an empty reader is returned rather than null, so callers
            // can always iterate the result.
            if (mkPaperSID == null)
            {
                DataTable dataTable = GetDataTableByName("WELSAVIO_CBM_MARKING_UNITS");
                if (dataTable == null)
                {
                    // The empty reader still needs the table for its column schema, so a missing
                    // table is reported instead of returning a reader without columns.
                    throw new KeyNotFoundException(string.Format("tableName:{0}", "WELSAVIO_CBM_MARKING_UNITS"));
                }
                return new DataRowDataReader(dataTable, new DataRow[0]);
            }
            return ExportRecordsByStringFields("WELSAVIO_CBM_MARKING_UNITS", new DataFieldValue<string>[] { new DataFieldValue<string>("MK_PAPER", mkPaperSID) });
        }

        /// <summary>
        /// 删除所有MK Unit记录
        /// </summary>
        /// <returns>成功删除的记录数</returns>
        public int DeleteMKUnitRecords()
        {
            return DeleteRecordsByAll("WELSAVIO_CBM_MARKING_UNITS");
        }


        /// <summary>
        /// 通过TR Testing SID, TR Paper SID删除相应的MK Unit记录
        /// </summary>
        /// <param name="trTestingSID">TR Testing SID</param>
        /// <param name="trPaperSID">TR Paper SID</param>
        /// <returns>成功删除的记录数</returns>
        public int DeleteMKUnitRecordsByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            string mkPaperSID = FindMKPaperSIDByTRPaperSID(trTestingSID, trPaperSID);
            // No MK paper means nothing can reference it, so zero deleted is reported without
            // touching the table.
            if (mkPaperSID == null)
            {
                return 0;
            }
            return DeleteRecordsByStringField("WELSAVIO_CBM_MARKING_UNITS", "MK_PAPER", mkPaperSID);
        }

        /// <summary>
        /// 通过TR Testing SID, TR Paper SID读取相应的MK Unit记录数量
        /// </summary>
        /// <param name="trTestingSID">TR Testing SID</param>
        /// <param name="trPaperSID">TR Paper SID</param>
        /// <returns>记录数</returns>
        public int LoadMKUnitRecordCountByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            string mkPaperSID = FindMKPaperSIDByTRPaperSID(trTestingSID, trPaperSID);
            // Without a matching MK paper the count is zero; no table lookup happens.
            if (mkPaperSID == null)
            {
                return 0;
            }
            return LoadRecordCountByStringField("WELSAVIO_CBM_MARKING_UNITS", "MK_PAPER", mkPaperSID);
            
        }

        #region INCRECBMMKUnitDAO 成员


        /// <summary>
        /// The interface members in this region all throw NotSupportedException for this
        /// DataSet-backed implementation; use the Import, Export, Delete and Load methods above.
        /// </summary>
        public int InsertMarkingUnit(WELSAVIO_CBM_MARKING_UNIT entity)
        {
            throw new NotSupportedException();
        }

        public int DeleteMarkingUnitByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            throw new NotSupportedException();
        }

        public int DeleteMarkingUnitByMKPaperSID(string mkPaperSID)
        {
            throw new NotSupportedException();
        }

        public WELSAVIO_CBM_MARKING_UNIT LoadMarkingUnitBySID(string markingUnitSID)
        {
            throw new NotSupportedException();
        }

        public List<WELSAVIO_CBM_MARKING_UNIT> LoadMarkingUnitsByMarkingPaper(string markingPaperSID)
        {
            throw new NotSupportedException();
        }

        public List<WELSAVIO_CBM_MARKING_UNIT> LoadMarkingUnitsByPaper(string testing, string paper)
        {
            throw new NotSupportedException();
        }

        public List<string> LoadMarkingUnitSIDsByMarkingPaper(string markingPaperSID)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
