/*
 * Moves item-family rows of the CBT_QB_ITEM_FAMILYS table in and out of a SQL Server database
 * through the Enterprise Library data block. Bulk import passes a reader to the base class. Export
 * returns an open reader for one DIV_VAL, and delete clears that DIV_VAL's rows. Insert writes the
 * given entities, and load builds a lookup keyed by CODE. Every method except the import builds
 * its own command from the base class's Database, so the methods share no other state and need no
 * call order.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.MSSQL
{
    public class EntLibMSSQLCBTQBItemFamilyDAO : EntLibMSSQLDAO, ICBTQBItemFamilyDAO
    {
        public EntLibMSSQLCBTQBItemFamilyDAO(String connectionString)
            : base(connectionString)
        {
        }

        /// <summary>
        /// The column list comes from TABLE_CBT_QB_ITEM_FAMILYS.GetFields(), and the returned count
        /// is whatever base.ImportRecordsForEach reports.
        /// </summary>
        public int ImportItemFamilyRecords(IDataReader dataReader)
        {
            return base.ImportRecordsForEach(dataReader,
                "CBT_QB_ITEM_FAMILYS",
                TABLE_CBT_QB_ITEM_FAMILYS.GetFields());
        }

        public IDataReader ExportItemFamilyRecordsByDivVal(String divVal)
        {
            String SQL = "select * from CBT_QB_ITEM_FAMILYS where DIV_VAL=@DIV_VAL";

            DbCommand command = this.GetSqlStringCommand(base.Database, SQL);

            this.Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);

            // The reader is returned still open, so the caller owns it and must dispose it.
            return this.Database.ExecuteReader(command);
        }

        public int DeleteItemFamilyRecordsByDivVal(String divVal)
        {
            String SQL = "delete from CBT_QB_ITEM_FAMILYS where DIV_VAL=@DIV_VAL";

            DbCommand command = this.GetSqlStringCommand(base.Database, SQL);

            this.Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);

            return this.Database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Each entity gets a fresh command and its own ExecuteNonQuery, and the counts are summed:
        /// three entities that each insert one row return 3, and an empty sequence runs nothing and
        /// returns 0.
        /// </summary>
        public int InsertItemFamilys(IEnumerable<CBT_QB_ITEM_FAMILY> entities)
        {
            String SQL = "insert into CBT_QB_ITEM_FAMILYS(CODE,NAME,VIEW_COUNT,TEMPLATE_SHELL,DIV_VAL) values(@CODE,@NAME,@VIEW_COUNT,@TEMPLATE_SHELL,@DIV_VAL)";

            int rowAffect = 0;

            foreach (CBT_QB_ITEM_FAMILY entity in entities)
            {
                DbCommand command = this.GetSqlStringCommand(base.Database, SQL);

                this.Database.AddInParameter(command, "CODE", DbType.String, entity.CODE);
                this.Database.AddInParameter(command, "NAME", DbType.String, entity.NAME);
                this.Database.AddInParameter(command, "VIEW_COUNT", DbType.Int32, entity.VIEW_COUNT);
                this.Database.AddInParameter(command, "TEMPLATE_SHELL", DbType.String, entity.TEMPLATE_SHELL);
                this.Database.AddInParameter(command, "DIV_VAL", DbType.String, entity.DIV_VAL);

                rowAffect += this.Database.ExecuteNonQuery(command);
            }

            return rowAffect;
        }

        public Dictionary<String, CBT_QB_ITEM_FAMILY> LoadItemFamilys(string divVal)
        {
            var dict = new Dictionary<String, CBT_QB_ITEM_FAMILY>();

            // A null divVal switches the filter to "is null" and skips binding the parameter,
            // because an equality test against NULL matches no rows in SQL.
            string SQL = "select * from CBT_QB_ITEM_FAMILYS where " + (divVal == null ? "DIV_VAL is null" : "DIV_VAL=@DIV_VAL") + " order by CODE";

            var command = this.GetSqlStringCommand(base.Database, SQL);

            if (divVal != null) this.Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);

            using (IDataReader reader = this.Database.ExecuteReader(command))
            {
                while (reader.Read())
                {
                    var itemFamily = CBT_QB_ITEM_FAMILY.ReadFromDataReader(reader);
                    // Dictionary.Add throws on a repeated or null CODE, so CODE must be unique and
                    // non-null within one DIV_VAL.
                    dict.Add(itemFamily.CODE, itemFamily);
                }

                return dict;
            }
        }
    }
}
