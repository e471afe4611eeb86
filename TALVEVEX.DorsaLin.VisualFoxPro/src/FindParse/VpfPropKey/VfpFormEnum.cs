namespace TALVEVEX.DorsaLin.VisualFoxPro.FindParse.VpfPropKey
{
    /// <summary>
    /// Members from Caption to TabIndex name form or control properties; the Chk members after them
    /// are composite checks.
    /// </summary>
    public enum VfpFormEnum
    {
        NotSupport = 0,// 不支持
        Caption,// 标题
        Movable,// 可移动
        Width,// 窗体宽度
        Height,// 窗体高度
        Top,// 靠顶边距离
        Left,// 靠左边距离
        CtlWidthDefault,// 控件默认宽度
        Default, // 控件弹出窗口的默认值  
        WindowType,// 窗口类型
        AutoCenter, // 窗口自动到中间                     
        CursorSource,// 光标源
        RowSource, // 数据源
        RowSourceType, // 数据类型   
        Name, // 名称
        ParentAlias,// 父表别名
        ChildAlias,// 子表别名
        RelationalExpr, // 关系表达式
        TabIndex, // 顺序位置    

         
        /// <summary>
        /// Only the list position sets each value, so reordering changes stored or compared
        /// numbers.
        /// </summary>
        ChkTabTwoControl, // 标签与其控件之间的距离
        ChkEqualTwoControl, // 同行吗相邻控件的距离
        ChkOpenForm,  // 打开检查窗体
        ChkModifyForm, // 修改检查窗体
        ChkBzForm_FieldList,  // 表格字段集 [窗体允许出现的字段会定义到[表格]类中, 而之前有不可出现的统一 ]                      
        ChkBzForm_Style,  // 表格输出[窗口中选择条件控件的格式定义 范围条件/单项条件/多项条件  若是 范围条件 两个控件定宽 两个控件之间的距离隔开]                                    
        ChkBzForm_BtnType, // 按钮类型[平面 or 图形/ Close为右 其他为左]                                              
        ChkBzForm_Sort,  // 窗体排序[控件显示的顺序]                    
        ChkBzForm_Title,  // 表格输出[窗体标题定义]                                                                         
    }
}
