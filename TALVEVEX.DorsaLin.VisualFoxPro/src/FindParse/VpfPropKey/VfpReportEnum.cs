namespace TALVEVEX.DorsaLin.VisualFoxPro.FindParse.VpfPropKey
{
    /// <summary>
    /// Zero means unsupported; new report checks belong at the end so existing values keep their
    /// numbers.
    /// </summary>
    public enum VfpReportEnum
    {
        NotSupport = 0,// 不支持
        ChkBzReportColNum,// 打印之列数分辨关卡[1-3]列
        ChkBzReportDirection,// 纸张类型相对应的其他布局, [报表]中定义纸张窗体的左右边距也得=15  
        ChkBzReportFieldLayout,//字段布局[字段布局/网格线] 
        ChkBzReportFieldSort,//字段排序 
        ChkBzReportFieldList,//字段列表
        ChkBzReportTitle,//报表标题
        ChkReportCursor,//报表游标
        ChkBzReportTitleFontName,//标题字体格式
        ChkBzReportTitleFontSize,//标题字体大小
    }
}
