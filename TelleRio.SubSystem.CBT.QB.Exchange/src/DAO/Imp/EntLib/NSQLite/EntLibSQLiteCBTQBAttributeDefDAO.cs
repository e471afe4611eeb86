/*
 * Reads and writes attribute definition rows in the SQLite table CBT_QB_ATTRI_DEFS for data
 * exchange. Import, export, delete and insert build SQL text from column-name constants.
 * ExecuteReaderBySql or ExecuteNonQueryBySql from the base class then runs that SQL after a
 * delegate binds the parameters onto the command. LoadAttributeDefsByAttrSetSIDs also reads the
 * table behind CBT_QB_ASRS, which pairs set SIDs with definition SIDs, and turns the matching
 * definition rows into entities.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data;
using System.Data.Common;

using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;


namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite
{
    public class EntLibSQLiteCBTQBAttributeDefDAO : EntLibSQLiteDAO, ICBTQBAttributeDefDAO
    {
        /// <summary>
        /// Table name used by every statement in this class; the column names come from
        /// CBT_QB_ATTRIBUTE_DEFS.
        /// </summary>
        private const string TABLE_NAME = "CBT_QB_ATTRI_DEFS";

        public EntLibSQLiteCBTQBAttributeDefDAO(string connectionString)
            : base(connectionString)
        {
        }

        #region ICBTQBAttributeDefDAO 成员

        public int ImportAttributeDefRecords(IDataReader dataReader)
        {
            return this.ImportRecordsForEach(dataReader, TABLE_NAME,
                TABLE_CBT_QB_ATTRIBUTE_DEFS.GetFields());
        }

        public IDataReader ExportAttributeDefRecordsByDivVal(string divVal)
        {
            string strSql = "select * from " + TABLE_NAME + " where " +
                CBT_QB_ATTRIBUTE_DEFS.DIV_VAL + "=@" + CBT_QB_ATTRIBUTE_DEFS.DIV_VAL;

            // The delegate receives the command built from strSql and adds the DIV_VAL parameter
            // to it; the reader goes back to the caller open and unread, for the caller to
            // dispose.
            return this.ExecuteReaderBySql(strSql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, CBT_QB_ATTRIBUTE_DEFS.DIV_VAL, DbType.String, divVal);
            });
        }

        public int DeleteAttributeDefRecordsByDivVal(string divVal)
        {
            string strSql = "delete from " + TABLE_NAME + " where " +
                CBT_QB_ATTRIBUTE_DEFS.DIV_VAL + "=@" + CBT_QB_ATTRIBUTE_DEFS.DIV_VAL;

            // Returns how many definition rows with this DIV_VAL were removed.
            return this.ExecuteNonQueryBySql(strSql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, CBT_QB_ATTRIBUTE_DEFS.DIV_VAL, DbType.String, divVal);
            }, null);
        }

        public int InsertAttributeDefs(IEnumerable<CBT_QB_ATTRIBUTE_DEF> entities)
        {
            string strSql = "insert into " + TABLE_NAME + "(" + CBT_QB_ATTRIBUTE_DEFS.SID +
                "," + CBT_QB_ATTRIBUTE_DEFS.NAME +
                "," + CBT_QB_ATTRIBUTE_DEFS.DEF_XML +
                "," + CBT_QB_ATTRIBUTE_DEFS.TYPE +
                "," + CBT_QB_ATTRIBUTE_DEFS.APPLY_SCOPE +
                "," + CBT_QB_ATTRIBUTE_DEFS.DIV_VAL +
                ") values(@" + CBT_QB_ATTRIBUTE_DEFS.SID +
                ",@" + CBT_QB_ATTRIBUTE_DEFS.NAME +
                ",@" + CBT_QB_ATTRIBUTE_DEFS.DEF_XML +
                ",@" + CBT_QB_ATTRIBUTE_DEFS.TYPE +
                ",@" + CBT_QB_ATTRIBUTE_DEFS.APPLY_SCOPE +
                ",@" + CBT_QB_ATTRIBUTE_DEFS.DIV_VAL + ")";

            // Sum of the affected-row counts from the per-entity inserts; it stays 0 for an empty
            // sequence.
            int nRetVal = 0;

            foreach (CBT_QB_ATTRIBUTE_DEF entity in entities)
            {
                // Each entity runs as a separate statement; TYPE and APPLY_SCOPE are bound as
                // Int32, and the other four columns as strings.
                nRetVal += this.ExecuteNonQueryBySql(strSql, delegate(DbCommand command)
                {
                    this.Database.AddInParameter(command, CBT_QB_ATTRIBUTE_DEFS.SID, DbType.String, entity.SID);
                    this.Database.AddInParameter(command, CBT_QB_ATTRIBUTE_DEFS.NAME, DbType.String, entity.NAME);
                    this.Database.AddInParameter(command, CBT_QB_ATTRIBUTE_DEFS.DEF_XML, DbType.String, entity.DEF_XML);
                    this.Database.AddInParameter(command, CBT_QB_ATTRIBUTE_DEFS.TYPE, DbType.Int32, entity.TYPE);
                    this.Database.AddInParameter(command, CBT_QB_ATTRIBUTE_DEFS.APPLY_SCOPE, DbType.Int32, entity.APPLY_SCOPE);
                    this.Database.AddInParameter(command, CBT_QB_ATTRIBUTE_DEFS.DIV_VAL, DbType.String, entity.DIV_VAL);
                }, null);
            }

            return nRetVal;

        }

        public List<CBT_QB_ATTRIBUTE_DEF> LoadAttributeDefsByAttrSetSIDs(IEnumerable<string> attrSetSIDs,string divVal)
        {
            List<CBT_QB_ATTRIBUTE_DEF> lstRetVal = new List<CBT_QB_ATTRIBUTE_DEF>();

            // Returning early avoids building an "in ()" list with no entries, which is not valid
            // SQL, and also skips the database call.
            if (attrSetSIDs.Count() == 0) return lstRetVal;

            List<string> lstSetSIDs = attrSetSIDs.ToList();
            // One numbered parameter name per SID: three SIDs give the SET_SID constant followed
            // by 0, 1 and 2, and string.Join with ",@" turns these into the three placeholders of
            // the in-list.
            string[] setSIDParamNames = new string[lstSetSIDs.Count];
            for (int i = 0; i < setSIDParamNames.Length; i++)
            {
                setSIDParamNames[i] = CBT_QB_ASRS.SET_SID + i;
            }

            // In SQL "=" never matches NULL, so a null divVal switches to an "is null" test, and
            // no DIV_VAL parameter is bound for it further down.
            string strDivValCond = divVal == null
                ? CBT_QB_ASRS.DIV_VAL + " is null"
                : CBT_QB_ASRS.DIV_VAL + "=@" + CBT_QB_ASRS.DIV_VAL;

            // The subquery collects the distinct DEF_SID values of CBT_QB_ASRS rows whose SET_SID
            // is in the list and whose DIV_VAL matches, and the outer query returns the
            // definitions with those SIDs. The DIV_VAL test is applied only to the CBT_QB_ASRS
            // rows, not to the definition rows.
            string strSql = "select * from " + TABLE_NAME + " where " +
                CBT_QB_ATTRIBUTE_DEFS.SID + " in (select distinct " +
                CBT_QB_ASRS.DEF_SID + " from " +
                CBT_QB_ASRS.TABLE_NAME + " where " +
                CBT_QB_ASRS.SET_SID + " in (@" + string.Join(",@", setSIDParamNames) + ") and " +
                strDivValCond + ")";

            using (IDataReader dataReader = this.ExecuteReaderBySql(strSql, delegate(DbCommand command)
            {
                // Index i binds lstSetSIDs[i] to setSIDParamNames[i], so the names and the values
                // must stay in the same order.
                for (int i = 0; i < setSIDParamNames.Length; i++)
                {
                    this.Database.AddInParameter(command, setSIDParamNames[i], DbType.String, lstSetSIDs[i]);
                }
                if (divVal != null)
                {
                    this.Database.AddInParameter(command, CBT_QB_ASRS.DIV_VAL, DbType.String, divVal);
                }
            }))
            {
                // The entity list is built while the reader is still open; the using block
                // disposes the reader once the list is returned.
                return CBT_QB_ATTRIBUTE_DEF.MakeAllFromDataReader(dataReader);
            }

        }
        #endregion
    }
}
