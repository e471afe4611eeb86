/*
 * Supplies the CBT SQLite template database, built at call time from two SQL scripts embedded in
 * this assembly.
 */
using System.IO;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;
using TelleRio.Support.Functions;

namespace TelleRio.SubSystem.CBT.DAL.Resource
{
    /// <summary>
    /// CBTDAL内置资源
    /// </summary>
    public static class CBTDALEmbeddedResource
    {
        public const string CBT_EMBEDDED_RES_ASSEMBLY_NAME = "TelleRio.SubSystem.CBT.DAL";
		public const string CBT_EMBEDDED_RES_PATH_DBFILE = "TelleRio.SubSystem.CBT.DAL.Resource.SQLite.CBT_DB_TEMPLATE.db";

        /// <summary>
        /// 建库脚本（模板数据库由它生成）。
        /// </summary>
        public const string CBT_EMBEDDED_RES_PATH_DBSCRIPT = "TelleRio.SubSystem.CBT.DAL.Resource.SQLite.CBT_DB_TEMPLATE.sql";

        /// <summary>
        /// 题库(QB)表的建库脚本（005的脚本文件，嵌入本程序集），与上面的脚本一起生成模板数据库。
        /// </summary>
        public const string CBT_EMBEDDED_RES_PATH_QBSCRIPT = "TelleRio.SubSystem.CBT.DAL.Resource.SQLite.CBT_QB_TABLES.sql";

        /// <summary>
        /// 模板数据库文件的内容：在临时文件中运行内置的建库脚本（测试运行表与题库表）而得。
        /// </summary>
        public static Stream GetCBTDBFileTemplate()
        {
            string script = "";
            // The test-run script runs before the question-bank script, and each is followed by a
            // newline so the last statement of one never runs into the first of the next.
            foreach (string resource in new[] { CBT_EMBEDDED_RES_PATH_DBSCRIPT, CBT_EMBEDDED_RES_PATH_QBSCRIPT })
            {
                script += EmbeddedResourceHelper.GetStringEmbeddedResource(CBT_EMBEDDED_RES_ASSEMBLY_NAME, resource) + "\n";
            }
            // GetTempFileName creates a zero-byte file and returns its path.
            string filePath = Path.GetTempFileName();
            try
            {
                NSQLiteDatabase.CreateFile(filePath);
                NSQLiteDatabase.ExecuteScript(filePath, script);
                // The bytes are copied into memory before the finally block deletes the temp file,
                // so the returned stream stays valid; each call builds a fresh database.
                return new MemoryStream(File.ReadAllBytes(filePath));
            }
            finally
            {
                File.Delete(filePath);
            }
        }

        /// <summary>
        /// 获取题库模块数据库文件（过度，后续版本将弃用）
        /// </summary>
        /// <returns></returns>
        public static Stream GetQBDatabaseTemplate()
        {
            return GetCBTDBFileTemplate();
        }

    }
}
