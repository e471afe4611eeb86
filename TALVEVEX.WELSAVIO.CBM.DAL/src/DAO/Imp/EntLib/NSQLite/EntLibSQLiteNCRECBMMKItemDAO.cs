/*
 * Gives SQLite access to marking item rows, which reach a marking paper only through their UNIT,
 * so every paper-scoped query joins or nests through the units and marking papers tables. The
 * methods do not depend on one another. Each one builds a single SQL statement and binds its
 * values in a callback passed to a base-class execute helper. Each returns an affected-row count,
 * a scalar, an undisposed reader, or entities built by ReadFromDataReader. Bulk import and export
 * move whole rows using the column set from TABLE_WELSAVIO_CBM_MK_ITEMS.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Data.Common;
using TALVEVEX.WELSAVIO.CBM.DAL.Struct;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// Reads and writes rows of WELSAVIO_CBM_MK_ITEMS. Each item belongs to a unit (UNIT), each unit to
    /// a marking paper (MK_PAPER), and each marking paper links to a paper (PAPER) in
    /// WELSAVIO_CBM_MK_PAPES.
    /// </summary>
    public class EntLibSQLiteNCRECBMMKItemDAO : EntLibSQLiteDAO, INCRECBMMKItemDAO
    {
        #region Constructors

        public EntLibSQLiteNCRECBMMKItemDAO(string connectionString)
            : base(connectionString)
        {
        }

        #endregion Constructors

        #region Export/Import

        public int ImportMKItemRecords(IDataReader dataReader)
        {
            // The column set comes from TABLE_WELSAVIO_CBM_MK_ITEMS.GetFields(), so the reader must
            // supply those fields.
            return base.ImportRecordsForEach(dataReader, "WELSAVIO_CBM_MK_ITEMS", TABLE_WELSAVIO_CBM_MK_ITEMS.GetFields());
        }

        public int ImportMKItemRecordsForBatch(IDataReader dataReader)
        {
            // The column set matches ImportMKItemRecords; only the base-class import routine
            // differs.
            return base.ImportRecordsForBatchWithoutTrans(dataReader, "WELSAVIO_CBM_MK_ITEMS", TABLE_WELSAVIO_CBM_MK_ITEMS.GetFields());
        }

        public IDataReader ExportMKItemRecords()
        {
            string sql = string.Format("select * from WELSAVIO_CBM_MK_ITEMS");
            // Every row is returned unfiltered, and the reader is not disposed here, so the caller
            // owns closing it.
            return base.ExecuteReaderBySql(sql, null);
        }

        public IDataReader ExportMKItemRecordsByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            // Because select * spans all three joined tables, each result row carries the unit and
            // marking paper columns as well as the item columns.
            string sql = "select * from WELSAVIO_CBM_MK_ITEMS mkis,WELSAVIO_CBM_MK_UNITS mkus,WELSAVIO_CBM_MK_PAPES mkps where mkis.UNIT=mkus.SID and mkus.MK_PAPER=mkps.SID and mkps.PAPER=@PAPER";
            return base.ExecuteReaderBySql(sql, (command) =>
            {
                base.Database.AddInParameter(command, "PAPER", DbType.String, trPaperSID);
            });
        }
        public int DeleteMKItemRecords()
        {
            // Removes every row in the table without a condition; the result is the affected-row
            // count.
            string sql = string.Format("delete from WELSAVIO_CBM_MK_ITEMS");
            return base.ExecuteNonQueryBySql(sql, null);
        }
        #endregion Export/Import

        #region Delete

        public int DeleteMKItemRecordsByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            // The nested subqueries walk from paper to marking papers to units to items, so only
            // items whose unit belongs to a marking paper for that paper are removed. This is the
            // same scope that export by paper reads.
            string sql = "delete from WELSAVIO_CBM_MK_ITEMS where UNIT in (select SID from WELSAVIO_CBM_MK_UNITS where MK_PAPER in (select SID from WELSAVIO_CBM_MK_PAPES where PAPER=@PAPER))";
            return base.ExecuteNonQueryBySql(sql, (command) =>
            {
                base.Database.AddInParameter(command, "PAPER", DbType.String, trPaperSID);
            });
        }

        #endregion Delete

        #region 读卷批次和用户选择试卷相关

        public int InsertMarkingItem(WELSAVIO_CBM_MARKING_ITEM entity)
        {
            // The column list and the parameter list must keep the same count and order. The four
            // SEQ fields bind as Int32 and the rest bind as String.
            var sql = "insert into WELSAVIO_CBM_MK_ITEMS(SID,UNIT,SEQ,ITEM,ITEM_NAME,SECTION_STRUCT,SECTION_STRUCT_NAME,SECTION_STRUCT_SEQ,SECTION_STRUCT_PARTITION,SECTION_STRUCT_PARTITION_NAME,SECTION_STRUCT_PARTITION_SEQ,ITEM_STRUCT,ITEM_STRUCT_NAME,ITEM_STRUCT_SEQ) values(@SID,@UNIT,@SEQ,@ITEM,@ITEM_NAME,@SECTION_STRUCT,@SECTION_STRUCT_NAME,@SECTION_STRUCT_SEQ,@SECTION_STRUCT_PARTITION,@SECTION_STRUCT_PARTITION_NAME,@SECTION_STRUCT_PARTITION_SEQ,@ITEM_STRUCT,@ITEM_STRUCT_NAME,@ITEM_STRUCT_SEQ)";
            return this.ExecuteNonQueryBySql(sql, (command) =>
            {
                #region 参数赋值
                Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                Database.AddInParameter(command, "UNIT", DbType.String, entity.UNIT);
                Database.AddInParameter(command, "SEQ", DbType.Int32, entity.SEQ);
                Database.AddInParameter(command, "ITEM", DbType.String, entity.ITEM);
                Database.AddInParameter(command, "ITEM_NAME", DbType.String, entity.ITEM_NAME);
                Database.AddInParameter(command, "SECTION_STRUCT", DbType.String, entity.SECTION_STRUCT);
                Database.AddInParameter(command, "SECTION_STRUCT_NAME", DbType.String, entity.SECTION_STRUCT_NAME);
                Database.AddInParameter(command, "SECTION_STRUCT_SEQ", DbType.Int32, entity.SECTION_STRUCT_SEQ);
                Database.AddInParameter(command, "SECTION_STRUCT_PARTITION", DbType.String, entity.SECTION_STRUCT_PARTITION);
                Database.AddInParameter(command, "SECTION_STRUCT_PARTITION_NAME", DbType.String, entity.SECTION_STRUCT_PARTITION_NAME);
                Database.AddInParameter(command, "SECTION_STRUCT_PARTITION_SEQ", DbType.Int32, entity.SECTION_STRUCT_PARTITION_SEQ);
                Database.AddInParameter(command, "ITEM_STRUCT", DbType.String, entity.ITEM_STRUCT);
                Database.AddInParameter(command, "ITEM_STRUCT_NAME", DbType.String, entity.ITEM_STRUCT_NAME);
                Database.AddInParameter(command, "ITEM_STRUCT_SEQ", DbType.Int32, entity.ITEM_STRUCT_SEQ);
                #endregion
            });
        }

        public int DeleteMarkingItemsByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            // Unlike DeleteMKItemRecordsByTRPaperSID, the marking paper must match both MK_TESTING
            // and PAPER, so items under the same paper in another testing are kept.
            var sql = "delete from WELSAVIO_CBM_MK_ITEMS where UNIT in (select SID from WELSAVIO_CBM_MK_UNITS where MK_PAPER in (select SID from WELSAVIO_CBM_MK_PAPES where MK_TESTING=@MK_TESTING and PAPER=@PAPER))";
            return this.ExecuteNonQueryBySql(sql, (command) =>
            {
                #region 参数赋值
                Database.AddInParameter(command, "MK_TESTING", DbType.String, trTestingSID);
                Database.AddInParameter(command, "PAPER", DbType.String, trPaperSID);
                #endregion
            });
        }

        public int DeleteMarkingItemsByMKPaperSID(string mkPaperSID)
        {
            var sql = "delete from WELSAVIO_CBM_MK_ITEMS where UNIT in (select SID from WELSAVIO_CBM_MK_UNITS where MK_PAPER=@MK_PAPER)";
            return this.ExecuteNonQueryBySql(sql, (command) =>
            {
                #region 参数赋值
                Database.AddInParameter(command, "MK_PAPER", DbType.String, mkPaperSID);
                #endregion
            });
        }

        public List<WELSAVIO_CBM_MARKING_ITEM> LoadMarkingItemsByMKPaperSID(string mkPaperSID)
        {
            // Collects items for every unit of the marking paper; the list is empty when the paper
            // has no units or its units have no items.
            var sql = "select * from WELSAVIO_CBM_MK_ITEMS where UNIT in (select SID from WELSAVIO_CBM_MK_UNITS where MK_PAPER=@MK_PAPER)";
            var list = new List<WELSAVIO_CBM_MARKING_ITEM>();
            using (var reader = this.ExecuteReaderBySql(sql, (command) =>
            {
                #region 参数赋值
                Database.AddInParameter(command, "MK_PAPER", DbType.String, mkPaperSID);
                #endregion
            }))
            {
                while (reader.Read())
                {
                    var entity = WELSAVIO_CBM_MARKING_ITEM.ReadFromDataReader(reader);
                    list.Add(entity);
                }
                // The return sits inside the using block, so the reader is disposed once the list
                // is built.
                return list;
            }
        }

        public Dictionary<string, List<WELSAVIO_CBM_MARKING_ITEM>> LoadMarkingItemsByUnits(IEnumerable<string> units)
        {
            var map = new Dictionary<string, List<WELSAVIO_CBM_MARKING_ITEM>>();
            // An empty sequence returns an empty map without querying, and a null sequence throws
            // ArgumentNullException from Count().
            if (units.Count() == 0)
            {
                return map;
            }
            // The unit values are inlined into the SQL text by SQLHelper.FormatParamsToString
            // instead of being bound, which is why no parameter callback is passed.
            var sql = "select * from WELSAVIO_CBM_MK_ITEMS where UNIT in (" + SQLHelper.FormatParamsToString(units) + ")";
            using (var reader = this.ExecuteReaderBySql(sql, null))
            {
                while (reader.Read())
                {
                    var entity = WELSAVIO_CBM_MARKING_ITEM.ReadFromDataReader(reader);
                    // Rows are grouped by their UNIT. For units {"u1","u2"} where only u1 has two
                    // rows, the map holds "u1" with two items and has no "u2" key, so callers must
                    // handle missing keys.
                    if (!map.ContainsKey(entity.UNIT))
                    {
                        map.Add(entity.UNIT, new List<WELSAVIO_CBM_MARKING_ITEM>());
                    }
                    map[entity.UNIT].Add(entity);
                }
                return map;
            }
        }
        #endregion

        public int LoadMKItemRecordCountByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            // 与按试卷导出同一连接条件，只按 PAPER 过滤
            string sql = "select count(*) from WELSAVIO_CBM_MK_ITEMS mkis,WELSAVIO_CBM_MK_UNITS mkus,WELSAVIO_CBM_MK_PAPES mkps where mkis.UNIT=mkus.SID and mkus.MK_PAPER=mkps.SID and mkps.PAPER=@PAPER";
            // SQLite returns count(*) as a 64-bit integer. Convert.ToInt32 narrows it, throwing
            // OverflowException past int range, and yields 0 if the scalar is null.
            return System.Convert.ToInt32(ExecuteScalarBySql(sql, command =>
                Database.AddInParameter(command, "PAPER", DbType.String, trPaperSID)));
        }
    }
}
