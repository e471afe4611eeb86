using TelleRio.Biz.Model.Paper.Page.Block;

namespace TelleRio.Biz.Model.Paper.Page
{
    /// <summary>
    /// 卷里的一个页面
    /// </summary>
    public interface IPage
    {
        string GetSID();
        string GetName();
        PageFamily GetFamily();
        int GetItemBlockCount();
        int GetLeadBlockCount();
        PageItemBlockCollection GetItemBlocks();
        PageLeadBlockCollection GetLeadBlocks();
    }
}
