/*
 * Holds the minimum free disk space for the current testing run in one static, process-wide
 * Current instance that callers set and then read through GetValidCurrentMinDriveFreeSpace.
 */
#region Using Directives

using System;
using System.Xml.Serialization;
using System.Diagnostics;

#endregion

namespace TelleRio.SubSystem.CBT.TestingRun.Drive
{
    public class TRDiskDriveContext
    {
        #region Public Fields

        /// <summary>
        /// 当前测试运行的磁盘驱动上下文。
        /// </summary>
        public static TRDiskDriveContext Current { get { return _current; } set { _current = value; } }

        #endregion Public Fields

        #region Public Methods

        /// <summary>
        /// 获取有效的当前测试运行最小磁盘驱动剩余空间。
        /// </summary>
        /// <returns></returns>
        public static Int64 GetValidCurrentMinDriveFreeSpace()
        {
            // The assert only runs in debug builds; in release builds a missing Current throws
            // NullReferenceException on the next line, so Current must be set first.
            Debug.Assert(Current != null);
            return Current.MinDriveFreeSpace;
        }

        #endregion Public Methods

        #region Public Constructors

        /// <summary>
        /// Leaves MinDriveFreeSpace at zero until it is set.
        /// </summary>
        public TRDiskDriveContext()
        {
        }

        public TRDiskDriveContext(Int64 minDriveFreeSpace)
        {
            // No range check is made, so a negative value is stored as given.
            MinDriveFreeSpace = minDriveFreeSpace;
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// 最小磁盘驱动剩余空间。
        /// </summary>
        public Int64 MinDriveFreeSpace { get { return _minDriveFreeSpace; } set { _minDriveFreeSpace = value; } }

        #endregion Public Properties

        #region Private Fields

        /// <summary>
        /// 当前测试运行的磁盘驱动上下文。
        /// </summary>
        static TRDiskDriveContext _current;

        /// <summary>
        /// 最小磁盘剩余驱动空间。
        /// </summary>
        private Int64 _minDriveFreeSpace;

        #endregion Private Fields
    }
}
