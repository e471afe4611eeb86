/*
 * Lists keys for text checks. LinesEqual takes the value 1 implicitly, after NotSupport.
 */
namespace TALVEVEX.DorsaLin.Access.FindParse.DBPropKey
{
    public enum AccessTextEnum
    {
        /// <summary>
        /// 不支持
        /// </summary>
        NotSupport = 0,
        LinesEqual,
    }
}
