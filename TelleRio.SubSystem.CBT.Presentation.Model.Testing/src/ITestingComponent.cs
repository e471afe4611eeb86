namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing
{
    /// <summary>
    /// 表示测试组件元素的接口。
    /// </summary>
    public interface ITestingComponent
    {
        /// <summary>
        /// 设置可用或不可用。
        /// </summary>
        /// <param name="enabled">是否可用。</param>
        void SetEnabled(bool enabled);

        /// <summary>
        /// 设置显示或不显示。
        /// </summary>
        /// <param name="visible">是否显示。</param>
        void SetVisible(bool visible);
    }
}
