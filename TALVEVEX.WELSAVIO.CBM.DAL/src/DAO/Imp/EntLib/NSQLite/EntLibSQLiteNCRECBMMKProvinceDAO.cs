/*
 * Imports, exports, inserts and lists marking province rows (CODE and NAME) in a SQLite table
 * named WELSAVIO_CBM_MK_PROVS, using helpers from EntLibSQLiteDAO. Import copies the columns
 * listed by TABLE_WELSAVIO_CBM_MK_PROVINCES from a reader one record at a time. Export hands back
 * an open reader the caller must dispose, and the load method builds entities ordered by CODE.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TALVEVEX.WELSAVIO.CBM.DAL.Struct;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite
{
    public class EntLibSQLiteNCRECBMMKProvinceDAO : EntLibSQLiteDAO, INCRECBMMKProvinceDAO
    {
        public EntLibSQLiteNCRECBMMKProvinceDAO(string connectionString)
            : base(connectionString)
        {
        }

        #region INCRECBMMKProvinceDAO 成员

        public int ImportMKProvinceRecords(IDataReader dataReader)
        {
            return ImportRecordsForEach(dataReader, "WELSAVIO_CBM_MK_PROVS", TABLE_WELSAVIO_CBM_MK_PROVINCES.GetFields());
        }

        public IDataReader ExportMKProvinceRecords()
        {
            string cmdText = "select * from WELSAVIO_CBM_MK_PROVS";
            return ExecuteReaderBySql(cmdText);
        }

        public int InsertMarkingProvince(Entity.WELSAVIO_CBM_MARKING_PROVINCE entity)
        {
            String cmdText = "insert into WELSAVIO_CBM_MK_PROVS(CODE,NAME) values(@CODE,@NAME)";
            // The lambda receives the command built from cmdText and adds the CODE and NAME
            // parameters to it. The method returns whatever the base helper returns.
            return ExecuteNonQueryBySql(cmdText, (command) =>
            {
                Database.AddInParameter(command, "CODE", DbType.String, entity.CODE);
                Database.AddInParameter(command, "NAME", DbType.String, entity.NAME);
            });

        }

        public List<Entity.WELSAVIO_CBM_MARKING_PROVINCE> LoadMarkingProvincesOrderByCode()
        {
            String cmdText = "select * from WELSAVIO_CBM_MK_PROVS order by CODE";
            // The reader is disposed once MakeAllFromDataReader has built the full list.
            using (IDataReader dataReader = ExecuteReaderBySql(cmdText))
            {
                return Entity.WELSAVIO_CBM_MARKING_PROVINCE.MakeAllFromDataReader(dataReader);
            }
        }

        #endregion
    }
}
