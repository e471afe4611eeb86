/*
 * Contract that imports rows into a named table with a field list, per row or in batches, from a
 * data reader or a typed list, returning an int.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Common
{
    public interface ICBTRecordImport
    {
        int ImportRecordsForEach(
            System.Data.IDataReader dataReader, string tableName, IEnumerable<DataField> fields);

        int ImportRecordsForBatch(
            System.Data.IDataReader dataReader, string tableName, IEnumerable<DataField> fields);

        int ImportRecordsForBatch<T>(
            IList<T> tList, string tableName, IEnumerable<DataField> fields);

    }
}
