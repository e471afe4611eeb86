using TelleRio.Infrastructure.Function;

namespace TelleRio.SubSystem.CBT.Model.DisplayView.Source
{
    /// <summary>
/// 展示视图数据源
/// </summary>
public interface IDisplayViewDataSource
{
    /// <summary>
    /// 获取展示数据
    /// </summary>
    /// <param name="request">请求</param>
    /// <returns>展示数据</returns>
    DisplayViewDataBase GetDisplayData(DisplayViewDataRequest request);
}
}
