/*
 * Process-wide holder for the paper package directory provider used during preprocessing. The
 * static constructor creates Current, so it is non-null until someone assigns null. The provider
 * itself must be set on Current before the static getter is used.
 */
using TelleRio.SubSystem.CBT.TestingRun;
using TelleRio.SubSystem.CBT.TestingRun.Package;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.Biz.Model.BaseData.Apply;
using TelleRio.Biz.Contract.Directory.Testing.Package;

namespace TelleRio.SubSystem.CBT.TestingRun.Preprocess {
    /// <summary>
    /// 测试预处理上下文（用于应用程序）
    /// </summary>
    public class TRPreprocessContext {

        #region 静态属性

        /// <summary>
        /// 当前上下文
        /// </summary>
        public static TRPreprocessContext Current {
            // Replacing Current discards any provider set on the previous instance.
            get;set;
        }

        static TRPreprocessContext() {
            Current = new TRPreprocessContext();
        }

        /// <summary>
        /// 获取有效的当前的测试包目录提供器
        /// </summary>
        /// <returns>若当前试卷包目录提供器无效则为空。</returns>
        public static ITestingPaperPackageDirectoryProvider GetValidCurrentPaperPackageDirectoryProvider() {
            // The assert runs only in debug builds; in release builds this returns null when no
            // provider is set.
            System.Diagnostics.Debug.Assert(Current.PaperPackageDirectoryProvider != null);
            return Current.PaperPackageDirectoryProvider;
        }

        #endregion
        #region 属性

        /// <summary>
        /// Instance property: the static getter reads it only from Current, so set it there.
        /// </summary>
        public ITestingPaperPackageDirectoryProvider PaperPackageDirectoryProvider {
            get;set;
        }

        #endregion

    }

}
