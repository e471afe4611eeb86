using System.IO;
using System.Reflection;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;
using TelleRio.Support.Functions;

namespace TelleRio.SubSystem.CBT.QB.Exchange.Resource
{
    /// <summary>
    /// 素材库(QB)的嵌入资源：SQLite数据包的表结构脚本
    /// </summary>
    public static class CBTQBEmbeddedResource
    {
        public const string QB_EMBEDDED_RES_PATH_DBSCRIPT = "TelleRio.SubSystem.CBT.QB.Exchange.Resource.SQLite.CBT_QB_TABLES.sql";

        /// <summary>
        /// The CREATE TABLE script of the QB tables that the SQLite DAOs use.
        /// </summary>
        public static string GetSQLiteScript()
        {
            return EmbeddedResourceHelper.GetStringEmbeddedResource(Assembly.GetExecutingAssembly(), QB_EMBEDDED_RES_PATH_DBSCRIPT);
        }

        /// <summary>
        /// Adds the QB tables that the file lacks, creating the file when it does not exist.
        /// </summary>
        public static void CreateSQLiteTables(string filePath, string password = null)
        {
            if (!File.Exists(filePath))
            {
                NSQLiteDatabase.CreateFile(filePath);
            }
            NSQLiteDatabase.ExecuteScript(filePath, GetSQLiteScript(), password);
        }
    }
}
