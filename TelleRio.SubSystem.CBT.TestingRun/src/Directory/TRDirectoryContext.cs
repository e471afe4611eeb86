/*
 * Holds the CBT directory the application uses in one static, process-wide context that the static
 * constructor creates. GetValidCurrentCBTDirectory returns it and, in debug builds only, asserts
 * that a directory has been set.
 */
using System.Diagnostics;
using TelleRio.Biz.Contract.Directory.Testing;

namespace TelleRio.SubSystem.CBT.TestingRun.Directory
{
    /// <summary>
    /// 当前CBT目录上下文（用于应用程序）
    /// </summary>
    public class TRDirectoryContext
    {
        public static TRDirectoryContext Current { get; set; }

        static TRDirectoryContext()
        {
            Current = new TRDirectoryContext();
        }

        public ICBTDirectory CBTDirectory { get; set; }

        public static ICBTDirectory GetValidCurrentCBTDirectory()
        {
            Debug.Assert(Current.CBTDirectory != null);
            return Current.CBTDirectory;
        }
    }
}
