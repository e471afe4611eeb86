namespace TelleRio.Biz.DataField
{
    /// <summary>
    /// 性别
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// 男
        /// </summary>
        Male = 1,
        /// <summary>
        /// 女
        /// </summary>
        Female = 2,
        /// <summary>
        /// 未知
        /// </summary>
        Unknown = 3
    }
}
