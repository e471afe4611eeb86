namespace TALVEVEX.DorsaLin.Programming.XmlParseOfProg
{
    /// <summary>
    /// 程序文本类型
    /// </summary>
    public enum ProgTextTypeEnum
    {
        /// <summary>
        /// 程序文本文件
        /// </summary>
        ProgText = 0,
        /// <summary>
        /// 程序输出文件
        /// </summary>
        ProgOutput,
        /// <summary>
        /// 程序编译文件
        /// </summary>
        ProgCompile,
        /// <summary>
        /// 程序编译输出文件
        /// </summary>
        ProgCompileOutput
    }
}
