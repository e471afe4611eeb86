namespace TALVEVEX.DorsaLin.Access.FindParse.DBPropKey
{
    /// <summary>
    /// Only NotSupport has an explicit number. The rest count up from it in declaration order, so
    /// IsExistsCtlOfReport is 1 and ReportBodyPropFormat is 20. Inserting or reordering a member
    /// renumbers everything after it, which changes any value stored or compared as an integer. New
    /// members belong at the end and take 21.
    /// </summary>
    public enum AccessReportEnum
    {
        /// <summary>
        /// 不支持
        /// </summary>
        NotSupport = 0,
        /// <summary>
        /// 报表是否存在某控件
        /// </summary>
        IsExistsCtlOfReport,
        /// <summary>
        /// 获取报表中某控件所属的节
        /// </summary>
        GetSectionOfCtlReport,
        /// <summary>
        /// 获取报表中控件的类型
        /// </summary>
        GetCtlType,
        /// <summary>
        /// 报表中明细节中某控件的ControlSource属性
        /// </summary>
        ReportBodyPropControlSource,
        /// <summary>
        /// 报表中控件的Top位置
        /// </summary>
        ReportControlTop,
        /// <summary>
        /// 报表中控件的Left位置
        /// </summary>
        ReportControlLeft,
        /// <summary>
        /// 报表中控件为Label类型的ID是否存在
        /// </summary>
        IsExistsLabelCtlOfReport,
        /// <summary>
        /// 报表中控件的Text属性
        /// </summary>
        GetReportCtlText,
        /// <summary>
        /// 返回报表所有的分组属性
        /// </summary>
        ReportGroupLevel,
        /// <summary>
        /// 报表中控件的ForeColor属性
        /// </summary>
        ReportCtlForeColor,
        /// <summary>
        /// 报表中控件的BackColor属性
        /// </summary>
        ReportCtlBackColor,
        /// <summary>
        /// Report中某控件的FontName属性
        /// </summary>
        ReportCtlFontName,
        /// <summary>
        /// Report中某控件的FontSize属性
        /// </summary>
        ReportCtlFontSize,
        /// <summary>
        /// Report中某控件的FontWeight属性
        /// </summary>
        ReportCtlFontWeight,
        /// <summary>
        /// Report中某控件的FontItalic属性
        /// </summary>
        ReportCtlFontItalic,
        /// <summary>
        /// Report中某控件的RecordSource属性
        /// </summary>
        ReportRecordSource,
        /// <summary>
        /// Report中某控件的GroupInterval属性
        /// </summary>
        GroupInterval,
        /// <summary>
        /// Report中某控件的Caption属性
        /// </summary>
        ReportCaption,
        /// <summary>
        /// Report中某控件的SortOrder属性
        /// </summary>
        ReportSortOrder,
        /// <summary>
        /// Report中某控件的Format属性
        /// </summary>
        ReportBodyPropFormat,
    }
}
