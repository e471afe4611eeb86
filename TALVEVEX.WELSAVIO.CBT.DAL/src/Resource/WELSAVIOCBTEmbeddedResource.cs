using System.Reflection;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;
using TelleRio.Support.Functions;

namespace TALVEVEX.WELSAVIO.CBT.DAL.Resource
{
    /// <summary>
    /// WELSAVIO机试数据层的嵌入资源：SQLite库的表结构脚本
    /// </summary>
    public static class WELSAVIOCBTEmbeddedResource
    {
        public const string WELSAVIO_CBT_EMBEDDED_RES_PATH_DBSCRIPT = "TALVEVEX.WELSAVIO.CBT.DAL.Resource.SQLite.WELSAVIO_CBT_TABLES.sql";

        /// <summary>
        /// The CREATE TABLE script of the WELSAVIO CBT tables and views that the SQLite DAOs use.
        /// </summary>
        public static string GetSQLiteScript()
        {
            return EmbeddedResourceHelper.GetStringEmbeddedResource(Assembly.GetExecutingAssembly(), WELSAVIO_CBT_EMBEDDED_RES_PATH_DBSCRIPT);
        }

        /// <summary>
        /// Adds the WELSAVIO CBT tables that the file lacks; the file must already hold the TR tables.
        /// </summary>
        public static void CreateSQLiteTables(string filePath, string password = null)
        {
            NSQLiteDatabase.ExecuteScript(filePath, GetSQLiteScript(), password);
        }
    }
}
