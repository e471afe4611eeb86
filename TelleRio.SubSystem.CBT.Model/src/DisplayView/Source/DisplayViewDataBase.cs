/*
 * Declares the text form of display content and the abstract data source that builds it for a
 * request.
 */
namespace TelleRio.SubSystem.CBT.Model.DisplayView.Source
{
    /// <summary>
    /// 展示数据基类：以文本给出展示的内容（如网址或页面源文本）。
    /// </summary>
    public abstract class DisplayViewDataBase
    {
        public abstract string GetText();
    }

    /// <summary>
    /// 展示视图数据源基类
    /// </summary>
    public abstract class DisplayViewDataSourceBase : IDisplayViewDataSource
    {
        public abstract DisplayViewDataBase GetDisplayData(DisplayViewDataRequest request);
    }
}
