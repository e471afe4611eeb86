/*
 * One SN substitution mapping: its level (item, sub-item or interaction), the SIDs and sequence it
 * targets, and its display text.
 */
using TelleRio.Biz.Model.Item.Element;

namespace TelleRio.SubSystem.CBT.Model.Paper.SN.Mapping
{
    /// <summary>
/// SN替代映射
/// </summary>
public interface ISNMapping
{
    bool IsItemSN();
    bool IsSubItemSN();
    bool IsInteractionSN();
    string GetItemSID();
    string GetSubItemSID();
    string GetInteractionSID();
    int GetInteractionSeq();
    string GetSNDisplayText();
}
}
