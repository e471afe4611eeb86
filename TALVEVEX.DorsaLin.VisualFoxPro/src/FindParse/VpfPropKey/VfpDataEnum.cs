namespace TALVEVEX.DorsaLin.VisualFoxPro.FindParse.VpfPropKey
{
    /// <summary>
    /// NotSupport stays at zero, so a default or unset value reads as unsupported; other members
    /// take implicit values.
    /// </summary>
    public enum VfpDataEnum
    {
        NotSupport = 0,// 不支持
        FileIsExists,// 文件存在

        ChkSQLkeyWord,// 检查 SQL 关键字
        ChkDataBase,// 检查数据库
        ChkDataFile,// 检查数据文件 (DBF)
        ChkModifyProgram,// 检查修改程序
        ChkProject,// 检查项目
       

    }
}
