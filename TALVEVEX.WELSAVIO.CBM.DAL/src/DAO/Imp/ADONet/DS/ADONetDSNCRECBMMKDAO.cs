/*
 * Resolves marking-side ids from a teaching paper id by walking three DataSet tables in turn. The
 * paper's PAPER column gives a marking paper SID. Units whose MK_PAPER column equals that SID give
 * unit SIDs, and items whose UNIT column is in that set give item SIDs. Each lookup calls the one
 * before it, and a step that finds nothing ends the chain with null or an empty list without
 * querying the next table. A table absent from the DataSet raises KeyNotFoundException carrying
 * its name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.DAO.Imp.ADONet.DS;
using TALVEVEX.WELSAVIO.CBM.DAL.Struct;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.ADONet.DS
{
    /// <summary>
    /// Base for marking DAOs backed by an in-memory DataSet; subclasses call these protected
    /// lookups to limit their own table operations to one paper.
    /// </summary>
    public class ADONetDSNCRECBMMKDAO : ADONetDSDAO
    {
        public ADONetDSNCRECBMMKDAO(DataSet dataSet)
            : base(dataSet)
        {
        }

        /// <summary>
        /// 根据授课考试考次编号、授课考试试卷编号返回阅卷答题卡编号
        /// </summary>
        /// <returns></returns>
        protected String FindMKPaperSIDByTRPaperSID(String trTestingSID, String trPaperSID)
        {
            DataTable dataTable = GetDataTableByName("WELSAVIO_CBM_MARKING_PAPERS");
            if (dataTable == null) { throw new KeyNotFoundException(String.Format("tableName:{0}", "WELSAVIO_CBM_MARKING_PAPERS")); }
            // The id is spliced into a DataTable.Select filter expression, so single quotes are
            // doubled: O'Neil becomes O''Neil. A null id is searched as an empty string.
            DataRow[] mkPaperRows = dataTable.Select(String.Format("{0}='{1}'",
                TABLE_WELSAVIO_CBM_MK_PAPERS.FIELD_NAME_PAPER,
                (trPaperSID ?? String.Empty).Replace("'", "''")
                ));
            // No match means the paper has no marking paper, and the null result makes the callers
            // below return empty lists.
            if (mkPaperRows.Length < 1) { return null; }
            // If several rows carry the same PAPER value, the first row Select returns is used.
            return SQLValue.GetString(mkPaperRows[0]["SID"]);
        }

        /// <summary>
        /// 根据授课考试考次编号、授课考试试卷编号返回阅卷单元编号表
        /// </summary>
        /// <returns></returns>
        protected List<String> FindMKUnitSIDsByTRPaperSID(String trTestingSID, String trPaperSID)
        {
            String mPaperSID = FindMKPaperSIDByTRPaperSID(trTestingSID, trPaperSID);
            // A blank SID stops the chain as well as a null one, so a row with an empty SID yields
            // no units.
            if (String.IsNullOrWhiteSpace(mPaperSID))
            {
                return new List<string>();
            }

            DataTable dataTable = GetDataTableByName("WELSAVIO_CBM_MARKING_UNITS");
            if (dataTable == null) { throw new KeyNotFoundException(String.Format("tableName:{0}", "WELSAVIO_CBM_MARKING_UNITS")); }            

            DataRow[] unitRows = dataTable.Select(String.Format("{0}='{1}'",
                TABLE_WELSAVIO_CBM_MK_UNITS.FIELD_NAME_MK_PAPER,
                mPaperSID.Replace("'", "''")
                ));
            // An empty result is returned as a new list, so callers can always test Count without
            // a null check.
            if (unitRows.Length == 0) { return new List<string>(); }

            return GetFieldValuesByFieldName<String>(unitRows, TABLE_WELSAVIO_CBM_MK_UNITS.FIELD_NAME_SID);            
        }

        /// <summary>
        /// 根据授课考试考次编号、授课考试试卷编号返回阅卷题目编号表
        /// </summary>
        /// <returns></returns>
        protected List<String> FindMKItemSIDsByTRPaperSID(String trTestingSID, String trPaperSID)
        {
            var unitSIDs = FindMKUnitSIDsByTRPaperSID(trTestingSID, trPaperSID);
            if (unitSIDs.Count == 0) { return new List<string>(); }

            DataTable dataTable = GetDataTableByName("WELSAVIO_CBM_MARKING_ITEMS");
            if (dataTable == null) { throw new KeyNotFoundException(String.Format("tableName:{0}", "WELSAVIO_CBM_MARKING_ITEMS")); }

            // The unit list is known to be non-empty here, because the empty case returned above.
            // The IN filter is built from all of the paper's unit SIDs at once.
            DataRow[] itemRows = dataTable.Select(String.Format("{0} in ({1})",
                    TABLE_WELSAVIO_CBM_MK_ITEMS.FIELD_NAME_UNIT,
                    SQLHelper.FormatParamsToString(unitSIDs)
                    ));
            if (itemRows.Length == 0) { return new List<string>(); }

            return GetFieldValuesByFieldName<String>(itemRows, TABLE_WELSAVIO_CBM_MK_ITEMS.FIELD_NAME_SID);
        }
         
    }
}
