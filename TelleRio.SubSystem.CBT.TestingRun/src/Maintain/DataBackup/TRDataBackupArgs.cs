/*
 * Carries the database name and destination directory for a test-run data backup, along with a
 * shared instance reached through Current. Current is created on first read, and assigning null
 * stores a fresh default instance instead, so the getter never returns null. The two Exists checks
 * report whether each value holds something other than null, empty or whitespace.
 */
namespace TelleRio.SubSystem.CBT.TestingRun.Maintain.DataBackup
{
    /// <summary>
    /// 测试执行相关数据备份参数
    /// </summary>
    public class TRDataBackupArgs
    {
        #region 全局共享(以及实例化)设施...
        /// <summary>
        /// 当前对象
        /// </summary>
        public static TRDataBackupArgs _current;

        public static TRDataBackupArgs Empty = new TRDataBackupArgs();

        public static TRDataBackupArgs Current
        {
            get
            {
                if (_current == null)
                {
                    _current = new TRDataBackupArgs();
                }
                return _current;
            }
            set
            {
                // Swapping null for a new default object lets callers reset the shared arguments
                // by assigning null without breaking later reads.
                _current = value == null ? new TRDataBackupArgs() : value;
            }
        }
        #endregion//全局共享(以及实例化)设施...

        /// <summary>
        /// 构造器
        /// </summary>
        public TRDataBackupArgs()
        {
        }

        /// <summary>
        /// 构造器
        /// </summary>
        public TRDataBackupArgs(string dbName, string destDirPath)
        {
            DBName = dbName;
            DestDirPath = destDirPath;
        }

        /// <summary>
        /// 构造器
        /// </summary>
        public TRDataBackupArgs(string destDirPath)
        {
            // This overload leaves DBName null, so ExistsDBName reports false until DBName is set.
            DestDirPath = destDirPath;
        }

        /// <summary>
        /// 备份的数据库名.
        /// </summary>
        public string DBName { get; set; }

        /// <summary>
        /// 备份输出到指定位置.
        /// </summary>
        public string DestDirPath { get; set; }

        /// <summary>
        /// 判断 DBName 是否存在.
        /// </summary>
        public bool ExistsDBName()
        {
            // Whitespace-only names count as missing, the same as null or empty.
            return !string.IsNullOrWhiteSpace(DBName);
        }

        /// <summary>
        /// 判断 DestDirPath 是否存在.
        /// </summary>
        public bool ExistsDestDirPath()
        {
            return !string.IsNullOrWhiteSpace(DestDirPath);
        }
    }
}
