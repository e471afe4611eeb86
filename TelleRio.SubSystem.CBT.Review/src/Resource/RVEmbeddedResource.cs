using System.Reflection;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;
using TelleRio.Support.Functions;

namespace TelleRio.SubSystem.CBT.Review.Resource
{
    /// <summary>
    /// 复核的嵌入资源：题库用户、领域、库、试卷表的 SQLite 建表脚本
    /// </summary>
    public static class RVEmbeddedResource
    {
        public const string RV_EMBEDDED_RES_PATH_DBSCRIPT = "TelleRio.SubSystem.CBT.Review.Resource.SQLite.CBT_RV_TABLES.sql";

        /// <summary>
        /// Adds the tables that the file lacks, creating the file when it does not exist.
        /// </summary>
        public static void CreateSQLiteTables(string filePath)
        {
            if (!System.IO.File.Exists(filePath))
            {
                NSQLiteDatabase.CreateFile(filePath);
            }
            NSQLiteDatabase.ExecuteScript(filePath, EmbeddedResourceHelper.GetStringEmbeddedResource(Assembly.GetExecutingAssembly(), RV_EMBEDDED_RES_PATH_DBSCRIPT));
        }
    }
}
