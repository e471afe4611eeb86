/*
 * Holds process-wide default settings for rsync-based file synchronization. The fields are public,
 * static and writable, so startup code can change them before the sync managers and operations
 * that read them are created.
 */
namespace TelleRio.SubSystem.CBT.Service.TestingRun.File.Rsync
{
    /// <summary>
    /// 文件同步默认设置：新建的同步管理与同步操作取这些值。
    /// </summary>
    public static class TRFileRsyncContext
    {
        public static string FILE_RSYNC_DEST_ADDRESS_DEFAULT = "rsync://localhost";
        public static string FILE_RSYNC_NAME_DEFAULT = "cbt";
        public static bool FILE_RSYNC_UPLOAD_TIMER_OPTION_DEFAULT = false;
        public static int FILE_RSYNC_UPLOAD_TIMER_INTERVAL_DEFAULT = 60000;
        public static int FILE_RSYNC_TRY_COUNT_MAX = 3;
        public static string FILE_RSYNC_OPERATOR_EXEPATH_DEFAULT = "rsync";
        public static string FILE_RSYNC_OPERATOR_ACCOUNT_DEFAULT = string.Empty;
        public static string FILE_RSYNC_OPERATOR_PASSWORD_DEFAULT = string.Empty;
    }
}
