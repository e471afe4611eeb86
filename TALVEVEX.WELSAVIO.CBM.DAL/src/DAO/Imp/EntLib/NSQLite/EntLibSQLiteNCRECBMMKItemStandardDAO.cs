/*
 * Data access for marking-item scoring standards stored in the SQLite table
 * WELSAVIO_CBM_MK_ITEM_STANS, covering bulk import and export, deletes at several scopes, single
 * inserts and grouped loads. Queries tied to a paper walk the chain standard → marking item → unit
 * → marking paper through the MARKING_ITEM, UNIT and MK_PAPER foreign keys. All SQL runs through
 * the inherited ExecuteReaderBySql, ExecuteNonQueryBySql and ExecuteScalarBySql helpers. Each one
 * takes an optional callback that binds parameters to the command before it runs. Readers returned
 * by the export methods are left open for the caller to consume and dispose.
 */
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TALVEVEX.WELSAVIO.CBM.DAL.Struct;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// Holds no state of its own beyond what the base DAO keeps for the connection, so each method
    /// builds and runs its command independently.
    /// </summary>
    public class EntLibSQLiteNCRECBMMKItemStandardDAO : EntLibSQLiteDAO, INCRECBMMKItemStandardDAO
    {
        #region 构造

        /// <summary>
        /// The connection string is passed straight to the base DAO, which owns the database access
        /// used by every method here.
        /// </summary>
        public EntLibSQLiteNCRECBMMKItemStandardDAO(String connectionString)
            : base(connectionString)
        {
        }

        #endregion 构造

        #region INCRECBMMKItemStandardDAO 成员

        /// <summary>
        /// 导入阅卷-评分细则(循环单个导入。)
        /// </summary>
        /// <param name="dataReader">阅卷-评分细则数据源</param>
        /// <returns>影响数据库记录数</returns>
        public int ImportMKItemStandardRecords(IDataReader dataReader)
        {
            // Rows are imported one at a time into the table under its short name
            // WELSAVIO_CBM_MK_ITEM_STANS, using the field list of the standards table definition.
            return base.ImportRecordsForEach(dataReader, "WELSAVIO_CBM_MK_ITEM_STANS", TABLE_WELSAVIO_CBM_MK_ITEM_STANDARDS.GetFields());
        }

        /// <summary>
        /// 导入阅卷-评分细则(批量导入)。
        /// </summary>
        /// <param name="dataReader">阅卷-评分细则数据源</param>
        /// <returns>影响数据库记录数</returns>
        public int ImportMKItemStandardRecordsForBatch(IDataReader dataReader)
        {
            // Uses the same target table and field list as the one-at-a-time import above and
            // differs only in the base import routine it calls.
            return base.ImportRecordsForBatchWithoutTrans(dataReader, "WELSAVIO_CBM_MK_ITEM_STANS", TABLE_WELSAVIO_CBM_MK_ITEM_STANDARDS.GetFields());
        }

        /// <summary>
        /// 导出阅卷-评分细则记录(所有记录)。
        /// </summary>
        /// <returns>阅卷-评分细则数据源</returns>
        public IDataReader ExportMKItemStandardRecords()
        {
            String commandText = "select * from WELSAVIO_CBM_MK_ITEM_STANS";

            // Passing null instead of a callback means no parameters are bound, which fits this
            // unfiltered select.
            return base.ExecuteReaderBySql(commandText, null);
        }

        /// <summary>
        /// 导出阅卷-单科目评卷点给分细则记录(只获取指定科目数据)。
        /// </summary>
        /// <param name="trTestingSID">考试标识</param>
        /// <param name="trPaperSID">考卷标识</param>
        /// <returns>阅卷-评分细则数据源</returns>
        public IDataReader ExportMKItemStandardRecordsByTRPaperSID(String trTestingSID, String trPaperSID)
        {
            // The inner joins keep only standards whose item, unit and marking paper rows all
            // exist, so orphaned standards are not exported even when their paper matches.
            String commandText = " select * from WELSAVIO_CBM_MK_ITEM_STANS mkiss,WELSAVIO_CBM_MK_ITEMS mkis,WELSAVIO_CBM_MK_UNITS mkus,WELSAVIO_CBM_MK_PAPES mkps where mkiss.MARKING_ITEM=mkis.SID and mkis.UNIT=mkus.SID and mkus.MK_PAPER=mkps.SID and mkps.PAPER=@PAPER";

            return base.ExecuteReaderBySql(commandText, command =>
            {
                // Only the paper identifier is bound, and its name matches @PAPER in the SQL
                // without the prefix.
                base.Database.AddInParameter(command, "PAPER", DbType.String, trPaperSID);
            });
        }

        /// <summary>
        /// 删除阅卷-评分细则记录(所有记录)。
        /// </summary>
        /// <returns>影响数据库记录数</returns>
        public int DeleteMKItemStandardRecords()
        {
            String commandText = "delete from WELSAVIO_CBM_MK_ITEM_STANS";

            // Both callbacks are null because the unconditional delete has no parameters.
            return base.ExecuteNonQueryBySql(commandText, null, null);
        }

        /// <summary>
        /// 删除阅卷-单科目评卷点给分细则记录(只删除指定科目数据)。
        /// </summary>
        /// <param name="trTestingSID">考试标识</param>
        /// <param name="trPaperSID">考卷标识</param>
        /// <returns>影响数据库记录数</returns>
        public int DeleteMKItemStandardRecordsByTRPaperSID(String trTestingSID, String trPaperSID)
        {
            // The nested IN subqueries follow the same chain as the paper export, deleting
            // standards whose marking paper row has the given PAPER value.
            String commandText = "delete from WELSAVIO_CBM_MK_ITEM_STANS where MARKING_ITEM in (select SID from WELSAVIO_CBM_MK_ITEMS where UNIT in (select SID from WELSAVIO_CBM_MK_UNITS where MK_PAPER in (select SID from WELSAVIO_CBM_MK_PAPES where PAPER=@PAPER)))";

            return base.ExecuteNonQueryBySql(commandText, command =>
            {
                base.Database.AddInParameter(command, "PAPER", DbType.String, trPaperSID);
            }, null);
        }

        /// <summary>
        /// 插入单个标记细则。
        /// </summary>
        /// <param name="entity">标记细则。</param>
        /// <returns>影响记录数。</returns>
        public int InsertMarkingItemStandard(WELSAVIO_CBM_MARKING_ITEM_STANDARD entity)
        {
            // Six columns are written explicitly, and the SID comes from the entity rather than
            // being generated here.
            String commandText = "insert into WELSAVIO_CBM_MK_ITEM_STANS(SID,MARKING_ITEM,MARK_STANDARD,MARK_STANDARD_NAME,SEQ,SN) values(@SID,@MARKING_ITEM,@MARK_STANDARD,@MARK_STANDARD_NAME,@SEQ,@SN)";

            return base.ExecuteNonQueryBySql(commandText, command =>
            {
                base.Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                base.Database.AddInParameter(command, "MARKING_ITEM", DbType.String, entity.MARKING_ITEM);
                base.Database.AddInParameter(command, "MARK_STANDARD", DbType.String, entity.MARK_STANDARD);
                base.Database.AddInParameter(command, "MARK_STANDARD_NAME", DbType.String, entity.MARK_STANDARD_NAME);
                // SEQ is the only non-string column and is bound as Int32.
                base.Database.AddInParameter(command, "SEQ", DbType.Int32, entity.SEQ);
                base.Database.AddInParameter(command, "SN", DbType.String, entity.SN);
            }, null);
        }

        /// <summary>
        /// 删除考试中特定科目的所有评卷细则信息。
        /// </summary>
        /// <param name="trTestingSID">考试标识。</param>
        /// <param name="trPaperSID">考试科目。</param>
        /// <returns>影响记录数。</returns>
        public int DeleteMarkingItemStandardsByTRPaperSID(String trTestingSID, String trPaperSID)
        {
            // Unlike the paper-only delete above, the innermost subquery also requires MK_TESTING
            // to match, so only marking papers under that testing record are affected.
            String commandText = "delete from WELSAVIO_CBM_MK_ITEM_STANS where MARKING_ITEM in (select SID from WELSAVIO_CBM_MK_ITEMS where UNIT in (select SID from WELSAVIO_CBM_MK_UNITS where MK_PAPER in (select SID from WELSAVIO_CBM_MK_PAPES where MK_TESTING=@MK_TESTING and PAPER=@PAPER)))";

            return base.ExecuteNonQueryBySql(commandText, command =>
            {
                base.Database.AddInParameter(command, "MK_TESTING", DbType.String, trTestingSID);
                base.Database.AddInParameter(command, "PAPER", DbType.String, trPaperSID);
            }, null);
        }

        /// <summary>
        /// 删除标记单科目所有评卷细则信息。
        /// </summary>
        /// <param name="mkPaperSID">单科目标识。</param>
        /// <returns>影响记录数。</returns>
        public int DeleteMarkingItemStandardsByMKPaperSID(String mkPaperSID)
        {
            // Starts the chain one level lower, at units that belong directly to the given marking
            // paper SID.
            String commandText = "delete from WELSAVIO_CBM_MK_ITEM_STANS where MARKING_ITEM in (select SID from WELSAVIO_CBM_MK_ITEMS where UNIT in (select SID from WELSAVIO_CBM_MK_UNITS where MK_PAPER=@MK_PAPER))";

            return base.ExecuteNonQueryBySql(commandText, command =>
            {
                base.Database.AddInParameter(command, "MK_PAPER", DbType.String, mkPaperSID);
            }, null);
        }

        /// <summary>
        /// 根据单科目加载所有的标记细则信息。
        /// </summary>
        /// <param name="mkPaperSID">单科目标识。</param>
        /// <returns>标记细则列表。</returns>
        public List<WELSAVIO_CBM_MARKING_ITEM_STANDARD> LoadMarkingItemStandardsByMKPaperSID(String mkPaperSID)
        {
            String commandText = "select * from WELSAVIO_CBM_MK_ITEM_STANS where MARKING_ITEM in (select SID from WELSAVIO_CBM_MK_ITEMS where UNIT in (select SID from WELSAVIO_CBM_MK_UNITS where MK_PAPER=@MK_PAPER))";

            // A list is always returned, and it is empty when no standards match.
            List<WELSAVIO_CBM_MARKING_ITEM_STANDARD> result = new List<WELSAVIO_CBM_MARKING_ITEM_STANDARD> { };

            // The using block disposes the reader after all rows are read, which the exporting
            // methods leave to their callers.
            using (IDataReader dataReader = base.ExecuteReaderBySql(commandText, command =>
            {
                base.Database.AddInParameter(command, "MK_PAPER", DbType.String, mkPaperSID);
            }))
            {
                while (dataReader.Read())
                {
                    // Each row is turned into an entity by the entity's own reader mapping, which
                    // relies on the select * column set.
                    WELSAVIO_CBM_MARKING_ITEM_STANDARD entity = WELSAVIO_CBM_MARKING_ITEM_STANDARD.ReadFromDataReader(dataReader);
                    result.Add(entity);
                }
                return result;
            }
        }

        /// <summary>
        /// 根据单位的SID，加载在这些单位下面的评分细则
        /// </summary>
        /// <param name="units">单位标识集合</param>
        /// <returns>评分细则列表</returns>
        public Dictionary<String, Dictionary<String, List<WELSAVIO_CBM_MARKING_ITEM_STANDARD>>> LoadMarkingItemStandardsByUnits(IEnumerable<String> units)
        {
            // Result shape is unit SID → marking item SID → list of standards for that item.
            Dictionary<String, Dictionary<String, List<WELSAVIO_CBM_MARKING_ITEM_STANDARD>>> result = new Dictionary<string, Dictionary<string, List<WELSAVIO_CBM_MARKING_ITEM_STANDARD>>>();
            // An empty input returns the empty dictionary early, which also keeps the SQL from
            // being built with an empty IN () list.
            if (units.Count() == 0) return result;

            // The units are copied to a list so that the placeholder loop and the later binding
            // loop see the same items at the same indexes.
            List<String> unitList = units.ToList();
            String[] paramNames = new String[unitList.Count];
            for (int i = 0; i < unitList.Count; i++)
            {
                // For three units this gives @UNIT0, @UNIT1 and @UNIT2, which are joined into IN
                // (@UNIT0,@UNIT1,@UNIT2).
                paramNames[i] = "@UNIT" + i;
            }

            // Only the generated placeholder names go into the SQL text, and the unit values
            // themselves are bound as parameters below.
            String commandText = "select mkis.UNIT,mkiss.* from WELSAVIO_CBM_MK_ITEM_STANS mkiss,WELSAVIO_CBM_MK_ITEMS mkis where mkiss.MARKING_ITEM=mkis.SID and mkis.UNIT in (" + String.Join(",", paramNames) + ")";
            using (IDataReader dataReader = base.ExecuteReaderBySql(commandText, command =>
            {
                for (int i = 0; i < unitList.Count; i++)
                {
                    // Names are bound without the @ prefix, and index i pairs each one with the
                    // same unit used for its placeholder.
                    base.Database.AddInParameter(command, "UNIT" + i, DbType.String, unitList[i]);
                }
            }))
            {
                while (dataReader.Read())
                {
                    // UNIT is taken from the joined marking-item row, because the standard row
                    // holds only its MARKING_ITEM key.
                    String keyUNIT = SQLValue.ReadFieldFromDataReader<String>(dataReader, "UNIT");
                    WELSAVIO_CBM_MARKING_ITEM_STANDARD entity = WELSAVIO_CBM_MARKING_ITEM_STANDARD.ReadFromDataReader(dataReader);
                    // Inner maps and lists are created the first time a key appears. For example,
                    // rows (U1,I1), (U1,I1) and (U1,I2) yield {U1: {I1: [2 items], I2: [1 item]}}.
                    if (!result.ContainsKey(keyUNIT))
                    {
                        result.Add(keyUNIT, new Dictionary<string, List<WELSAVIO_CBM_MARKING_ITEM_STANDARD>>());
                    }
                    if (!result[keyUNIT].ContainsKey(entity.MARKING_ITEM))
                    {
                        result[keyUNIT].Add(entity.MARKING_ITEM, new List<WELSAVIO_CBM_MARKING_ITEM_STANDARD>());
                    }
                    result[keyUNIT][entity.MARKING_ITEM].Add(entity);
                }
                // Units that have no standards get no key, so callers should not assume every
                // requested unit is present.
                return result;
            }
        }

        #endregion INCRECBMMKItemStandardDAO 成员

        /// <summary>
        /// Returns the number of standards that the paper export would yield for the same paper.
        /// </summary>
        public int LoadMKItemStandardRecordCountByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            // 与按试卷导出同一连接条件，只按 PAPER 过滤
            string sql = "select count(*) from WELSAVIO_CBM_MK_ITEM_STANS mkiss,WELSAVIO_CBM_MK_ITEMS mkis,WELSAVIO_CBM_MK_UNITS mkus,WELSAVIO_CBM_MK_PAPES mkps where mkiss.MARKING_ITEM=mkis.SID and mkis.UNIT=mkus.SID and mkus.MK_PAPER=mkps.SID and mkps.PAPER=@PAPER";
            // The scalar comes back as an object, and Convert.ToInt32 turns the count into the int
            // return value.
            return System.Convert.ToInt32(ExecuteScalarBySql(sql, command =>
                Database.AddInParameter(command, "PAPER", DbType.String, trPaperSID)));
        }
    }
}
