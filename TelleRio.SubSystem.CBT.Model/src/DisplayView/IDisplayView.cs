using TelleRio.SubSystem.CBT.Model.DisplayView.Source;

namespace TelleRio.SubSystem.CBT.Model.DisplayView
{
    /// <summary>
/// 展示视图接口
/// 是关联内存数据和UI的桥梁
/// </summary>
public interface IDisplayView
{
    /// <summary>
    /// The provider that builds this view's paths and child views.
    /// </summary>
    IDisplayViewProvider ViewProvider { get; set; }
    /// <summary>
    /// The data context this view draws its content from.
    /// </summary>
    DisplayViewDataContext ViewDataContext { get; set; }
    /// <summary>
    /// 取得一个控件
    /// </summary>
    /// <returns>控件</returns>
    object GetControl();
}

/// <summary>
/// 数据库数据与层次元素的桥梁
/// </summary>
public interface IDisplayViewDataAccess
{
    /// <summary>
    /// 获取层次视图
    /// </summary>
    /// <param name="displayRequest">显示请求</param>
    /// <returns>显示视图</returns>
    IDisplayView GetDisplayView(DisplayViewDataRequest displayRequest);
}
}
