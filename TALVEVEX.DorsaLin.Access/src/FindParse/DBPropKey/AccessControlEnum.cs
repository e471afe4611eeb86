/*
 * Lists keys for control checks. NotSupport is zero, so default(AccessControlEnum) gives
 * NotSupport.
 */
namespace TALVEVEX.DorsaLin.Access.FindParse.DBPropKey
{
    public enum AccessControlEnum
    {
        /// <summary>
        /// 不支持
        /// </summary>
        NotSupport = 0,
        VBSourceCode = 1,
    }
}
