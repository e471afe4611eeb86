using TelleRio.SubSystem.CBT.TestingRun;

namespace TelleRio.SubSystem.CBT.TestingRun
{
    /// <summary>
    /// 实现网页浏览器UI库类型选择配置对象的含有未完成功能的临时方案的上下文类。具有全局静态属性。
    /// </summary>
    public class TRDisplayViewWebBrowserFamilyUsingOptionContext
    {
        /// <summary>
        /// Construct a TRDisplayViewWebBrowserFamilyUsingOptionContext instance.
        /// 私有构造器。
        /// </summary>
        private TRDisplayViewWebBrowserFamilyUsingOptionContext()
        {
        }

        /// <summary>
        /// 全局静态字段。Store the option value for web browser family's using.
        /// </summary>
        private static TRDisplayViewWebBrowserFamilyUsingOption.OptionValue currentOptionValue;

        /// <summary>
        /// Gets or sets the option value for web browser family's using.
        /// </summary>
        /// <value>The current option value.</value>
        public static TRDisplayViewWebBrowserFamilyUsingOption.OptionValue CurrentOptionValue
        {
            // This is process-wide static state shared by every caller. There is no locking, so
            // concurrent writers simply overwrite each other.
            get { return TRDisplayViewWebBrowserFamilyUsingOptionContext.currentOptionValue; }
            set { TRDisplayViewWebBrowserFamilyUsingOptionContext.currentOptionValue = value; }
        }

        /// <summary>
        /// Static constructor for initialize static data.
        /// 静态构造函数，用于初始化类静态数据。
        /// </summary>
        static TRDisplayViewWebBrowserFamilyUsingOptionContext()
        {
            // The static constructor runs before the first access, so readers see WebKit until
            // something assigns another value.
            CurrentOptionValue = TRDisplayViewWebBrowserFamilyUsingOption.OptionValue.WebKit;
        }
    }
}
