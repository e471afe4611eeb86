/*
 * Static predicates that decide how items and interactions are handled in marking and tree
 * display. They either match family codes against fixed strings or test an interaction's runtime
 * type. The string-based methods call Equals on the code, so a null code throws
 * NullReferenceException. Only ShowCustomManualRootNode guards against a null argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.Biz.Model.Item;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.DataPackage
{
    public static class ItemMarkTypeHelper
    {
        public static bool IsManualBySubItemFamliy(string subItemFamliyCode)
        {
            // True only for exactly "03" or "04"; string Equals is ordinal and case-sensitive.
            return subItemFamliyCode.Equals("03") || subItemFamliyCode.Equals("04");
        }

        public static bool IsShowInteractionTreeNode(string itemFamliyCode)
        {
            return false;
        }

        public static bool IsShowTreeView(string itemFamliyCode)
        {
            return itemFamliyCode.Equals("04") || itemFamliyCode.Equals("05") || 
                itemFamliyCode.Equals("06") || itemFamliyCode.Equals("09");
        }

        /// <summary>
        /// ChoiceInteraction, single-row TextEntryInteraction and GapMatchInteraction return true.
        /// Because `is`/`as` are used, their subclasses match too. Multi-row text entry and any
        /// other interaction type return false.
        /// </summary>
        public static bool IsEvaluationMarkStandard(Interaction interaction)
        {
            if (interaction is ChoiceInteraction)
            {
                return true;
            }

            TextEntryInteraction textEntryInteraction = interaction as TextEntryInteraction;
            if (textEntryInteraction != null)
            {
                if (!textEntryInteraction.IsMultiRow)
                {
                    return true;
                }
            }

            if (interaction is GapMatchInteraction)
            {
                return true;
            }

            return false;
        }

        public static bool ShowCustomManualRootNode(Item item)
        {
            if (item == null) { return false; }

            List<string> itemFamliyCodes = new List<string> { "03", "09", "02" };
            // Both conditions are needed; for example, an item with family "09" and zero SubItems
            // returns false.
            if (itemFamliyCodes.Contains(item.FamilyCode) && item.SubItems.Count > 0)
            {
                return true;
            }

            return false;
        }

        public static bool ShowCustomManualNode(ItemMark interactionItemMark)
        {
            List<string> subItemFamliyCodes = new List<string> { "02" };

            // True only for a multi-row text entry whose sub item has family code "02".
            // interactionItemMark itself must not be null.
            TextEntryInteraction textEntryInteraction = interactionItemMark.Interaction as TextEntryInteraction;
            if (textEntryInteraction != null)
            {
                if (textEntryInteraction.IsMultiRow)
                {
                    return subItemFamliyCodes.Contains(interactionItemMark.SubItem.FamilyCode);
                }
            }

            return false;
        }
    }
}
