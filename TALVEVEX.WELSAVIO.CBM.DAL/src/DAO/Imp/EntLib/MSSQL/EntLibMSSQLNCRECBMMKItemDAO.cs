/*
 * Reads and writes the marking-item table on SQL Server through the Enterprise Library Database
 * object. Rows come in through the inherited import helpers and are written one at a time by
 * InsertMarkingItem. They go out as open readers, as entity lists, or as a dictionary grouped by
 * unit, and they are removed or counted by paper. Items never point at a paper directly: every
 * paper-based query goes from the item's UNIT to the unit's SID, then from the unit's MK_PAPER to
 * the paper's SID. Each method builds its command with GetSqlStringCommand on this.Database, binds
 * values with AddInParameter, then executes it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TALVEVEX.WELSAVIO.CBM.DAL.Struct;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// 表 WELSAVIO_CBM_MARKING_ITEMS 数据访问者对象（EntLib模式，MSSQL方式）
    /// </summary>
    public partial class EntLibMSSQLNCRECBMMKItemDAO : EntLibMSSQLDAO, DAO.Inf.INCRECBMMKItemDAO
    {
        //构造器：通过连接字符串进行构造
        public EntLibMSSQLNCRECBMMKItemDAO(string connectionString)
            : base(connectionString)
        {
        }

        //方法：导入阅卷评估项记录集合（使用数据读取器的方式迭代导入，注意：内部不含事务处理）
        public int ImportMKItemRecords(IDataReader dataReader)
        {
            // Passes the same table name and field list as the batch variant below, so the two
            // differ only in which base helper does the import; the count returned is whatever
            // that helper returns.
            return base.ImportRecordsForEach(dataReader, TABLE_WELSAVIO_CBM_MK_ITEMS.Name, TABLE_WELSAVIO_CBM_MK_ITEMS.GetFields());
        }

        //方法：导入阅卷评估项记录集合（使用数据读取器的方式批量导入，注意：内部不含事务处理）
        public int ImportMKItemRecordsForBatch(IDataReader dataReader)
        {
            return base.ImportRecordsForBatchWithoutTrans(dataReader, TABLE_WELSAVIO_CBM_MK_ITEMS.Name, TABLE_WELSAVIO_CBM_MK_ITEMS.GetFields());
        }

        //方法：导出阅卷评估项记录集合（获取数据读取器）
        public IDataReader ExportMKItemRecords()
        {
            // With no where clause, the reader yields every row of the items table, with every
            // column in the table's own order.
            string sqlString = "select * from " + TABLE_WELSAVIO_CBM_MK_ITEMS.Name;

            // Unlike the SQLite DAO, this builds the command directly on Database; the returned
            // reader is left open for the caller to dispose.
            DbCommand command = GetSqlStringCommand(this.Database, sqlString);

            return this.Database.ExecuteReader(command);
        }

        //方法：导出阅卷评估项记录集合（根据“外部项目下考试场次SID和试卷SID筛选”条件进行过滤；获取数据读取器）
        public IDataReader ExportMKItemRecordsByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            // The comma joins link item to unit to paper; only the paper SID filters, and
            // trTestingSID is not used in this query.
            string sqlString = "select * from " + TABLE_WELSAVIO_CBM_MK_ITEMS.Name + " mkis," + TABLE_WELSAVIO_CBM_MK_UNITS.Name + " mkus," + TABLE_WELSAVIO_CBM_MK_PAPERS.Name + " mkps" +
                " where mkis." + TABLE_WELSAVIO_CBM_MK_ITEMS.UNIT + "=mkus." + TABLE_WELSAVIO_CBM_MK_UNITS.SID + " and mkus." + TABLE_WELSAVIO_CBM_MK_UNITS.MK_PAPER + "=mkps." + TABLE_WELSAVIO_CBM_MK_PAPERS.SID +
                " and mkps." + TABLE_WELSAVIO_CBM_MK_PAPERS.PAPER + "=@PAPER";
            // The SQL text hardcodes @PAPER, so the binding below lines up only while the PAPER
            // column constant's text is PAPER.
            DbCommand command = GetSqlStringCommand(this.Database, sqlString);

            // The parameter name is passed without the "@" used in the SQL text, the same
            // convention that LoadMarkingItemsByUnits and LoadMKItemRecordCountByTRPaperSID
            // follow.
            this.Database.AddInParameter(command, TABLE_WELSAVIO_CBM_MK_PAPERS.PAPER, DbType.String, trPaperSID);

            return this.Database.ExecuteReader(command);
        }

        //方法：删除阅卷评估项记录集合
        public int DeleteMKItemRecords()
        {
            // Empties the whole items table; units and papers are left untouched.
            string sqlString = "delete from " + TABLE_WELSAVIO_CBM_MK_ITEMS.Name;

            DbCommand command = GetSqlStringCommand(this.Database, sqlString);

            // Returns the number of rows removed, which is 0 when the table was already empty.
            return this.Database.ExecuteNonQuery(command);
        }

        //方法：删除阅卷评估项记录集合（根据“外部项目下考试场次SID和试卷SID筛选”条件进行过滤）
        public int DeleteMKItemRecordsByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            // "delete alias from ... , ..." is SQL Server join-delete syntax; it removes only rows
            // of the items table, not the joined units or papers.
            string sqlString = "delete mkis from " + TABLE_WELSAVIO_CBM_MK_ITEMS.Name + " mkis," + TABLE_WELSAVIO_CBM_MK_UNITS.Name + " mkus," + TABLE_WELSAVIO_CBM_MK_PAPERS.Name + " mkps" +
                " where mkis." + TABLE_WELSAVIO_CBM_MK_ITEMS.UNIT + "=mkus." + TABLE_WELSAVIO_CBM_MK_UNITS.SID + " and mkus." + TABLE_WELSAVIO_CBM_MK_UNITS.MK_PAPER + "=mkps." + TABLE_WELSAVIO_CBM_MK_PAPERS.SID +
                " and mkps." + TABLE_WELSAVIO_CBM_MK_PAPERS.PAPER + "=@PAPER";
            DbCommand command = GetSqlStringCommand(this.Database, sqlString);

            // Filters by paper alone; trTestingSID is accepted but not bound.
            this.Database.AddInParameter(command, TABLE_WELSAVIO_CBM_MK_PAPERS.PAPER, DbType.String, trPaperSID);

            // Returns only the count of item rows removed, for example 0 when no paper row has
            // this PAPER value.
            return this.Database.ExecuteNonQuery(command);
        }
        
        //方法：插入NCRE_CBM_MARKING_ITEM实体对象到数据库
        public int InsertMarkingItem(WELSAVIO_CBM_MARKING_ITEM entity)
        {
            // Fourteen columns are listed, and the values clause uses literal placeholder names,
            // so each placeholder must equal its column constant's text for the bindings below to
            // match.
            string SQL = "insert into " + TABLE_WELSAVIO_CBM_MK_ITEMS.Name + "(" +
                TABLE_WELSAVIO_CBM_MK_ITEMS.SID + "," +
                TABLE_WELSAVIO_CBM_MK_ITEMS.UNIT + "," +
                TABLE_WELSAVIO_CBM_MK_ITEMS.SEQ + "," +
                TABLE_WELSAVIO_CBM_MK_ITEMS.ITEM + "," +
                TABLE_WELSAVIO_CBM_MK_ITEMS.ITEM_NAME + "," +
                TABLE_WELSAVIO_CBM_MK_ITEMS.SECTION_STRUCT + "," +
                TABLE_WELSAVIO_CBM_MK_ITEMS.SECTION_STRUCT_NAME + "," +
                TABLE_WELSAVIO_CBM_MK_ITEMS.SECTION_STRUCT_SEQ + "," +
                TABLE_WELSAVIO_CBM_MK_ITEMS.SECTION_STRUCT_PARTITION + "," +
                TABLE_WELSAVIO_CBM_MK_ITEMS.SECTION_STRUCT_PARTITION_NAME + "," +
                TABLE_WELSAVIO_CBM_MK_ITEMS.SECTION_STRUCT_PARTITION_SEQ + "," +
                TABLE_WELSAVIO_CBM_MK_ITEMS.ITEM_STRUCT + "," +
                TABLE_WELSAVIO_CBM_MK_ITEMS.ITEM_STRUCT_NAME + "," +
                TABLE_WELSAVIO_CBM_MK_ITEMS.ITEM_STRUCT_SEQ +
                ") values(@SID,@UNIT,@SEQ,@ITEM,@ITEM_NAME,@SECTION_STRUCT,@SECTION_STRUCT_NAME,@SECTION_STRUCT_SEQ,@SECTION_STRUCT_PARTITION,@SECTION_STRUCT_PARTITION_NAME,@SECTION_STRUCT_PARTITION_SEQ,@ITEM_STRUCT,@ITEM_STRUCT_NAME,@ITEM_STRUCT_SEQ)";

            DbCommand command = GetSqlStringCommand(this.Database, SQL);

            // These parameters must follow the column order of the insert above; the SEQ columns
            // are bound as Int32 and the rest as String.
            this.Database.AddInParameter(command, TABLE_WELSAVIO_CBM_MK_ITEMS.SID, DbType.String, entity.SID);
            this.Database.AddInParameter(command, TABLE_WELSAVIO_CBM_MK_ITEMS.UNIT, DbType.String, entity.UNIT);
            // SEQ is the first of four Int32 columns; the other three are SECTION_STRUCT_SEQ,
            // SECTION_STRUCT_PARTITION_SEQ and ITEM_STRUCT_SEQ.
            this.Database.AddInParameter(command, TABLE_WELSAVIO_CBM_MK_ITEMS.SEQ, DbType.Int32, entity.SEQ);
            this.Database.AddInParameter(command, TABLE_WELSAVIO_CBM_MK_ITEMS.ITEM, DbType.String, entity.ITEM);
            this.Database.AddInParameter(command, TABLE_WELSAVIO_CBM_MK_ITEMS.ITEM_NAME, DbType.String, entity.ITEM_NAME);
            this.Database.AddInParameter(command, TABLE_WELSAVIO_CBM_MK_ITEMS.SECTION_STRUCT, DbType.String, entity.SECTION_STRUCT);
            this.Database.AddInParameter(command, TABLE_WELSAVIO_CBM_MK_ITEMS.SECTION_STRUCT_NAME, DbType.String, entity.SECTION_STRUCT_NAME);
            this.Database.AddInParameter(command, TABLE_WELSAVIO_CBM_MK_ITEMS.SECTION_STRUCT_SEQ, DbType.Int32, entity.SECTION_STRUCT_SEQ);
            this.Database.AddInParameter(command, TABLE_WELSAVIO_CBM_MK_ITEMS.SECTION_STRUCT_PARTITION, DbType.String, entity.SECTION_STRUCT_PARTITION);
            this.Database.AddInParameter(command, TABLE_WELSAVIO_CBM_MK_ITEMS.SECTION_STRUCT_PARTITION_NAME, DbType.String, entity.SECTION_STRUCT_PARTITION_NAME);
            this.Database.AddInParameter(command, TABLE_WELSAVIO_CBM_MK_ITEMS.SECTION_STRUCT_PARTITION_SEQ, DbType.Int32, entity.SECTION_STRUCT_PARTITION_SEQ);
            this.Database.AddInParameter(command, TABLE_WELSAVIO_CBM_MK_ITEMS.ITEM_STRUCT, DbType.String, entity.ITEM_STRUCT);
            this.Database.AddInParameter(command, TABLE_WELSAVIO_CBM_MK_ITEMS.ITEM_STRUCT_NAME, DbType.String, entity.ITEM_STRUCT_NAME);
            this.Database.AddInParameter(command, TABLE_WELSAVIO_CBM_MK_ITEMS.ITEM_STRUCT_SEQ, DbType.Int32, entity.ITEM_STRUCT_SEQ);

            // Returns the rows affected, which is 1 when the single insert succeeds.
            return this.Database.ExecuteNonQuery(command);
        }

        //方法：根据场次SID和试卷SID删除阅卷评估项列表
        public int DeleteMarkingItemsByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            // The nested subqueries remove items whose unit belongs to a paper matching both
            // testing and paper, so here, unlike the join-based delete, both arguments filter.
            string SQL = "delete from " + TABLE_WELSAVIO_CBM_MK_ITEMS.Name + " where " + TABLE_WELSAVIO_CBM_MK_ITEMS.UNIT +
                " in (select " + TABLE_WELSAVIO_CBM_MK_UNITS.SID + " from " + TABLE_WELSAVIO_CBM_MK_UNITS.Name + " where " + TABLE_WELSAVIO_CBM_MK_UNITS.MK_PAPER +
                " in (select " + TABLE_WELSAVIO_CBM_MK_PAPERS.SID + " from " + TABLE_WELSAVIO_CBM_MK_PAPERS.Name + " where " +
                TABLE_WELSAVIO_CBM_MK_PAPERS.MK_TESTING + "=@MK_TESTING and " + TABLE_WELSAVIO_CBM_MK_PAPERS.PAPER + "=@PAPER))";

            DbCommand command = GetSqlStringCommand(this.Database, SQL);

            // The MK_TESTING and PAPER column constants double as the parameter names, so they
            // must match @MK_TESTING and @PAPER in the SQL.
            this.Database.AddInParameter(command, TABLE_WELSAVIO_CBM_MK_PAPERS.MK_TESTING, DbType.String, trTestingSID);
            this.Database.AddInParameter(command, TABLE_WELSAVIO_CBM_MK_PAPERS.PAPER, DbType.String, trPaperSID);

            // Returns the number of item rows deleted; it is 0 when no paper has both the given
            // testing and the given paper.
            return this.Database.ExecuteNonQuery(command);
        }

        //方法：根据评卷试卷SID删除阅卷评估项列表
        public int DeleteMarkingItemsByMKPaperSID(string mkPaperSID)
        {
            // Items are reached through their units, so only items of units under this marking
            // paper are deleted.
            string SQL = "delete from " + TABLE_WELSAVIO_CBM_MK_ITEMS.Name + " where " + TABLE_WELSAVIO_CBM_MK_ITEMS.UNIT +
                " in (select " + TABLE_WELSAVIO_CBM_MK_UNITS.SID + " from " + TABLE_WELSAVIO_CBM_MK_UNITS.Name + " where " + TABLE_WELSAVIO_CBM_MK_UNITS.MK_PAPER + "=@MK_PAPER)";

            DbCommand command = GetSqlStringCommand(this.Database, SQL);

            // Only the marking paper is bound; the match runs through units, as in
            // LoadMarkingItemsByMKPaperSID.
            this.Database.AddInParameter(command, TABLE_WELSAVIO_CBM_MK_UNITS.MK_PAPER, DbType.String, mkPaperSID);

            return this.Database.ExecuteNonQuery(command);
        }

        //方法：根据阅卷试卷SID获取阅卷评估项列表
        //说明：若无数据则返回空的集合对象
        public List<WELSAVIO_CBM_MARKING_ITEM> LoadMarkingItemsByMKPaperSID(string mkPaperSID)
        {
            // Uses the same unit subquery as DeleteMarkingItemsByMKPaperSID, so for one marking
            // paper this loads exactly the items that method would delete.
            string SQL = "select * from " + TABLE_WELSAVIO_CBM_MK_ITEMS.Name + " where " + TABLE_WELSAVIO_CBM_MK_ITEMS.UNIT +
                " in (select " + TABLE_WELSAVIO_CBM_MK_UNITS.SID + " from " + TABLE_WELSAVIO_CBM_MK_UNITS.Name + " where " + TABLE_WELSAVIO_CBM_MK_UNITS.MK_PAPER + "=@MK_PAPER)";

            // The list is created before the query runs, so a paper with no items yields an empty
            // list rather than null.
            List<WELSAVIO_CBM_MARKING_ITEM> list = new List<WELSAVIO_CBM_MARKING_ITEM>();

            DbCommand command = GetSqlStringCommand(this.Database, SQL);

            this.Database.AddInParameter(command, TABLE_WELSAVIO_CBM_MK_UNITS.MK_PAPER, DbType.String, mkPaperSID);

            // The using block disposes the reader even though the return sits inside it, so
            // callers get a finished list and no open reader.
            using (IDataReader reader = this.Database.ExecuteReader(command))
            {
                while (reader.Read())
                {
                    // Maps the reader's current row into a new entity; the select * supplies every
                    // column that mapping can read.
                    WELSAVIO_CBM_MARKING_ITEM entity = WELSAVIO_CBM_MARKING_ITEM.ReadFromDataReader(reader);
                    list.Add(entity);
                }

                return list;
            }
        }

        //方法：根据阅卷单元SID集合获取阅卷评估项列表集合
        //说明：若无数据则返回空的集合对象
        public Dictionary<string, List<WELSAVIO_CBM_MARKING_ITEM>> LoadMarkingItemsByUnits(IEnumerable<string> units)
        {
            // Created first so that both the early return and a query with no matching rows give
            // an empty dictionary, never null.
            Dictionary<string, List<WELSAVIO_CBM_MARKING_ITEM>> dic = new Dictionary<string, List<WELSAVIO_CBM_MARKING_ITEM>>();
            // An empty input would produce "in ()", which is invalid SQL, so the empty dictionary
            // is returned first.
            if (units.Count() == 0)
            {
                return dic;
            }

            // The input is materialized once so that index i means the same unit in both loops. A
            // null input already fails at the Count call above. A duplicate unit gets its own
            // parameter, but the IN test still matches each row once, so duplicates do not
            // duplicate results.
            List<string> unitList = units.ToList();
            string[] paramNames = new string[unitList.Count];
            for (int i = 0; i < unitList.Count; i++)
            {
                // For example two units give @UNIT0,@UNIT1; the loop below binds the same names
                // without the "@".
                paramNames[i] = "@" + TABLE_WELSAVIO_CBM_MK_ITEMS.UNIT + i;
            }

            // One parameter is added per unit, so the parameter count grows with the input; SQL
            // Server caps a command at 2100 parameters, which bounds how many units one call can
            // take.
            string SQL = "select * from " + TABLE_WELSAVIO_CBM_MK_ITEMS.Name + " where " + TABLE_WELSAVIO_CBM_MK_ITEMS.UNIT +
                " in (" + string.Join(",", paramNames) + ")";

            DbCommand command = GetSqlStringCommand(this.Database, SQL);

            for (int i = 0; i < unitList.Count; i++)
            {
                // The i-th unit value is bound to the i-th name placed in the IN list.
                this.Database.AddInParameter(command, TABLE_WELSAVIO_CBM_MK_ITEMS.UNIT + i, DbType.String, unitList[i]);
            }

            using (IDataReader dataReader = this.Database.ExecuteReader(command))
            {
                while (dataReader.Read())
                {
                    WELSAVIO_CBM_MARKING_ITEM entity = WELSAVIO_CBM_MARKING_ITEM.ReadFromDataReader(dataReader);
                    // Items are grouped under their UNIT, and a list is created the first time a
                    // unit is seen. Units with no items get no key, so callers must not assume
                    // every requested unit is present.
                    if (!dic.ContainsKey(entity.UNIT))
                    {
                        dic.Add(entity.UNIT, new List<WELSAVIO_CBM_MARKING_ITEM>());
                    }
                    // Within each list, items keep the order the reader returned them in; the
                    // query has no order by, so that order is not guaranteed.
                    dic[entity.UNIT].Add(entity);
                }

                return dic;
            }
        }

        /// <summary>
        /// Counts the same rows that ExportMKItemRecordsByTRPaperSID returns, but it spells out the
        /// table and column names as literals instead of using the TABLE_ constants, so changing a
        /// constant does not change this query.
        /// </summary>
        public int LoadMKItemRecordCountByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            DbCommand command = GetSqlStringCommand(Database, "select count(*) from WELSAVIO_CBM_MARKING_ITEMS mkis,WELSAVIO_CBM_MARKING_UNITS mkus,WELSAVIO_CBM_MARKING_PAPERS mkps where mkis.UNIT=mkus.SID and mkus.MK_PAPER=mkps.SID and mkps.PAPER=@PAPER");
            Database.AddInParameter(command, "PAPER", DbType.String, trPaperSID);
            // count(*) always returns one row, so ExecuteScalar yields a number that
            // Convert.ToInt32 turns into the result, which is 0 when nothing matches.
            return System.Convert.ToInt32(Database.ExecuteScalar(command));
        }
    }
}
