/*
 * Stores and retrieves item resource rows, including binary DATA, in the CBT_QB_ITEM_RESS table of
 * a SQLite database. Commands come from the base helpers, which take SQL plus a callback that
 * binds parameters. Export by item SIDs is handed to EntLibCBTQBSQL, while loading by item SIDs
 * turns rows into entities through CBT_QB_ITEM_RESOURCE.MakeAllFromDataReader. Insert writes one
 * statement per entity and totals the affected-row counts.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite
{
    public class EntLibSQLiteCBTQBItemResourceDAO : EntLibSQLiteDAO, ICBTQBItemResourceDAO
    {
        public EntLibSQLiteCBTQBItemResourceDAO(String connectionString)
            : base(connectionString)
        {
        }

        public int ImportItemResourceRecords(IDataReader dataReader)
        {
            return base.ImportRecordsForEach(dataReader,
                "CBT_QB_ITEM_RESS",
                TABLE_CBT_QB_ITEM_RESOURCES.GetFields());
        }

        public IDataReader ExportItemResourceRecordsByDivVal(String divVal)
        {
            String SQL = "select * from CBT_QB_ITEM_RESS where DIV_VAL=@DIV_VAL";

            // The reader comes back open, so the caller owns it and must dispose it.
            return base.ExecuteReaderBySql(SQL, command =>
            {
                base.Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            });
        }

        public IDataReader ExportItemResourceRecordsByItemSIDs(String divVal, IEnumerable<string> itemSIDs)
        {
            // The filter is a format string whose {0} slot sits inside the in list. It is passed
            // with divVal and the SIDs to the shared helper.
            return EntLibCBTQBSQL.ExportByItemSIDs(Database, sql => GetSqlStringCommand(Database, sql), "CBT_QB_ITEM_RESS", "ITEM_SID in ({0})", divVal, itemSIDs);
        }

        public int DeleteItemResourceRecordsByDivVal(String divVal)
        {
            String SQL = "delete from CBT_QB_ITEM_RESS where DIV_VAL=@DIV_VAL";

            return base.ExecuteNonQueryBySql(SQL, command =>
            {
                base.Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            });
        }

        public int InsertItemResources(IEnumerable<CBT_QB_ITEM_RESOURCE> entities)
        {
            String SQL = "insert into CBT_QB_ITEM_RESS(SID,DATA,ITEM_SID,EXTENSION,NAME,CREATE_DATE,SUBITEM_SID,SIZE,TYPE_VALUE,DIV_VAL) values(@SID,@DATA,@ITEM_SID,@EXTENSION,@NAME,@CREATE_DATE,@SUBITEM_SID,@SIZE,@TYPE_VALUE,@DIV_VAL)";

            int rowAffect = 0;

            foreach (CBT_QB_ITEM_RESOURCE entity in entities)
            {
                // Every entity is inserted by its own statement: two entities that each add one
                // row give a total of 2, and an empty sequence gives 0.
                rowAffect += base.ExecuteNonQueryBySql(SQL, command =>
                {
                    base.Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                    // DATA and CREATE_DATE pass through SQLValue converters before binding, unlike
                    // the plain string and Int32 columns.
                    base.Database.AddInParameter(command, "DATA", DbType.Binary, SQLValue.FromBinary(entity.DATA));
                    base.Database.AddInParameter(command, "ITEM_SID", DbType.String, entity.ITEM_SID);
                    base.Database.AddInParameter(command, "EXTENSION", DbType.String, entity.EXTENSION);
                    base.Database.AddInParameter(command, "NAME", DbType.String, entity.NAME);
                    base.Database.AddInParameter(command, "CREATE_DATE", DbType.DateTime, SQLValue.FromDateTime(entity.CREATE_DATE));
                    base.Database.AddInParameter(command, "SUBITEM_SID", DbType.String, entity.SUBITEM_SID);
                    base.Database.AddInParameter(command, "SIZE", DbType.Int32, entity.SIZE);
                    base.Database.AddInParameter(command, "TYPE_VALUE", DbType.Int32, entity.TYPE_VALUE);
                    base.Database.AddInParameter(command, "DIV_VAL", DbType.String, entity.DIV_VAL);
                });

            }

            return rowAffect;
        }

        public List<CBT_QB_ITEM_RESOURCE> LoadItemResourcesByItemSIDs(IEnumerable<String> itemSIDs, string divVal)
        {
            var list = new List<CBT_QB_ITEM_RESOURCE>();

            // Returning early avoids an empty in list. The sequence is enumerated again by ToList,
            // so the caller's sequence must give the same items each time it is enumerated.
            if (itemSIDs.Count() == 0) return list;

            List<String> sids = itemSIDs.ToList();

            // A null divVal selects rows whose DIV_VAL is null via "is null" instead of binding a
            // parameter. With no order by clause, rows come back in whatever order SQLite returns
            // them.
            String SQL = "select * from CBT_QB_ITEM_RESS where ITEM_SID in ("
                + String.Join(",", sids.Select((sid, index) => "@ITEM_SID" + index)) + ") and " + (divVal == null ? "DIV_VAL is null" : "DIV_VAL=@DIV_VAL");

            using (IDataReader reader = base.ExecuteReaderBySql(SQL, command =>
            {
                // The numbering here must match the @ITEM_SID0, @ITEM_SID1, … names built into the
                // SQL text from the same list.
                for (int index = 0; index < sids.Count; index++)
                {
                    base.Database.AddInParameter(command, "ITEM_SID" + index, DbType.String, sids[index]);
                }
                if (divVal != null) base.Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            }))
            {
                // The list is fully built before the using block disposes the reader on return.
                return CBT_QB_ITEM_RESOURCE.MakeAllFromDataReader(reader);
            }
        }
    }
}
