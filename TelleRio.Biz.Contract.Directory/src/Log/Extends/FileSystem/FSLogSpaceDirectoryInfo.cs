/*
 * Builds log file paths under one log root, joining them with FSDirectory.CombinePath. System logs
 * go to SysLogs\<category>.log and account logs to AccLogs\<formatted account SID>.log. Only
 * strings are produced here; no folder or file is created.
 */
using System.IO;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Contract.Directory.Common.Extends.FileSystem;

namespace TelleRio.Biz.Contract.Directory.Log.Extends.FileSystem
{
    public class FSLogSpaceDirectoryInfo : LogSpaceDirectoryInfoBase
    {
        #region Const

        public const string DIR_NAME_SYSTEM_LOG = "SysLogs";

        public const string DIR_NAME_ACCOUNT_LOG = "AccLogs";

        public const string FILE_EXT_LOG = ".log";

        #endregion

        #region  构造器

        public FSLogSpaceDirectoryInfo(string dirPath)
        {
            DirPath = dirPath;
        }

        #endregion

        #region Fileds

        private string _DirPath;

        public string DirPath
        {
            get { return _DirPath; }
            set { _DirPath = value; }
        }

        #endregion

        public override string GetDirPath()
        {
            return DirPath;
        }

        #region Account logs

        public override string GetAccountLogDirPath()
        {
            return FSDirectory.CombinePath(GetDirPath(), DIR_NAME_ACCOUNT_LOG);
        }

        public override string GetAccountLogPath(string testingSID, string accountSID, IIdentifierFormatter identifierFormatter)
        {
            // The file name is the account SID as rendered by the given formatter, plus .log, so
            // one account always maps to the same file. testingSID plays no part in the name.
            string logFileName = identifierFormatter.FormatSID(accountSID) + FILE_EXT_LOG;
            return FSDirectory.CombinePath(GetAccountLogDirPath(), logFileName);
        }

        #endregion

        #region System logs

        public override string GetSystemLogDirPath()
        {
            return FSDirectory.CombinePath(GetDirPath(), DIR_NAME_SYSTEM_LOG);
        }

        public override string GetSystemLogPath(string category)
        {
            // For example, category Error gives <root>\SysLogs\Error.log. The category text is
            // used as the file name as given.
            string logFileName = category + FILE_EXT_LOG;
            return FSDirectory.CombinePath(GetSystemLogDirPath(), logFileName);
        }

        #endregion
    }
}
