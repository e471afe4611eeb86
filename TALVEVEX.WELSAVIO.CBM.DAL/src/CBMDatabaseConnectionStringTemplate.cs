/*
 * Stores a composite format string and builds connection strings by substituting a database name
 * into its {0} placeholder.
 */
namespace TALVEVEX.WELSAVIO.CBM.DAL
{
    /// <summary>
    /// 考生库连接字符串模板，用于生成ApplicationDatabaseConnectionString和
    /// SqliteApplicationDaoFactory类的数据库连接字符串
    /// </summary>
    public class CBMDatabaseConnectionStringTemplate
    {
        #region Constructors

        public CBMDatabaseConnectionStringTemplate(string content)
        {
            this.Content = content;
        }

        #endregion Constructors

        #region Field & Property

        private string _Content;

        public string Content
        {
            get { return _Content; }
            set { _Content = value; }
        }

        #endregion Field & Property

        #region GetConnectionString

        /// <summary>
        /// 获得连接字符串
        /// </summary>
        /// <param name="dbName"></param>
        /// <returns></returns>
        public string GetConnectionString(string dbName)
        {
            // Each {0} becomes dbName, so "Data Source={0}.db" with "exam" gives "Data
            // Source=exam.db"; a null Content throws ArgumentNullException, and a {1} or an
            // unescaped brace throws FormatException.
            return string.Format(this.Content, dbName);
        }

        #endregion GetConnectionString
    }
}
