/*
 * Keeps the scoring marks of a test item in step with the item's current sub-items and
 * interactions, and builds new scoring rules. BuildItemMarks and BuildItemMarksWithSubItem drop
 * marks whose sub-item or interaction is gone and add marks for new ones. For each interaction
 * mark they call GetMarkStandard, which loads or creates the mark standard and strips rules and
 * answer SIDs that point at removed interactions, choices or gap texts. GetMarkXML and
 * GetUnionMarkStandard convert between in-memory standards and the MarkXml string through
 * ProfileFacade, so a mark's XML has to be regenerated after its standard changes. The remaining
 * methods rewrite stored text-entry operators, read expected answers back out of the rules, or
 * assemble fresh rules and mark collections.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Transactions;
using System.Linq;

using TelleRio.Infrastructure;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.DataField;
using TelleRio.Biz.Profile;
using TelleRio.Biz.Model;
using TelleRio.Biz.Model.Item;
using TelleRio.Biz.Model.Item.Set;
using TelleRio.Biz.Model.Item.SimpleChoiceSequence;
using TelleRio.Biz.Model.Mark.AnswerCapturePoint;
using TelleRio.Biz.Model.Mark.Answer;
using TelleRio.Biz.Model.Mark.Answer.Extends;
using TelleRio.Biz.Model.Mark.Coefficient;
using TelleRio.Biz.Model.Mark.Feedback;
using TelleRio.Biz.Model.Mark.Feedback.Extends;
using TelleRio.Biz.Model.Mark.Rule;
using TelleRio.Biz.Model.Mark.Rule.Extends;
using TelleRio.Biz.Model.Mark.Rule.Set;
using TelleRio.Biz.Model.Mark.Standard;
using TelleRio.Biz.Model.Mark.Standard.Extends;
using TelleRio.Support.Packaging;
using TelleRio.Support.Specification.Operator;
using TelleRio.Support.Specification.Operator.Match;
using TelleRio.Support.Specification.Operator.Match.Extends;
using TelleRio.Support.Specification;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.DataPackage
{
    /// <summary>
    /// Holds no state of its own. Methods change the marks and collections passed to them in place,
    /// and the Build and Compatible methods return the same collection instance they were given.
    /// </summary>
    public static class ItemMarkHelper
    {
        /// <summary>
        /// Works in three passes. First the item-level mark (no SubItemSID) is created or
        /// refreshed, then stale sub-item and interaction marks are dropped, then every current
        /// sub-item and interaction gets a mark. Interaction marks always get a freshly computed
        /// MarkStandard and MarkXml. Example: the item has sub-items A and B, and B has no
        /// interaction b9. A mark for sub-item C and a mark for B/b9 are then both removed.
        /// </summary>
        public static IItemMarkCollection BuildItemMarks(Item item, IItemMarkCollection listMark)
        {
            // A newly added item-level mark gets no standard here. Only an existing one goes
            // through GetUnionMarkStandard, which loads its stored union standards and prunes
            // them.
            if (!listMark.ExistItemMark())
            {
                listMark.Add(new ItemMark {
                    ItemSID = item.SID,
                    Item = item
                });
            }
            else
            {
                ItemMark itemMark = listMark.GetItemMark();
                itemMark.ItemSID = item.SID;
                itemMark.Item = item;
                GetUnionMarkStandard(itemMark);
            }
            
            // Walks backwards so RemoveAt does not shift entries not yet visited. A mark is
            // removed when its SubItemSID names no sub-item of the item. It is also removed when
            // it has an InteractionSID and that sub-item does not hold exactly one interaction
            // with that SID. Marks with a blank SubItemSID, such as the item-level mark, are
            // always kept.
            for (int i = listMark.Count - 1; i >= 0; i--)
            {
                //过滤子项mark
                if ((!string.IsNullOrWhiteSpace(listMark[i].SubItemSID)) && (item.SubItems.Count(s => s.SID == listMark[i].SubItemSID) == 0))
                    listMark.RemoveAt(i);
                else
                {
                    //过滤题项mark
                    if ((!string.IsNullOrWhiteSpace(listMark[i].SubItemSID))
                        && (!string.IsNullOrWhiteSpace(listMark[i].InteractionSID))
                        && ((item.SubItems.Count(s => s.SID == listMark[i].SubItemSID && s.Interactions.Count(si=>si.SID == listMark[i].InteractionSID) == 1)) == 0))
                    {
                        listMark.RemoveAt(i);
                    }
                }
            }
            foreach (SubItem subItem in item.SubItems)
            {
                ItemMark subItemMark = null;
                if (!listMark.ExistSubItemMark(subItem.SID.ToString()))
                {
                    subItemMark = new ItemMark
                    {
                        ItemSID = item.SID,
                        SubItemSID = subItem.SID,
                        Item = item,
                        SubItem = subItem
                    };
                    listMark.Add(subItemMark);
                }
                else
                {
                    subItemMark = listMark.GetSubItemMark(subItem.SID.ToString());
                    listMark.Remove(subItemMark);
                    subItemMark.Item = item;
                   subItemMark.SubItem = subItem;
                    listMark.Add(subItemMark);
                }
                // New interaction marks are given their Item, SubItem and Interaction references
                // before GetMarkStandard runs, because GetMarkStandard reads them to pick the
                // standard type and to prune rules.
                foreach (Interaction interaction in subItem.Interactions)
                {
                    
                    if (!listMark.ExistInteractionMark(subItem.SID.ToString(),interaction.SID.ToString()))
                    {
                        ItemMark ItemMark = new ItemMark
                        {
                            ItemSID = item.SID,
                            SubItemSID = subItem.SID,
                            InteractionSID = interaction.SID,
                            Item = item,
                            SubItem = subItem,
                            Interaction = interaction
                        };
                        // MarkStandard must be computed before MarkXml, because GetMarkXML
                        // serializes MarkStandard for any mark with a SubItemSID. A new mark has
                        // no MarkXml, so GetMarkStandard creates a default standard.
                        ItemMark.MarkStandard = GetMarkStandard(ItemMark);
                        ItemMark.MarkXml = GetMarkXML(ItemMark);
                        listMark.Add(ItemMark);

                    }
                    else
                    {
                        ItemMark ItemMark=listMark.GetInteractionMark(subItem.SID.ToString(),interaction.SID.ToString());
                        listMark.Remove(ItemMark);
                        ItemMark.Item = item;
                        ItemMark.SubItem=subItem;
                        ItemMark.Interaction=interaction;
                        // GetMarkStandard parses the stored MarkXml and prunes the result. The XML
                        // is then rewritten from that pruned standard, so rules for removed
                        // interactions or choices disappear from the stored text as well.
                        ItemMark.MarkStandard=GetMarkStandard(ItemMark);
                        ItemMark.MarkXml = GetMarkXML(ItemMark);
                        listMark.Add(ItemMark);

                    }
                }
            }
            return listMark;
        }

        /// <summary>
        /// Item-level marks (empty SubItemSID) serialize their whole UnionMarkStandardList.
        /// Sub-item and interaction marks serialize their single MarkStandard, or give an empty
        /// string when it is null.
        /// </summary>
        public static string GetMarkXML(ItemMark itemmark)
        {
            if (string.IsNullOrEmpty(itemmark.SubItemSID))
            {
                return ProfileFacade.SaveMarkStandardListToString(itemmark.UnionMarkStandardList);
            }
            else
            {
                if (itemmark.MarkStandard == null)
                    return string.Empty;
                return ProfileFacade.SaveMarkStandardToString(itemmark.MarkStandard);
            }
        }

        /// <summary>
        /// Loads the union standards from MarkXml only when the list is empty and the XML is not
        /// blank, so a list that is already populated is never reloaded. A standard is kept only if
        /// it has rules and every capture-point SID of its first rule is a key of InteractionsMap.
        /// Example: first-rule SIDs [x, y] against keys {x, z} match one key, 1 ≠ 2, so that
        /// standard is dropped. MarkXml is rewritten whenever the list is non-empty before pruning,
        /// even if pruning empties it.
        /// </summary>
        public static void GetUnionMarkStandard(ItemMark unionMark)
        {
            if (unionMark.UnionMarkStandardList.Count == 0
                && !string.IsNullOrWhiteSpace(unionMark.MarkXml))
            {
                unionMark.UnionMarkStandardList = ProfileFacade.LoadMarkStandardListFromString(unionMark.MarkXml);
            }
            if (unionMark.UnionMarkStandardList.Count > 0)
            {
                // The index advances only when a standard is kept, because Remove shifts the next
                // entry into position i.
                for (int i = 0; i < unionMark.UnionMarkStandardList.Count; )
                {
                    // Entries are used as EvaluationMarkStandard, and only the first rule's
                    // capture points decide whether the standard stays.
                    EvaluationMarkStandard markStandard = unionMark.UnionMarkStandardList[i] as EvaluationMarkStandard;
                    if (markStandard.MarkRules.Count == 0)
                    {
                        unionMark.UnionMarkStandardList.Remove(markStandard);
                    }
                    else
                    {
                        IdentifierList sids =markStandard.MarkRules[0].GetCapturePointSIDs();
                        if (sids.Count != unionMark.InteractionsMap.Keys.Where(x => sids.Contains(x)).Count())
                            unionMark.UnionMarkStandardList.Remove(markStandard);
                        else
                            i++;
                    }
                }
                unionMark.MarkXml = GetMarkXML(unionMark);
            }

        }

        /// <summary>
        /// With no stored MarkXml, a new standard is created: an evaluation standard if
        /// ItemMarkTypeHelper accepts the interaction, otherwise a manual one. With stored XML, the
        /// XML is deserialized instead. For evaluation standards, rules whose first capture-point
        /// SID is not among itemmark.Interactions are dropped. Remaining choice and gap-match rules
        /// then lose answer SIDs that no longer exist. Manual standards are returned as created or
        /// loaded.
        /// </summary>
        public static MarkStandardBase GetMarkStandard(ItemMark itemmark)
        {
            MarkStandardBase markStandard = null;
            if (string.IsNullOrWhiteSpace(itemmark.MarkXml))
            {
                string familyCode = itemmark.Item != null ? itemmark.Item.FamilyCode : null;

                if (ItemMarkTypeHelper.IsEvaluationMarkStandard(itemmark.Interaction))
                {
                    markStandard = CreateEvaluationMarkStandard();
                }
                else
                {
                    markStandard = CreateManualMarkStandard(itemmark);
                }
            }
            else
            {
                markStandard = ProfileFacade.LoadMarkStandardFromString(itemmark.MarkXml);
            }
            
            List<Interaction> interactions = itemmark.Interactions;
            if (markStandard is EvaluationMarkStandard)
            {
                MarkRuleList rules = (markStandard as EvaluationMarkStandard).MarkRules;
                // Removal is deferred to a second loop so that rules is not changed while it is
                // being enumerated.
                List<MarkCoefficientRuleBase> removerule = new List<MarkCoefficientRuleBase>();
                foreach (MarkRuleBase rule in rules)
                {
                    MarkCoefficientRuleBase coeffrule = (MarkCoefficientRuleBase)rule;
                    IdentifierList sidList = coeffrule.GetCapturePointSIDs();
                    // Rules with no capture-point SIDs are kept. Only the first SID is checked, by
                    // comparing it with each interaction's SID as a string.
                    if (sidList.Count > 0)
                    {
                        //如果表达式没有交互
                        if (!(interactions.Exists(s => s.SID.ToString().Equals(sidList[0]))))
                        {
                            removerule.Add(coeffrule);
                        }
                    }

                }

                foreach (MarkCoefficientRuleBase coeffrule in removerule)
                {
                    rules.Remove(coeffrule);
                }
                foreach (MarkCoefficientRuleBase coeffrule in rules)
                {
                    IdentifierList sidList = coeffrule.GetCapturePointSIDs();
                    if (sidList.Count == 0)
                        continue;
                    // Every rule reaching this line had its first SID matched during the pruning
                    // above, so an interaction is always found. Its type, together with the rule
                    // type, selects the clean-up below.
                    Interaction interaction = interactions.Find(s => s.SID.ToString().Equals(sidList[0]));

                    // For a choice rule, the comma-separated option SIDs are filtered to those
                    // still among the interaction's simple choices, keeping their order. Example:
                    // "c1,c3,c9" with choices c1, c2, c3 becomes "c1,c3". If none remain, the
                    // comparison becomes an empty string.
                    if (interaction is ChoiceInteraction && coeffrule is SimpleMarkCoefficientRule)
                    {
                        SimpleMarkCoefficientRule simplerule = (SimpleMarkCoefficientRule)coeffrule;
                        string[] optionsIds = ((StringMarkAnswer)simplerule.Comparison).TextContent.Split(',');
                        List<string> resultId = new List<string>();
                        List<ChoiceInteraction.SimpleChoice> choices = (interaction as ChoiceInteraction).GetSimpleChoices().ToList();
                        foreach (string opsid in optionsIds)
                        {
                            if (choices.Exists(s => s.SID.ToString().Equals(opsid)))
                            {
                                resultId.Add(opsid);
                                continue;
                            }
                        }
                        ((StringMarkAnswer)simplerule.Comparison).TextContent = string.Join(",", resultId);
                    }
                    // A gap-match rule holds a single gap-text SID. It is kept if that gap text
                    // still exists and otherwise replaced by an empty string.
                    if (interaction is GapMatchInteraction && coeffrule is GapMatchMarkCoefficientRule)
                    {
                        GapMatchMarkCoefficientRule gaprule = (GapMatchMarkCoefficientRule)coeffrule;
                        string opsid = ((StringMarkAnswer)gaprule.Comparison).TextContent;
                        string fillanswer=string.Empty;
                        List<GapMatchInteraction.GapText> gapTexts = (interaction as GapMatchInteraction).GetGapTexts().ToList();
                        if (gapTexts.Exists(s => s.SID.ToString().Equals(opsid)))
                        {
                            fillanswer = opsid;
                        }
                        ((StringMarkAnswer)gaprule.Comparison).TextContent = string.Join(",", fillanswer);
                    }
                }
            }
            return markStandard;
        }

        /// <summary>
        /// Evaluation standard whose feedback is a zero MarkCoefficient. Rules are added to it
        /// separately, as NewInteractionMark does.
        /// </summary>
        public static EvaluationMarkStandard CreateEvaluationMarkStandard()
        {
            return new EvaluationMarkStandard(feedback: new MarkCoefficientFeedback(MarkCoefficient.Zero));
        }

        /// <summary>
        /// Uses the mark's InteractionSID, turning null or whitespace into an empty string. The
        /// second argument is always empty.
        /// </summary>
        public static ManualMarkStandard CreateManualMarkStandard(ItemMark itemmark)
        {
            return (new ManualMarkStandard(string.IsNullOrWhiteSpace(itemmark.InteractionSID) ? string.Empty : itemmark.InteractionSID, string.Empty));
        }

        /// <summary>
        /// Rewrites text-entry rules that use the StringEqual or StringContain match operator to
        /// the StringEqualIn and StringContainIn families. It does this first in the item-level
        /// union standards, then in each interaction mark's evaluation standard, and re-serializes
        /// MarkXml only for marks that changed. Requires an item-level mark. Every union rule must
        /// be a UnionMarkCoefficientRule, and every simple rule's capture point must match exactly
        /// one interaction, or Single throws.
        /// </summary>
        public static IItemMarkCollection CompatibleErrorData(Item item, IItemMarkCollection listMark)
        {
            ItemMark unionMark = listMark.GetItemMark();
            // Loads and prunes the union standards first, so the loop below sees the stored rules
            // even when UnionMarkStandardList started out empty.
            GetUnionMarkStandard(unionMark);
            List<Interaction> interactions = unionMark.Interactions;
            bool iseditmarkxml = false;
            foreach (MarkStandardBase markstandard in unionMark.UnionMarkStandardList)
            {
                EvaluationMarkStandard evaluationmarkstandard = (EvaluationMarkStandard)markstandard;
                foreach (MarkRuleBase markrule in evaluationmarkstandard.MarkRules)
                {
                    UnionMarkCoefficientRule unionrule = (UnionMarkCoefficientRule)markrule;
                    foreach (SimpleMarkCoefficientRule simplerule in unionrule.simpleRules)
                    {
                        Interaction interaction = interactions.Single(x => x.SID.Equals(simplerule.Comparison.CapturePointSID));
                        if (interaction is TextEntryInteraction)
                        {
                            if (simplerule.Operator.GetFamily() == StringEqualMatchOperator.Family)
                            {
                                simplerule.Operator = MatchOperatorFactory.MakeOperator(StringEqualInMatchOperator.Family);
                                iseditmarkxml = true;
                            }
                            else
                                if (simplerule.Operator.GetFamily() == StringContainMatchOperator.Family)
                                {
                                    simplerule.Operator = MatchOperatorFactory.MakeOperator(StringContainInMatchOperator.Family);
                                    iseditmarkxml = true;
                                }
                        }
                    }
                }
            }
            if (iseditmarkxml)
                unionMark.MarkXml = GetMarkXML(unionMark);
            // Only TextEntryInteraction marks holding an evaluation standard are touched. The flag
            // is reset for each mark, so one changed mark does not force others to be
            // re-serialized.
            foreach (SubItem subitem in item.SubItems)
            {
                IEnumerable<ItemMark> listInteractionMarks = listMark.GetInteractionMarks(subitem.SID);
                foreach (ItemMark interactionMark in listInteractionMarks)
                {
                    if (interactionMark.Interaction is TextEntryInteraction && interactionMark.MarkStandard != null && interactionMark.MarkStandard is EvaluationMarkStandard)
                    {
                        iseditmarkxml = false;
                        EvaluationMarkStandard markstandard = interactionMark.MarkStandard as EvaluationMarkStandard;
                        // The typed foreach variable casts every rule of an interaction-level
                        // standard to SimpleMarkCoefficientRule.
                        foreach (SimpleMarkCoefficientRule simplerule in markstandard.MarkRules)
                        {
                            if (simplerule.Operator.GetFamily() == StringEqualMatchOperator.Family)
                            {
                                simplerule.Operator = MatchOperatorFactory.MakeOperator(StringEqualInMatchOperator.Family);
                                iseditmarkxml = true;
                            }
                            else
                                if (simplerule.Operator.GetFamily() == StringContainMatchOperator.Family)
                                {
                                    simplerule.Operator = MatchOperatorFactory.MakeOperator(StringContainInMatchOperator.Family);
                                    iseditmarkxml = true;
                                }
                        }
                        if (iseditmarkxml)
                            interactionMark.MarkXml = GetMarkXML(interactionMark);
                    }
                }
            }
            return listMark;
        }

        /// <summary>
        /// Creates a default rule worth scoreValue for the interaction whose SID is interactionSid;
        /// that SID must match exactly one of itemMark.Interactions. Choice interactions get a
        /// simple rule preset to the first choice, text entry gets an empty-answer simple rule, and
        /// gap match gets a gap-match rule without an operator. Any other type, or an interaction
        /// ItemMarkTypeHelper does not accept, raises an Exception.
        /// </summary>
        public static MarkRuleBase NewMarkRule(ItemMark itemMark, string interactionSid, float scoreValue)
        {
            string FamilyCode = itemMark.Item.FamilyCode;
            Interaction interaction = itemMark.Interactions.Single(s => s.SID.ToString().Equals(interactionSid));
            if (ItemMarkTypeHelper.IsEvaluationMarkStandard(interaction))
            {
                

                MarkAnswerCapturePointFamily captureFamily = MarkAnswerCapturePointFamily.Familys.GetByTypeFullName(interaction.GetType().FullName);

                // The default operator is the first operator family registered for the
                // capture-point family looked up by the interaction's runtime type name. Choice
                // interactions may replace it below.
                MatchOperatorBase matchOperator = MatchOperatorFactory.MakeOperator(captureFamily.OperatorFamilys.ToList()[0]);
                if (interaction is ChoiceInteraction)
                {
                    ChoiceInteraction choice = interaction as ChoiceInteraction;
                    IList<ChoiceInteraction.SimpleChoice> simpleChoices = choice.GetSimpleChoices();
                    string simpleChoiceSid = string.Empty;
                    if (simpleChoices.Count > 0)
                    {
                        simpleChoiceSid = simpleChoices[0].SID.ToString();
                    }

                    // Any MaxChoices other than 1 is treated as multiple choice and compared as a
                    // list. Example: MaxChoices 0 and MaxChoices 3 both use StringListEqual.
                    if (choice.MaxChoices != 1)
                    {
                        matchOperator = MatchOperatorFactory.MakeOperator(StringListEqualMatchOperator.Family);
                    }
                    return new SimpleMarkCoefficientRule(new MarkCoefficientFeedback(MarkCoefficient.Make(scoreValue)), new StringMarkAnswer(interaction.SID.ToString(), simpleChoiceSid), matchOperator);
                }
                if (interaction is TextEntryInteraction)
                {
                    return new SimpleMarkCoefficientRule(new MarkCoefficientFeedback(MarkCoefficient.Make(scoreValue)), new StringMarkAnswer(interaction.SID.ToString(), "", ""), matchOperator);
                }
                if (interaction is GapMatchInteraction)
                {
                    return new GapMatchMarkCoefficientRule(new MarkCoefficientFeedback(MarkCoefficient.Make(scoreValue)), new StringMarkAnswer(interaction.SID.ToString(), "", ""));
                }
                throw new System.Exception("不能为该交互添加评分规则");
            }
            else
                throw new System.Exception("不能为该交互添加评分规则");
        }

        /// <summary>
        /// Returns the expected answer values stored in the evaluation standard of one interaction
        /// mark. For choice and gap-match interactions it splits the TextContent of the first rule
        /// with the highest value when that value is positive, and otherwise of the first simple
        /// rule. Example: rules "c1"→0.5 and "c1,c2"→1 give [c1, c2]. An empty collection, no
        /// rules, or a blank TextContent give an empty list.
        /// </summary>
        public static List<string> GetCapturePointSID(IItemMarkCollection listMark, string subitemSid, string interactionSid)
        {
            List<string> capturePointSIDs;
            //如果没有mark则说明该题非选择题或者产品有错误
            if (listMark.Count == 0)
            {
                return Enumerable.Empty<string>().ToList();
            }
            else
            {
                capturePointSIDs = new List<string>();
                // Once the collection is non-empty, the interaction mark is expected to exist and
                // to hold an EvaluationMarkStandard, because the result is used without a null
                // check.
                MarkRuleList rules = (listMark.GetInteractionMark(subitemSid, interactionSid).MarkStandard as EvaluationMarkStandard).MarkRules;
                ItemMark itemMark =listMark.GetInteractionMark(subitemSid, interactionSid);
                if (rules.Count > 0)
                {
                    if ((itemMark.Interaction is ChoiceInteraction) || (itemMark.Interaction is GapMatchInteraction))//因为这两个题目的StringMarkAnswer是以','隔开的。以至于这两个得用单独的方法提取
                    {
                        float maxValue = rules.OfType<SimpleMarkCoefficientRule>().Max(s => s.Feedback.MarkCoefficient.Value);
                        if (maxValue > 0)
                        {
                            SimpleMarkCoefficientRule rule = rules.OfType<SimpleMarkCoefficientRule>().First(s => s.Feedback.MarkCoefficient.Value == maxValue);
                            if ((rule.Comparison as StringMarkAnswer) != null
                                && !string.IsNullOrWhiteSpace((rule.Comparison as StringMarkAnswer).TextContent))
                            {
                                return (rule.Comparison as StringMarkAnswer).TextContent.Split(',').ToList();
                            }
                        }
                        else
                        {
                            List<SimpleMarkCoefficientRule> listrule = rules.OfType<SimpleMarkCoefficientRule>().ToList();
                            if(listrule.Count>0)
                            {
                                if ((listrule[0].Comparison as StringMarkAnswer) != null
                                && !string.IsNullOrWhiteSpace((listrule[0].Comparison as StringMarkAnswer).TextContent))
                            {
                                return (listrule[0].Comparison as StringMarkAnswer).TextContent.Split(',').ToList();
                            }
                            }
                        }
                        
                    }
                    else
                    {
                        // Other interaction types yield one entry per rule with TextContent left
                        // unsplit, so a comma inside it stays part of the value.
                        foreach (MarkRuleBase mr in rules)
                        {
                            SimpleMarkCoefficientRule mc = (SimpleMarkCoefficientRule)mr;
                            StringMarkAnswer sma = mc.Comparison as StringMarkAnswer;
                            if (sma != null)
                                capturePointSIDs.Add(sma.TextContent);
                        }
                    }
                   
                }
                return capturePointSIDs;
            }
        }

        /// <summary>
        /// Same reconciliation as BuildItemMarks, but for one sub-item and without an item-level
        /// mark. The sub-item mark is created or updated in place. Marks whose InteractionSID is
        /// not in this sub-item are dropped whatever their SubItemSID. Each interaction mark gets a
        /// new MarkStandard. Unlike BuildItemMarks, MarkXml is not regenerated and no Item
        /// reference is assigned.
        /// </summary>
        public static IItemMarkCollection BuildItemMarksWithSubItem(SubItem subItem, IItemMarkCollection listMark)
        {
            if (!(listMark.ExistSubItemMark(subItem.SID)))
            {
                listMark.Add(new ItemMark
                {
                    ItemSID = subItem.ItemSID,
                    SubItemSID = subItem.SID,
                    SubItem = subItem
                });
            }
            else
            {
                listMark.GetSubItemMark(subItem.SID).SubItem = subItem;
            }
            // Walks backwards for the same reason as in BuildItemMarks. Marks without an
            // InteractionSID, such as the sub-item mark, are kept.
            for (int i = listMark.Count - 1; i >= 0; i--)
            {
                //过滤题项mark
                if ((!string.IsNullOrWhiteSpace(listMark[i].InteractionSID))
                    && ((subItem.Interactions.Count(si => si.SID == listMark[i].InteractionSID)) == 0))
                {
                    listMark.RemoveAt(i);
                }
            }
            foreach (Interaction interaction in subItem.Interactions)
            {
                if (!listMark.ExistInteractionMark(subItem.SID.ToString(), interaction.SID.ToString()))
                {
                    ItemMark ItemMark = new ItemMark
                    {
                        ItemSID = subItem.ItemSID,
                        SubItemSID = subItem.SID,
                        InteractionSID = interaction.SID,
                        SubItem = subItem,
                        Interaction = interaction
                    };
                    ItemMark.MarkStandard = GetMarkStandard(ItemMark);
                    listMark.Add(ItemMark);

                }
                else
                {
                    ItemMark ItemMark = listMark.GetInteractionMark(subItem.SID.ToString(), interaction.SID.ToString());
                    ItemMark.SubItem = subItem;
                    ItemMark.Interaction = interaction;
                    ItemMark.MarkStandard = GetMarkStandard(ItemMark);

                }
            }
            return listMark;
        }
        

        /// <summary>
        /// Builds a two-mark collection for one choice interaction: a bare sub-item mark and an
        /// interaction mark with one rule. Example: choices [c1, c3] with isSingleChoice false and
        /// fullMarks 2 give a rule matching "c1,c3" with StringListEqual for coefficient 2.
        /// </summary>
        public static IItemMarkCollection NewItemMarkCollection(
            string itemSid,
            string subitemSid,
            string interactionSid,
            List<string> listSimpleChoiceSid,
            bool isSingleChoice,
            float fullMarks)
        {
            IItemMarkCollection imc = new ItemMarkCollection();
            ItemMark subitemMark = NewSubItemMark(itemSid, subitemSid);
            imc.Add(subitemMark);
            ItemMark interactionMark = NewInteractionMark(itemSid, subitemSid, interactionSid, listSimpleChoiceSid, isSingleChoice, fullMarks);
            imc.Add(interactionMark);
            return imc;
        }

        public static ItemMark NewSubItemMark(string itemSid, string subitemSid)
        {
            return (new ItemMark
            {
                ItemSID = itemSid,
                SubItemSID = subitemSid
            });
        }

        /// <summary>
        /// The expected choice SIDs are joined with commas into one StringMarkAnswer, the format
        /// that GetMarkStandard and GetCapturePointSID split on. MarkXml is serialized straight
        /// away, while the Item, SubItem and Interaction references stay unset.
        /// </summary>
        public static ItemMark NewInteractionMark(
            string itemSid,
            string subitemSid,
            string interactionSid,
            List<string> listSimpleChoiceSid,
            bool isSingleChoice,
            float fullMarks)
        {
            MatchOperatorBase matchOperator = MatchOperatorFactory.MakeOperator(StringEqualMatchOperator.Family);
            if (!isSingleChoice) matchOperator = MatchOperatorFactory.MakeOperator(StringListEqualMatchOperator.Family);
            string listSimpleChoiceSidString = string.Join(",", listSimpleChoiceSid);
            SimpleMarkCoefficientRule simpleMarkCoefficientRule = new SimpleMarkCoefficientRule(new MarkCoefficientFeedback(MarkCoefficient.Make(fullMarks)), new StringMarkAnswer(interactionSid, listSimpleChoiceSidString), matchOperator);
            EvaluationMarkStandard evaluationMarkStandard = new EvaluationMarkStandard(feedback: new MarkCoefficientFeedback(MarkCoefficient.Zero));
            evaluationMarkStandard.MarkRules.Add(simpleMarkCoefficientRule);
            ItemMark itemMark = new ItemMark
            {
                ItemSID = itemSid,
                SubItemSID = subitemSid,
                InteractionSID = interactionSid,
                MarkStandard = evaluationMarkStandard
            };
            itemMark.MarkXml = GetMarkXML(itemMark);
            return itemMark;
        }

        /// <summary>
        /// Variant taking several answers, each a list of choice SIDs mapped to its score, so one
        /// interaction can carry several differently scored rules.
        /// </summary>
        public static IItemMarkCollection NewItemMarkCollection(
           string itemSid,
           string subitemSid,
           string interactionSid,
           bool isSingleChoice,
           Dictionary<List<string>, float> listSimpleChoiceSid_fullMark_coll)
        {
            IItemMarkCollection imc = new ItemMarkCollection();
            ItemMark subitemMark = NewSubItemMark(itemSid, subitemSid);
            imc.Add(subitemMark);
            ItemMark interactionMark = NewInteractionMark(itemSid, subitemSid, interactionSid, isSingleChoice, listSimpleChoiceSid_fullMark_coll);
            imc.Add(interactionMark);
            return imc;
        }

        public static ItemMark NewInteractionMark(
            string itemSid,
            string subitemSid,
            string interactionSid,
            bool isSingleChoice,
            Dictionary<List<string>, float> listSimpleChoiceSid_fullMark_coll)
        {

            // One operator instance is shared by every rule built here. Keys are List<string> and
            // are compared by reference, so equal lists passed as separate instances become
            // separate rules. An empty dictionary adds no rules.
            MatchOperatorBase matchOperator = isSingleChoice ? MatchOperatorFactory.MakeOperator(StringEqualMatchOperator.Family) : MatchOperatorFactory.MakeOperator(StringListEqualMatchOperator.Family);
            EvaluationMarkStandard evaluationMarkStandard = new EvaluationMarkStandard(feedback: new MarkCoefficientFeedback(MarkCoefficient.Zero));
            foreach (KeyValuePair<List<string>, float> sids_marks in listSimpleChoiceSid_fullMark_coll)
            {
                string listSimpleChoiceSidString = string.Join(",", sids_marks.Key);
                SimpleMarkCoefficientRule simpleMarkCoefficientRule = new SimpleMarkCoefficientRule(new MarkCoefficientFeedback(MarkCoefficient.Make(sids_marks.Value)), new StringMarkAnswer(interactionSid, listSimpleChoiceSidString), matchOperator);
                evaluationMarkStandard.MarkRules.Add(simpleMarkCoefficientRule);
            }

            ItemMark itemMark = new ItemMark
            {
                ItemSID = itemSid,
                SubItemSID = subitemSid,
                InteractionSID = interactionSid,
                MarkStandard = evaluationMarkStandard
            };
            itemMark.MarkXml = GetMarkXML(itemMark);
            return itemMark;
        }
    }
}
