namespace TelleRio.SubSystem.CBT.Model.Item
{
    /// <summary>
    /// 考试题目的约定值。
    /// </summary>
    public static class CBTItem
    {
        /// <summary>
        /// 空的小题SID：元素映射只到题目一级。
        /// </summary>
        public static readonly string EmptySubItemSID = null;

        /// <summary>
        /// 空的交互SID：元素映射只到小题一级。
        /// </summary>
        public static readonly string EmptyInteractionSID = null;
    }
}
