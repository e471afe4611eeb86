namespace TALVEVEX.WELSAVIO.OE.Model
{
    /// <summary>
    /// 邮箱状态
    /// </summary>
    public enum OutlookState
    {
        /// <summary>
        /// 未接收邮件 
        /// </summary>
        未收 = 0,
        /// <summary>
        /// 接收邮件
        /// </summary>
        接收 = 1,
    }
}
