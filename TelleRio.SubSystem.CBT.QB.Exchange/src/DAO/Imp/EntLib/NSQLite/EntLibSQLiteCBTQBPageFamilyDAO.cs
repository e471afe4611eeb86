/*
 * Moves rows of the CBT_QB_PAGE_FAMIS table on SQLite in and out by division value: bulk import
 * from a reader, export as an open reader, delete, per-entity insert, and loading into a
 * dictionary keyed by CODE. Every query is text assembled from the TABLE_CBT_QB_PAGE_FAMILYS
 * column constants. It is run through the base class's ExecuteReaderBySql or ExecuteNonQueryBySql,
 * with parameters bound in a callback on the command.
 */
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite
{
    public partial class EntLibSQLiteCBTQBPageFamilyDAO : EntLibSQLiteDAO, ICBTQBPageFamilyDAO
    {
        /// <summary>
        /// Returns this instance, so m_DAOBase.Database is the inherited Database object.
        /// </summary>
        private EntLibSQLiteCBTQBPageFamilyDAO m_DAOBase { get { return this; } }

        public EntLibSQLiteCBTQBPageFamilyDAO(string connectionString)
            : base(connectionString)
        {
        }

        public int ImportPageFamilyRecords(IDataReader dataReader)
        {
            return ImportRecordsForEach(dataReader, "CBT_QB_PAGE_FAMIS", TABLE_CBT_QB_PAGE_FAMILYS.GetFields());
        }

        public IDataReader ExportPageFamilyRecordsByDivVal(string divVal)
        {
            string sql = "select * from " + "CBT_QB_PAGE_FAMIS" + " where " + TABLE_CBT_QB_PAGE_FAMILYS.DIV_VAL + "=@DIV_VAL";
            // The reader is returned still open, and disposing it is the caller's job. Unlike
            // LoadPageFamilys, a null divVal is bound directly here rather than rewritten to an is
            // null test.
            IDataReader reader = ExecuteReaderBySql(sql, (command) =>
            {
                m_DAOBase.Database.AddInParameter(command, TABLE_CBT_QB_PAGE_FAMILYS.DIV_VAL, DbType.String, divVal);
            });

            return reader;
        }

        public int DeletePageFamilyRecordsByDivVal(string divVal)
        {
            string sql = "delete from " + "CBT_QB_PAGE_FAMIS" + " where " + TABLE_CBT_QB_PAGE_FAMILYS.DIV_VAL + "=@DIV_VAL";
            // Returns the affected-row count reported by the helper.
            int nAffectedRow = ExecuteNonQueryBySql(sql, (command) =>
            {
                m_DAOBase.Database.AddInParameter(command, TABLE_CBT_QB_PAGE_FAMILYS.DIV_VAL, DbType.String, divVal);
            }, null);

            return nAffectedRow;
        }

        public int InsertPageFamilys(IEnumerable<CBT_QB_PAGE_FAMILY> entities)
        {
            string sql = "insert into " + "CBT_QB_PAGE_FAMIS" + "("
                + TABLE_CBT_QB_PAGE_FAMILYS.CODE + ","
                + TABLE_CBT_QB_PAGE_FAMILYS.NAME + ","
                + TABLE_CBT_QB_PAGE_FAMILYS.DESC + ","
                + TABLE_CBT_QB_PAGE_FAMILYS.TEMPLATE + ","
                + TABLE_CBT_QB_PAGE_FAMILYS.DIV_VAL
                + ") values("
                + "@" + TABLE_CBT_QB_PAGE_FAMILYS.CODE + ","
                + "@" + TABLE_CBT_QB_PAGE_FAMILYS.NAME + ","
                + "@" + TABLE_CBT_QB_PAGE_FAMILYS.DESC + ","
                + "@" + TABLE_CBT_QB_PAGE_FAMILYS.TEMPLATE + ","
                + "@" + TABLE_CBT_QB_PAGE_FAMILYS.DIV_VAL + ")";

            int effectCount = 0;
            foreach (CBT_QB_PAGE_FAMILY entity in entities)
            {
                // Runs one statement per entity, each bound in its own callback. The per-row
                // counts add up to the total, which is 0 for an empty sequence.
                effectCount += ExecuteNonQueryBySql(sql, (command) =>
                {
                    m_DAOBase.Database.AddInParameter(command, TABLE_CBT_QB_PAGE_FAMILYS.CODE, DbType.String, entity.CODE);
                    m_DAOBase.Database.AddInParameter(command, TABLE_CBT_QB_PAGE_FAMILYS.NAME, DbType.String, entity.NAME);
                    m_DAOBase.Database.AddInParameter(command, TABLE_CBT_QB_PAGE_FAMILYS.DESC, DbType.String, entity.DESC);
                    m_DAOBase.Database.AddInParameter(command, TABLE_CBT_QB_PAGE_FAMILYS.TEMPLATE, DbType.String, entity.TEMPLATE);
                    m_DAOBase.Database.AddInParameter(command, TABLE_CBT_QB_PAGE_FAMILYS.DIV_VAL, DbType.String, entity.DIV_VAL);
                }, null);
            }

            return effectCount;
        }

        public Dictionary<string, CBT_QB_PAGE_FAMILY> LoadPageFamilys(string divVal)
        {
            Dictionary<string, CBT_QB_PAGE_FAMILY> dicPageFamilysByCode = new Dictionary<string, CBT_QB_PAGE_FAMILY>();

            // A null divVal becomes DIV_VAL is null, because an equality test against a NULL
            // parameter matches no rows in SQL. Otherwise the @DIV_VAL placeholder is used.
            string sql = "select * from " + "CBT_QB_PAGE_FAMIS"
                + " where " + (divVal == null
                    ? TABLE_CBT_QB_PAGE_FAMILYS.DIV_VAL + " is null"
                    : TABLE_CBT_QB_PAGE_FAMILYS.DIV_VAL + "=@DIV_VAL")
                + " order by " + TABLE_CBT_QB_PAGE_FAMILYS.CODE;
            using (IDataReader reader = ExecuteReaderBySql(sql, (command) =>
            {
                // Mirrors the SQL text: the parameter is only added when the placeholder exists.
                if (divVal != null)
                {
                    m_DAOBase.Database.AddInParameter(command, TABLE_CBT_QB_PAGE_FAMILYS.DIV_VAL, DbType.String, divVal);
                }
            }))
            {
                while (reader.Read())
                {
                    CBT_QB_PAGE_FAMILY pageFamilyEntity = CBT_QB_PAGE_FAMILY.ReadFromDataReader(reader);
                    // Dictionary.Add throws on a repeated or null key, so CODE must be non-null
                    // and unique within the division or loading fails. Rows arrive sorted by CODE,
                    // but the dictionary does not promise to keep that order.
                    dicPageFamilysByCode.Add(pageFamilyEntity.CODE, pageFamilyEntity);
                }

                // The dictionary is fully built before the using block disposes the reader.
                return dicPageFamilysByCode;
            }
        }
    }
}
