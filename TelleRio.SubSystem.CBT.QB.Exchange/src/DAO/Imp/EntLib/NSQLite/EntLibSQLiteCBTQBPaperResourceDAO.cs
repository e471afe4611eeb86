/*
 * Handles paper-resource rows of one SQLite package, scoped by division value (DIV_VAL). Import
 * copies a caller's reader through the base ImportRecordsForEach, export returns an open reader,
 * and delete clears a division. Insert writes one parameterised command per entity, sending the
 * binary DATA and the CREATE_DATE through SQLValue converters first. LoadPaperResourcesByPaperSID
 * reads the resources of one paper within a division into a list, building its division filter
 * through EntLibCBTQBSQL.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// 基于EntLibSQLite实现的针对CBT_QB_PAPE_RESS表的数据访问对象类
    /// </summary>
    public class EntLibSQLiteCBTQBPaperResourceDAO : EntLibSQLiteDAO, ICBTQBPaperResourceDAO
    {
        /// <summary>
        /// Used by import, export, delete and insert. LoadPaperResourcesByPaperSID names the table
        /// in its SQL directly.
        /// </summary>
        private const string TABLE_NAME = "CBT_QB_PAPE_RESS";

        public EntLibSQLiteCBTQBPaperResourceDAO(string connectionString)
            : base(connectionString)
        {
        }

        #region ICBTQBPaperResourceDAO成员

        public int ImportPaperResourceRecords(IDataReader dataReader)
        {
            return ImportRecordsForEach(dataReader, TABLE_NAME, TABLE_CBT_QB_PAPER_RESOURCES.GetFields());
        }

        /// <summary>
        /// The caller must dispose the reader; a null divVal matches no rows, as "=" never matches null.
        /// </summary>
        public IDataReader ExportPaperResourceRecordsByDivVal(string divVal)
        {
            // divVal is bound as a parameter and compared as literal text.
            DbCommand command = GetSqlStringCommand(Database, "select * from " + TABLE_NAME + " where DIV_VAL=@DIV_VAL");
            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            return Database.ExecuteReader(command);
        }

        public int DeletePaperResourceRecordsByDivVal(string divVal)
        {
            DbCommand command = GetSqlStringCommand(Database, "delete from " + TABLE_NAME + " where DIV_VAL=@DIV_VAL");
            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            return Database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// One insert per entity; returns the sum of the affected rows, 0 for an empty sequence.
        /// </summary>
        public int InsertPaperResources(IEnumerable<CBT_QB_PAPER_RESOURCE> entities)
        {
            string sql = "insert into " + TABLE_NAME + "(SID,DATA,EXTENSION,PAPER_SID,NAME,CREATE_DATE,SIZE,DIV_VAL) values(@SID,@DATA,@EXTENSION,@PAPER_SID,@NAME,@CREATE_DATE,@SIZE,@DIV_VAL)";
            int count = 0;
            foreach (CBT_QB_PAPER_RESOURCE entity in entities)
            {
                DbCommand command = GetSqlStringCommand(Database, sql);
                Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                // DATA and CREATE_DATE pass through SQLValue before binding; every other column is
                // bound as the entity holds it.
                Database.AddInParameter(command, "DATA", DbType.Binary, SQLValue.FromBinary(entity.DATA));
                Database.AddInParameter(command, "EXTENSION", DbType.String, entity.EXTENSION);
                Database.AddInParameter(command, "PAPER_SID", DbType.String, entity.PAPER_SID);
                Database.AddInParameter(command, "NAME", DbType.String, entity.NAME);
                Database.AddInParameter(command, "CREATE_DATE", DbType.DateTime, SQLValue.FromDateTime(entity.CREATE_DATE));
                Database.AddInParameter(command, "SIZE", DbType.Int32, entity.SIZE);
                Database.AddInParameter(command, "DIV_VAL", DbType.String, entity.DIV_VAL);
                // Each insert normally adds 1 to the total. If one throws, the rows before it stay
                // inserted.
                count += Database.ExecuteNonQuery(command);
            }
            return count;
        }

        public List<CBT_QB_PAPER_RESOURCE> LoadPaperResourcesByPaperSID(string paperSID, string divVal)
        {
            // Both filters must hold: PAPER_SID must match paperSID and the division clause from
            // DivVal must match. AddDivVal adds the parameter that clause needs, using the same
            // divVal.
            DbCommand command = GetSqlStringCommand(Database, "select * from CBT_QB_PAPE_RESS where PAPER_SID=@PAPER_SID and " + EntLibCBTQBSQL.DivVal("", divVal) + "");
            Database.AddInParameter(command, "PAPER_SID", DbType.String, paperSID);
            EntLibCBTQBSQL.AddDivVal(Database, command, divVal);
            using (IDataReader reader = Database.ExecuteReader(command))
            {
                // The list is built while the reader is open, and the using block closes the
                // reader once the list is returned.
                return CBT_QB_PAPER_RESOURCE.MakeAllFromDataReader(reader);
            }
        }

        #endregion
    }
}
