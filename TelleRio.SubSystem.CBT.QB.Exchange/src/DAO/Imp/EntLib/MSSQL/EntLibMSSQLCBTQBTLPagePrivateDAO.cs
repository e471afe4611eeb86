/*
 * Data access for the CBT_QB_TL_PAGE_PRIVATES table on SQL Server: bulk import from a data reader,
 * export and delete by DIV_VAL, and row-by-row insert of entities. Every hand-written query is
 * parameterized. Each one builds its command through GetSqlStringCommand on the inherited
 * Database, adds parameters, then executes it. No state is kept between calls apart from that
 * inherited Database.
 */
using System.Data;
using System.Data.Common;

using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.MSSQL {
    /// <summary>
    /// EntLib 的基于 MSSQL 的 CBTQBTLPagePrivateDAO 对象
    /// </summary>
    public class EntLibMSSQLCBTQBTLPagePrivateDAO : EntLibMSSQLDAO, ICBTQBTLPagePrivateDAO {
        /// <summary>
        /// 构造函数，初始化 <see cref="EntLibMSSQLCBTQBTLPagePrivateDAO"/>
        /// </summary>
        /// <param name="connectionString">连接字符串</param>
        public EntLibMSSQLCBTQBTLPagePrivateDAO(string connectionString) : base(connectionString) { }

        /// <summary>
        /// 导入电子卷页面的考生信息表记录
        /// </summary>
        /// <param name="dataReader">数据读取器</param>
        /// <returns>影响的记录数</returns>
        public int ImportTLPagePrivateRecords(IDataReader dataReader) {
            // The column list comes from TABLE_CBT_QB_TL_PAGE_PRIVATES, so the shared import
            // routine maps reader columns to exactly those fields. The return value is passed
            // straight back from the base method.
            return base.ImportRecordsForEach(dataReader, "CBT_QB_TL_PAGE_PRIVATES", TABLE_CBT_QB_TL_PAGE_PRIVATES.GetFields());
        }
        /// <summary>
        /// 根据分区编号，导出电子卷页面的考生信息表记录
        /// </summary>
        /// <param name="divVal">分区编号</param>
        /// <returns>记录集</returns>
        public IDataReader ExportTLPagePrivateRecordsByDivVal(string divVal) {
            string strSQL;
            DbCommand command;
            strSQL = "select * from CBT_QB_TL_PAGE_PRIVATES where DIV_VAL=@DIV_VAL";
            command = GetSqlStringCommand(this.Database, strSQL);
            // The parameter is added by name without the @ prefix, yet it must correspond to
            // @DIV_VAL in the SQL text above.
            this.Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            // The reader is returned still open, so the caller owns it and must dispose it to
            // release the command's resources.
            return this.Database.ExecuteReader(command);
        }
        /// <summary>
        /// 根据分区编号，删除电子卷页面的考生信息表记录
        /// </summary>
        /// <param name="divVal">分区编号</param>
        /// <returns>影响的记录数</returns>
        public int DeleteTLPagePrivateRecordsByDivVal(string divVal) {
            string strSQL;
            DbCommand command;
            strSQL = "delete from CBT_QB_TL_PAGE_PRIVATES where DIV_VAL=@DIV_VAL";
            command = GetSqlStringCommand(this.Database, strSQL);
            this.Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            // Returns the number of rows removed, which is zero when no row has the given DIV_VAL.
            return this.Database.ExecuteNonQuery(command);
        }
        /// <summary>
        /// 插入电子卷页面的考生信息表记录
        /// </summary>
        /// <param name="entities">电子卷页面的考生信息表实体类集</param>
        /// <returns>影响的记录数</returns>
        public int InsertTLPagePrivates(System.Collections.Generic.IEnumerable<DAL.Entity.CBT_QB_TL_PAGE_PRIVATE> entities) {
            string strSQL;
            DbCommand command;
            int rv;

            strSQL = @"insert into CBT_QB_TL_PAGE_PRIVATES(SID,PAGE_SID,DIV_VAL) values(@SID,@PAGE_SID,@DIV_VAL)";
            rv = 0;
            // Each entity is executed as its own statement, and rv sums the counts. For example,
            // three entities that each insert one row return 3, and an empty sequence returns 0.
            // Passing a null sequence throws when foreach starts.
            foreach (CBT_QB_TL_PAGE_PRIVATE entity in entities) {
                // A fresh command is built for each row because AddInParameter appends to the
                // command's parameter collection. Reusing one command would pile up duplicate
                // SID/PAGE_SID/DIV_VAL parameters.
                command = GetSqlStringCommand(this.Database, strSQL);
                this.Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                this.Database.AddInParameter(command, "PAGE_SID", DbType.String, entity.PAGE_SID);
                this.Database.AddInParameter(command, "DIV_VAL", DbType.String, entity.DIV_VAL);
                rv += this.Database.ExecuteNonQuery(command);
            }
            return rv;
        }
    }
}
