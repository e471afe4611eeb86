namespace TelleRio.SubSystem.CBT.Model.DisplayView.Source
{
    /// <summary>
    /// 项属性值查看来源（页项属性值查看事件所带的来源对象）。
    /// </summary>
    public class DisplayViewItemAttrValLookingSource
    {
    }
}
