using System.IO;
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

        public static Stream GetCBTDBFileTemplate()
        {
            return EmbeddedResourceHelper.GetStreamEmbeddedResource(CBT_EMBEDDED_RES_ASSEMBLY_NAME, CBT_EMBEDDED_RES_PATH_DBFILE);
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
