/*
 * Declares the key-value data-access contract: bulk import and export through IDataReader, plus
 * insert, update, delete and value lookup by a string key.
 */
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Entity;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Inf
{
    public interface ICBTTRKeyValueDAO : TelleRio.SubSystem.CBT.DAL.DAO.Common.ICBTRecordImport
    {
        int ImportKeyValueRecords(IDataReader dataReader);

        int ImportKeyValueRecordsForBatch(IDataReader dataReader);

        IDataReader ExportKeyValueRecords();

        IDataReader ExportKeyValueRecordsByKey(string key);

        int DeleteKeyValueRecordsByKey(string key);

        int InsertKeyValue(CBT_TR_KEYVALUE entity);

        int UpdateKeyValueByKey(CBT_TR_KEYVALUE entity);

        int DeleteKeyValueByKey(string key);

        /// <summary>
        /// Returns the value as a string, not a CBT_TR_KEYVALUE entity.
        /// </summary>
        string LoadValueByKey(string key);
    }
}
