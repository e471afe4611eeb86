namespace TALVEVEX.DorsaLin.VisualFoxPro.FindParse.VpfPropKey
{
    /// <summary>
    /// Zero means unsupported, so an unset menu check kind is never treated as valid.
    /// </summary>
    public enum VfpMenuEnum
    {
        NotSupport = 0,// 不支持
        ChkCreateMenu,// 检查创建菜单
        ChkModifyMenuProcedure,// 检查修改菜单过程中是否有SQL操作
        ChkCreateMenu_Comm,// 创建菜单公用方式
        ChkReadMenuPosition,// 读取菜单位置
        ChkSimpleMenu,// 设计简易菜单
    }
}
