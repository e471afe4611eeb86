/*
 * Holds the marking standards of one item under its item SID, and adds a lookup of a standard by
 * SID over such a list.
 */
using System.Collections.Generic;
using TelleRio.Biz.Model.Mark.Standard;

namespace TelleRio.Biz.Model.Mark
{
    /// <summary>
    /// 试卷中一道题的评分设置：该题的全部评分标准
    /// </summary>
    public class ItemMark
    {
        public ItemMark(string itemSID)
        {
            ItemSID = itemSID;
            // The list is created here, and only its reference is read-only, so callers add
            // standards to it directly.
            MarkStandards = new List<MarkStandardBase>();
        }

        public string ItemSID { get; set; }

        public List<MarkStandardBase> MarkStandards { get; private set; }
    }

    public static class MarkStandardListExtensions
    {
        /// <summary>
        /// 按标识取评分标准；没有时返回 null。
        /// </summary>
        public static MarkStandardBase GetMarkStandardBySID(this List<MarkStandardBase> markStandards, string markStandardSID)
        {
            // Find returns the first match in list order, or null. SIDs are compared through
            // Identifier.EqualSID rather than plain string equality.
            return markStandards.Find(ms => TelleRio.Infrastructure.DataType.Identifier.EqualSID(ms.GetSID(), markStandardSID));
        }
    }
}
