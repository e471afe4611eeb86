namespace TALVEVEX.DorsaLin.Access.FindParse.DBPropKey
{
    /// <summary>
    /// Values are explicit, 0 to 2; zero, the default, means unsupported.
    /// </summary>
    public enum AccessMacroEnum
    {
        /// <summary>
        /// 不支持
        /// </summary>
        NotSupport = 0,
        /// <summary>
        /// 重命名
        /// </summary>
        ReName = 1,
        /// <summary>
        /// 是否存在某宏
        /// </summary>
        IsExistMacro = 2,
    }
}
