namespace TelleRio.SubSystem.CBT.TestingRun
{
    /// <summary>
    /// 页面作答累计时长（标准时间值）
    /// </summary>
    public static class TRDurationSum
    {
        /// <summary>
        /// 尚未作答的页面累计时长为0。
        /// </summary>
        public const float DURATION_SUM_VALUE_DEFAULT = 0f;
    }
}
