namespace TALVEVEX.WELSAVIO.CBM.DAL
{
    /// <summary>
    /// Builds database names and connection strings from two fixed names; static only, the private
    /// constructor blocks instances.
    /// </summary>
    public class NCRECBMDatabaseName
    {
        private const string DBNAME_CONFIG = "TALVEVEX_WELSAVIO_CBM_CONFIG";
        /// <summary>
        /// Example: partition "01" gives TALVEVEX_WELSAVIO_CBM_PARTION_01. The spelling "PARTION" is
        /// part of the real database name.
        /// </summary>
        private const string DBNAME_TEMPLATE_PARTION = "TALVEVEX_WELSAVIO_CBM_PARTION_{0}";

        private NCRECBMDatabaseName() { }

        public static string GetCBMConfigDbName()
        {
            return DBNAME_CONFIG;
        }

        public static string GetCBMPartionDbName(string partionName)
        {
            // partionName is inserted as is, without checks; null gives TALVEVEX_WELSAVIO_CBM_PARTION_
            // with an empty suffix.
            return string.Format(DBNAME_TEMPLATE_PARTION, partionName);
        }

        public static string GetCBMConfigDbConnectionString(CBMDatabaseConnectionStringTemplate connectionStringTemplate)
        {
            return connectionStringTemplate.GetConnectionString(GetCBMConfigDbName());
        }

        /// <summary>
        /// The template supplies server and credentials; only the database name differs between
        /// partitions.
        /// </summary>
        public static string GetCBMPartionDbConnectionString(CBMDatabaseConnectionStringTemplate connectionStringTemplate, string partionName)
        {
            return connectionStringTemplate.GetConnectionString(GetCBMPartionDbName(partionName));
        }
    }
}
