/*
 * Turns a database name into a file name; ICBTMaintainDAO.BackupDB takes one.
 */
namespace TelleRio.SubSystem.CBT.DAL.DAO.Inf
{
    public interface ICBTDBFileNameFormatter
    {
        string FormatDBFileName(string dbName);
    }
}
