namespace TelleRio.SubSystem.CBT.Model.DisplayView
{
    /// <summary>
/// 展示视图的提供者
/// </summary>
public interface IDisplayViewProvider
{
    /// <summary>
    /// 创建展示层次
    /// </summary>
    /// <param name="viewPath">视图路径</param>
    /// <returns>展示视图对象</returns>
    IDisplayView MakeDisplayView(DisplayViewPath viewPath);
    /// <summary>
    /// 取得展示层次
    /// </summary>
    /// <param name="viewName">视图名</param>
    DisplayViewPath GetDisplayViewPath(string viewName);
}
}
