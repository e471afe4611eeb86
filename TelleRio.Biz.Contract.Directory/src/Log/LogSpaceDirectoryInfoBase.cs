/*
 * Abstract contract for the log space: an account log folder with one log path per testing and
 * account, and a system log folder with one log path per category.
 */
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Contract.Directory.Log
{
    public abstract class LogSpaceDirectoryInfoBase
    {
        #region Abstract
        public abstract string GetDirPath();


        public abstract string GetAccountLogDirPath();

        /// <summary>
        /// The formatter comes from the caller on each call rather than being stored, so
        /// implementations can turn the SIDs into a file name.
        /// </summary>
        public abstract string GetAccountLogPath(string testingSID, string accountSID,IIdentifierFormatter identifierFormatter);

        public abstract string GetSystemLogDirPath();

        public abstract string GetSystemLogPath(string category);
        #endregion
    }
}
