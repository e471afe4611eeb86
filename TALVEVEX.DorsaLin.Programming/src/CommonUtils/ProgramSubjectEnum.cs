namespace TALVEVEX.DorsaLin.Programming.CommonUtils
{
    /// <summary>
    /// 程序语言类型
    /// </summary>
    public enum ProgramSubjectEnum
    {
        /// <summary>
        /// C语言
        /// </summary>
        C = 0,

        /// <summary>
        /// C++语言
        /// </summary>
        CPlus2 = 1,

        /// <summary>
        /// Java语言
        /// </summary>
        Java = 2,
        /// <summary>
        /// VB语言
        /// </summary>
        VB = 3,

        /// <summary>
        /// Web语言
        /// </summary>
        Web = 4
    }
}
