namespace TALVEVEX.WELSAVIO.OE.Model
{
    /// <summary>
    /// 回复类型
    /// </summary>
    public enum ReplyType
    {
        /// <summary>
        /// 回复
        /// </summary>
        回复 = 0,
        /// <summary>
        /// 全部回复
        /// </summary>
        全部回复=1,
        /// <summary>
        /// 转发
        /// </summary>
        转发=2,
    }
}
