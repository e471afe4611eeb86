namespace TALVEVEX.DorsaLin.Access.FindParse.DBPropKey
{
    /// <summary>
    /// Every member has an explicit number, from NotSupport at 0 to FormCtlInputMask at 41 with no
    /// gaps, so moving lines changes no value and a new check should take 42. Because NotSupport is
    /// zero, default(AccessFormEnum) or a field never set reads as an unsupported check rather than
    /// a real one. Casting an integer outside 0 to 41 gives an unnamed value, not NotSupport, so a
    /// cast needs a range or Enum.IsDefined check before it is trusted. FormCtlFontWeight (17) and
    /// FormCtlFontBold (38) are separate members with separate numbers.
    /// </summary>
    public enum AccessFormEnum
    {
        /// <summary>
        /// 不支持
        /// </summary>
        NotSupport = 0,
        /// <summary>
        /// 窗体按钮点击事件
        /// </summary>
        CmdButtonOnClick = 1,
        /// <summary>
        /// 窗体是否存在某控件
        /// </summary>
        IsExistsCtl = 2,
        /// <summary>
        /// 获取窗体中某控件所属的节
        /// </summary>
        GetSectionOfCtl = 3,
        /// <summary>
        /// 获取窗体中某控件的Text属性值
        /// </summary>
        GetCtlText = 4,
        /// <summary>
        /// 获取窗体中某控件的FontName属性值
        /// </summary>
        GetFontName = 5,
        /// <summary>
        /// 获取窗体中某控件的FontSize属性值
        /// </summary>
        GetFontSize = 6,
        /// <summary>
        /// 窗体里边滚动条的属性
        /// </summary>
        ScrollbarStatus = 7,
        /// <summary>
        /// 窗体最大化最小化按钮的属性
        /// </summary>
        MaxMinButtonStatus = 8,
        /// <summary>
        /// 获取窗体中某控件打开时焦点顺序
        /// </summary>
        FormTabIndex = 9,
        /// <summary>
        /// 窗体是Caption属性
        /// </summary>
        FormCaption = 10,
        /// <summary>
        /// 窗体是否有边框
        /// </summary>
        FormBorderStyle = 11,
        /// <summary>
        /// 窗体是否有记录选定器
        /// </summary>
        FormRecordSelectors = 12,
        /// <summary>
        /// 窗体是否有记录导航按钮
        /// </summary>
        FormNavigationButtons = 13,
        /// <summary>
        /// 窗体是否有分隔线
        /// </summary>
        FormDividingLines = 14,
        /// <summary>
        /// 窗体中某个控件的ForeColor属性
        /// </summary>
        FormCtlForeColor = 15,
        /// <summary>
        /// 窗体中某个控件的BackColor属性
        /// </summary>
        FormCtlBackColor = 16,
        /// <summary>
        /// 窗体中某个控件的FontWeight属性
        /// </summary>
        FormCtlFontWeight = 17,
        /// <summary>
        /// 窗体是否有控制菜单
        /// </summary>
        FormControlBox = 18,
        /// <summary>
        /// 窗体中某个控件的FontUnderline属性
        /// </summary>
        FormCtlFontUnderline = 19,
        /// <summary>
        /// 窗体的RecordSource属性
        /// </summary>
        FormRecordSource = 20,
        /// <summary>
        /// 窗体中某个控件的Filter属性
        /// </summary>
        FormFilter = 21,
        /// <summary>
        /// 窗体中某个控件的AllowAdditions属性
        /// </summary>
        FormAllowAdd = 22,
        /// <summary>
        /// 窗体中某个控件的AllowEdits属性
        /// </summary>
        FormAllowEdit = 23,
        /// <summary>
        /// 窗体中某个控件的AllowDeletions属性
        /// </summary>
        FormAllowDelete = 24,
        /// <summary>
        /// 窗体中某个控件的AllowFilters属性
        /// </summary>
        FormAllowFilter = 25,
        /// <summary>
        /// 窗体中某控件的Top属性
        /// </summary>
        FormCtlTop = 26,
        /// <summary>
        /// 窗体中某控件的Left属性
        /// </summary>
        FormCtlLeft = 27,
        /// <summary>
        /// 窗体中某控件的Width属性
        /// </summary>
        FormCtlWidth = 28,
        /// <summary>
        /// 窗体中某控件的Height属性
        /// </summary>
        FormCtlHeight = 29,
        /// <summary>
        /// 窗体中某控件的BorderColor属性
        /// </summary>
        FormCtlBorderColor = 30,
        /// <summary>
        /// 窗体中明细节某控件的ControlSource属性
        /// </summary>
        FormBodyPropControlSource = 31,
        /// <summary>
        /// 窗体中是否有关闭按钮
        /// </summary>
        FormCloseButton = 32,
        /// <summary>
        /// 窗体中某控件的RowSource属性
        /// </summary>
        FormCtlRowSource = 33,
        /// <summary>
        /// 窗体中某控件的RowSourceType属性
        /// </summary>
        FormCtlRowSourceType = 34,
        /// <summary>
        /// 窗体中的Picture属性
        /// </summary>
        FormPicture = 35,
        /// <summary>
        /// 窗体中的图像平铺属性
        /// </summary>
        FormPictureTiling = 36,
        /// <summary>
        /// 窗体中某个控件的默认值
        /// </summary>
        DefaultValue = 37,
        /// <summary>
        /// 窗体中某个控件的FontBold属性
        /// </summary>
        FormCtlFontBold = 38,
        /// <summary>
        /// 窗体中某个控件的Enabled属性
        /// </summary>
        FormCtlEnabled = 39,
        /// <summary>
        /// 窗体中某个控件的SpecialEffect属性
        /// </summary>
        FormCtlSpecialEffect = 40,
        /// <summary>
        /// 窗体中某个控件的InputMask属性
        /// </summary>
        FormCtlInputMask = 41,
    }
}
