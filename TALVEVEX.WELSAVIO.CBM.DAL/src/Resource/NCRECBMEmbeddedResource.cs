using System.IO;
using System.Reflection;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;
using TelleRio.Support.Functions;

namespace TALVEVEX.WELSAVIO.CBM.DAL.Resource
{
    /// <summary>
    /// 评卷库(CBM)的嵌入资源：SQLite评卷库的表结构脚本
    /// </summary>
    public static class NCRECBMEmbeddedResource
    {
        public const string CBM_EMBEDDED_RES_PATH_DBSCRIPT = "TALVEVEX.WELSAVIO.CBM.DAL.Resource.SQLite.WELSAVIO_CBM_MK_TABLES.sql";

        /// <summary>
        /// The CREATE TABLE script of the marking tables that the SQLite DAOs use.
        /// </summary>
        public static string GetSQLiteScript()
        {
            return EmbeddedResourceHelper.GetStringEmbeddedResource(Assembly.GetExecutingAssembly(), CBM_EMBEDDED_RES_PATH_DBSCRIPT);
        }

        /// <summary>
        /// Adds the marking tables that the file lacks, creating the file when it does not exist.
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
