/*
 * Reads and writes the WELSAVIO_CBM_MARKING_PROVINCES table through the inherited Database object.
 * It offers a bulk import from a reader, an export as a live reader, a single-row insert of CODE
 * and NAME, and a load of all rows sorted by CODE into entity objects. Each method other than the
 * import builds its SQL-string command with GetSqlStringCommand against that same Database before
 * running it.
 */
using System;
using System.Collections.Generic;

using System.Data.Common;
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Data;

using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;

using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;

using TALVEVEX.WELSAVIO.CBM.DAL.Struct;

using TelleRio.Biz.Profile;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// Entlib的MSSQL MARKING_PROVINCES访问 
    /// </summary>
    public class EntLibMSSQLNCRECBMMKProvinceDAO : EntLibMSSQLDAO, INCRECBMMKProvinceDAO
    {
        /// <summary>
        /// The connection string is passed unchanged to the base constructor, and nothing else is
        /// set up here.
        /// </summary>
        public EntLibMSSQLNCRECBMMKProvinceDAO(string connectionString)
            : base(connectionString)
        {
        }

        #region INCRECBMMKProvinceDAO 成员

      

        /// <summary>
        /// Bulk-copies rows from the reader into WELSAVIO_CBM_MARKING_PROVINCES using the field
        /// list from TABLE_WELSAVIO_CBM_MK_PROVINCES. The count it returns comes from
        /// ImportRecordsForEach.
        /// </summary>
        public int ImportMKProvinceRecords(System.Data.IDataReader dataReader)
        {
            return ImportRecordsForEach(dataReader,
                "WELSAVIO_CBM_MARKING_PROVINCES", TABLE_WELSAVIO_CBM_MK_PROVINCES.GetFields());
        }

        /// <summary>
        /// The reader is returned still open, not wrapped in using, so the caller must read it and
        /// dispose it. The query uses select *, so the columns returned follow the table as it
        /// stands.
        /// </summary>
        public System.Data.IDataReader ExportMKProvinceRecords()
        {
            string sql = "select * from WELSAVIO_CBM_MARKING_PROVINCES";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            return Database.ExecuteReader(dbCommand);
        }

        public int InsertMarkingProvince(Entity.WELSAVIO_CBM_MARKING_PROVINCE entity)
        {
            // CODE and NAME are bound as string parameters rather than spliced into the SQL text.
            // The return value is the affected-row count from ExecuteNonQuery.
            string sql = "insert into WELSAVIO_CBM_MARKING_PROVINCES(CODE,NAME) values(@CODE,@NAME)";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "CODE", DbType.String, entity.CODE);
            Database.AddInParameter(dbCommand, "NAME", DbType.String, entity.NAME);

            return Database.ExecuteNonQuery(dbCommand);
        }

        public List<Entity.WELSAVIO_CBM_MARKING_PROVINCE> LoadMarkingProvincesOrderByCode()
        {
            string sql = "select * from WELSAVIO_CBM_MARKING_PROVINCES order by CODE";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            // The using block closes the reader only after MakeAllFromDataReader has copied every
            // row into the list, so the returned list stays usable. An empty table gives an empty
            // list.
            using (IDataReader reader = Database.ExecuteReader(dbCommand))
            {
                return WELSAVIO_CBM_MARKING_PROVINCE.MakeAllFromDataReader(reader);
            }

        }

        #endregion
    }
}
