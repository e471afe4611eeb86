using System.Data;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Inf
{
    /// <summary>
    /// CBT TR AAP Page Response Entry Decryption DAO
    /// </summary>
    public interface ICBTTRAAPPageResponseEntryDecryptionDAO : ICBTRecordImport
    {
        int ImportPageResponseEntryDecryptionRecords(IDataReader dataReader);
        int ImportPageResponseEntryDecryptionRecordsForBatch(IDataReader dataReader);
    }
}
