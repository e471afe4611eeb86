using TelleRio.Biz.Model.Item.Element;
namespace TelleRio.Biz.Model.Paper.Flag
{
    /// <summary>
    /// 试卷标记项类.
    /// </summary>
    public class PageFlagEntry
    {
        /// <summary>
        /// Used as the value of Parameters when an entry carries no extra data; it is null, not an
        /// empty string.
        /// </summary>
        public const string PARAMETERS_EMPTY = null;

        /// <summary>
        /// 页面标识
        /// </summary>
        public string Page { get; set; }
        /// <summary>
        /// 元素路径
        /// </summary>
        public ItemElementPath ItemElementPath { get; set; }
        /// <summary>
        /// 状态值
        /// </summary>
        public FlagState.FlagStateValue State { get; set; }
        /// <summary>
        /// 附加数据
        /// </summary>
        public string Parameters { get; set; }

        /// <summary>
        /// 初始化PageFlagEntry类的新实例.
        /// </summary>
        public PageFlagEntry()
        {
        }

        /// <summary>
        /// 使用指定参数初始化PageFlagEntry类的新实例.
        /// </summary>
        /// <param name="page">页面标识</param>
        /// <param name="item">试题标识</param>
        /// <param name="subItem">子试题标识</param>
        /// <param name="interaction">试题交互标识</param>
        /// <param name="state">状态值</param>
        /// <param name="parameters">附加数据</param>
        public PageFlagEntry(string page, string item, string subItem, string interaction, FlagState.FlagStateValue state, string parameters)
        {
            Page = page;
            // Builds a new path from the three parts; the other constructor stores the caller's
            // path object as given.
            ItemElementPath = new ItemElementPath(item, subItem, interaction);
            State = state;
            Parameters = parameters;
        }

        /// <summary>
        /// 使用指定参数初始化PageFlagEntry类的新实例.
        /// </summary>
        /// <param name="page">页面标识</param>
        /// <param name="itemElementPath">试题元素标识</param>
        /// <param name="state">状态值</param>
        /// <param name="parameters">附加数据</param>
        public PageFlagEntry(string page, ItemElementPath itemElementPath, FlagState.FlagStateValue state, string parameters)
        {
            Page = page;
            ItemElementPath = itemElementPath;
            State = state;
            Parameters = parameters;
        }

        /// <summary>
        /// 是否在标记.
        /// </summary>
        /// <param name="pageFlagEntry">试卷标记实例.</param>
        /// <returns>如果pageFlagEntry.State为FlagStateValue.Flagging时则返回“真”.</returns>
        public static bool IsFlagging(PageFlagEntry pageFlagEntry)
        {
            // Checked only in debug builds; in release a null argument throws
            // NullReferenceException on the next line.
            System.Diagnostics.Debug.Assert(pageFlagEntry != null);
            return pageFlagEntry.State == FlagState.FlagStateValue.Flagging;
        }
    }
}
