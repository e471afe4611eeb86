/*
 * Numbers database object kinds from zero, so an unset value defaults to Query.
 */
namespace TALVEVEX.DorsaLin.Access.FindParse.ParseParam
{
    /// <summary>
    ///数据库中对象的类型
    /// </summary>
    public enum AccessSysObjTypeEnu
    {
        Query = 0 ,
        Form = 1 ,
        Table = 2 ,
        Report = 3 ,
        Module = 4 ,
        Macro = 5
    }
}
