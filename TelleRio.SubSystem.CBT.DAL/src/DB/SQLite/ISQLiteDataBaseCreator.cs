/*
 * Declares a single operation that writes a new SQLite database file to a path the caller gives.
 */
using System.Data.SQLite;

namespace TelleRio.SubSystem.CBT.DAL.DB.SQLite
{
    public interface ISQLiteDataBaseCreator
    {
        /// <summary>
        /// 将SQLite数据库文件创建到指定路径
        /// </summary>
        /// <param name="destFilePath">数据库文件路径</param>
        void CreateSQLiteDataBaseToFile(string destFilePath);
    }
}
