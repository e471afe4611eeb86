/*
 * Data access for the CBT_QB_ITEM_MARKS table on SQLite. It covers import, export and delete by
 * DIV_VAL, per-row insert, loading marks for a set of item SIDs, and a reader-based export for
 * item SIDs. Most queries go through the base helpers ExecuteReaderBySql and ExecuteNonQueryBySql.
 * Each helper takes the SQL text plus a callback that receives the created command and adds
 * parameters to it before execution. The item-SID queries build a variable-length IN list of
 * numbered parameters so that each SID stays a bound value rather than being spliced into the SQL.
 */
using System.Data;
using System.Data.Common;

using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite {
    /// <summary>
    /// EntLib 的基于 NSQLite 的 CBTQBItemMarkDAO 对象
    /// </summary>
    public class EntLibSQLiteCBTQBItemMarkDAO : EntLibSQLiteDAO, ICBTQBItemMarkDAO {
        /// <summary>
        /// 构造函数，初始化 <see cref="EntLibSQLiteCBTQBItemMarkDAO"/>
        /// </summary>
        /// <param name="connectionString">连接字符串</param>
        public EntLibSQLiteCBTQBItemMarkDAO(string connectionString) : base(connectionString) { }

        /// <summary>
        /// 导入题目标记表记录
        /// </summary>
        /// <param name="dataReader">数据读取器</param>
        /// <returns>影响的记录数</returns>
        public int ImportItemMarkRecords(IDataReader dataReader) {
            // The field list from TABLE_CBT_QB_ITEM_MARKS decides which columns the shared import
            // routine copies from the reader.
            return base.ImportRecordsForEach(dataReader, "CBT_QB_ITEM_MARKS", TABLE_CBT_QB_ITEM_MARKS.GetFields());
        }
        /// <summary>
        /// 根据分区编号，导出题目标记表记录
        /// </summary>
        /// <param name="divVal">分区编号</param>
        /// <returns>记录集</returns>
        public IDataReader ExportItemMarkRecordsByDivVal(string divVal) {
            string strSQL;
            strSQL = "select * from CBT_QB_ITEM_MARKS where DIV_VAL=@DIV_VAL";
            return base.ExecuteReaderBySql(strSQL,
                command => {
                    // The callback runs against the command built for strSQL, so the DIV_VAL added
                    // here binds to @DIV_VAL in that text.
                    base.Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
                });
        }
        /// <summary>
        /// 根据分区编号，删除题目标记表记录
        /// </summary>
        /// <param name="divVal">分区编号</param>
        /// <returns>影响的记录数</returns>
        public int DeleteItemMarkRecordsByDivVal(string divVal) {
            string strSQL;
            strSQL = "delete from CBT_QB_ITEM_MARKS where DIV_VAL=@DIV_VAL";
            return base.ExecuteNonQueryBySql(strSQL,
                command => {
                    base.Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
                }, null);
        }
        /// <summary>
        /// 插入题目标记表记录
        /// </summary>
        /// <param name="entities">题目标记表实体类集</param>
        /// <returns>影响的记录数</returns>
        public int InsertItemMarks(System.Collections.Generic.IEnumerable<DAL.Entity.CBT_QB_ITEM_MARK> entities) {
            string strSQL;
            int rv;

            strSQL = @"insert into CBT_QB_ITEM_MARKS(SID,ITEM_SID,SUBITEM_SID,INTERACTION_SID,MARK_XML,DIV_VAL) values(@SID,@ITEM_SID,@SUBITEM_SID,@INTERACTION_SID,@MARK_XML,@DIV_VAL)";
            rv = 0;
            // Each entity triggers a separate ExecuteNonQueryBySql call with its own command. The
            // callback adds all six columns from the current entity. rv is the sum of the per-row
            // counts, so an empty sequence returns 0.
            foreach (CBT_QB_ITEM_MARK entity in entities) {
                rv += base.ExecuteNonQueryBySql(strSQL,
                    command => {
                        base.Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                        base.Database.AddInParameter(command, "ITEM_SID", DbType.String, entity.ITEM_SID);
                        base.Database.AddInParameter(command, "SUBITEM_SID", DbType.String, entity.SUBITEM_SID);
                        base.Database.AddInParameter(command, "INTERACTION_SID", DbType.String, entity.INTERACTION_SID);
                        base.Database.AddInParameter(command, "MARK_XML", DbType.String, entity.MARK_XML);
                        base.Database.AddInParameter(command, "DIV_VAL", DbType.String, entity.DIV_VAL);
                    }, null);
            }
            return rv;
        }
        /// <summary>
        /// 根据题目编号列表，加载题目标记表记录
        /// </summary>
        /// <param name="itemSIDs">题目编号列表</param>
        /// <param name="divVal">分区编号【可为空】</param>
        /// <returns>记录集</returns>
        public System.Collections.Generic.List<CBT_QB_ITEM_MARK> LoadItemMarksByItemSIDs(
                System.Collections.Generic.IEnumerable<string> itemSIDs,
                string divVal) {
            System.Collections.Generic.List<CBT_QB_ITEM_MARK> lst = new System.Collections.Generic.List<CBT_QB_ITEM_MARK>();
            System.Collections.Generic.List<string> paramNames = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> paramValues = new System.Collections.Generic.List<string>();
            // A null itemSIDs is treated like an empty sequence, and no ITEM_SID parameters are
            // created.
            if (itemSIDs != null) {
                foreach (string itemSID in itemSIDs) {
                    // Names are numbered by the current count, so three SIDs yield @ITEM_SID0,
                    // @ITEM_SID1 and @ITEM_SID2. Duplicate SIDs still get separate parameters.
                    paramNames.Add("@ITEM_SID" + paramNames.Count);
                    paramValues.Add(itemSID);
                }
            }
            // For SIDs {a, b} and divVal "D", this produces "... where ITEM_SID in
            // (@ITEM_SID0,@ITEM_SID1) and DIV_VAL=@DIV_VAL". A null divVal switches to "DIV_VAL is
            // null", because an equality test against NULL never matches in SQL.
            string strSQL = "select * from CBT_QB_ITEM_MARKS where ITEM_SID in (" + string.Join(",", paramNames)
                    + ") and " + (divVal == null ? "DIV_VAL is null" : "DIV_VAL=@DIV_VAL");
            // The using block disposes the reader once MakeAllFromDataReader has copied every row
            // into a list. The returned list does not depend on the open reader.
            using (IDataReader reader = base.ExecuteReaderBySql(strSQL,
                    command => {
                        for (int i = 0; i < paramValues.Count; i++) {
                            // Index i rebuilds the same names that were generated earlier, since
                            // both loops count from 0 in the same order. Value i therefore binds
                            // to @ITEM_SIDi.
                            base.Database.AddInParameter(command, "ITEM_SID" + i, DbType.String, paramValues[i]);
                        }
                        // DIV_VAL is bound only in the non-null case, mirroring the branch that
                        // put @DIV_VAL into the SQL.
                        if (divVal != null) {
                            base.Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
                        }
                    })) {
                return CBT_QB_ITEM_MARK.MakeAllFromDataReader(reader);
            }
        }

        /// <summary>
        /// Rows of the division that belong to the given items; the caller must dispose the reader.
        /// </summary>
        public IDataReader ExportItemMarkRecordsByItemSIDs(string divVal, System.Collections.Generic.IEnumerable<string> itemSIDs)
        {
            // The shared helper receives the Database, a factory that turns SQL text into a
            // command, the table name, and an ITEM_SID condition template whose {0} takes the
            // parameter list, along with the division and SIDs.
            return EntLibCBTQBSQL.ExportByItemSIDs(Database, sql => GetSqlStringCommand(Database, sql), "CBT_QB_ITEM_MARKS", "ITEM_SID in ({0})", divVal, itemSIDs);
        }
    }
}
