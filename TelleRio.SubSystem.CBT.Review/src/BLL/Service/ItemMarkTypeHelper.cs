/*
 * Classifies items and interactions by fixed family-code strings and interaction types to decide
 * how review marking is shown, such as whether a tree view or a custom manual marking component
 * appears. Every method is static and stateless and compares codes by exact, case-sensitive string
 * equality, so a code with extra spaces matches nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.Biz.Model.Item;

namespace TelleRio.SubSystem.CBT.Review.BLL.Service
{
    public static class ItemMarkTypeHelper
    {
        /// <summary>
        /// 子题层的类型为人工阅卷
        /// </summary>
        public static bool IsManualBySubItemFamliy(string subItemFamliyCode)
        {
            // The code must not be null, because Equals is called on it; only the exact strings
            // "03" and "04" return true.
            return subItemFamliyCode.Equals("03") || subItemFamliyCode.Equals("04");
        }

        public static bool IsShowInteractionTreeNode(string itemFamliyCode)
        {
            return false;
        }

        /// <summary>
        /// 判断是否显示标签树视图
        /// </summary>
        public static bool IsShowTreeView(string itemFamliyCode)
        {
            return itemFamliyCode.Equals("04")
                || itemFamliyCode.Equals("05")
                || itemFamliyCode.Equals("06")
                || itemFamliyCode.Equals("09");
        }

        /// <summary>
        /// 判断是否为标准阅卷
        /// </summary>
        public static bool IsEvaluationMarkStandard(Interaction interaction)
        {
            // A null interaction fails all three type checks and returns false.
            if (interaction is ChoiceInteraction)
                return true;

            var textEntryInteraction = interaction as TextEntryInteraction;
            if (textEntryInteraction != null)
            {
                // A multi-row text entry is not treated as standard here and falls through to the
                // gap-match check.
                if (!textEntryInteraction.IsMultiRow)
                    return true;
            }

            if (interaction is GapMatchInteraction)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 根据根节点信息判断是否需要展示自定义手工阅卷的组件
        /// </summary>
        public static bool ShowCustomManualRootNode(Item item)
        {
            if (item == null)
                return false;

            var familyCodeList = new List<string> { "03", "09", "02" };

            // Both conditions are needed: family "09" with two sub-items gives true, while "09"
            // with no sub-items gives false.
            return familyCodeList.Contains(item.FamilyCode) 
                && item.SubItems.Count > 0;
        }

        /// <summary>
        /// 判断是否需要展示自定义手工阅卷的组件
        /// </summary>
        public static bool ShowCustomManualNode(ItemMark interactionItemMark)
        {
            var familyCodeList = new List<string> { "02" };

            var textEntryInteraction = interactionItemMark.Interaction as TextEntryInteraction;

            // Only multi-row text entries are considered; every other interaction returns false
            // before the sub-item's family code is looked at.
            if (textEntryInteraction != null && textEntryInteraction.IsMultiRow)
            {
                return familyCodeList.Contains(interactionItemMark.SubItem.FamilyCode);
            }

            return false;
        }
    }
}
