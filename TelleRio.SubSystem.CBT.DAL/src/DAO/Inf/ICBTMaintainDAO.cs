/*
 * Database upkeep contract: default backup folder, connected database name, backup to a directory
 * with a name formatter or to one file, restore from a file, delete.
 */
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Inf
{
    public interface ICBTMaintainDAO
    {
        string GetDefaultDBBackupDirPath();
        string GetConnectionDBName();
        void BackupDB(string dbName, string destDirPath, ICBTDBFileNameFormatter dbFileNameFormatter);
        void BackupDB(string dbName, string destFilePath);
        void RestoreDB(string destDbName, string srcDbName, string srcFilePath);
        void DeleteDB(string dbName);
    }
}
