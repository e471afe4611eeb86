/*
 * Keeps a collection of ItemMark records in step with an item's structure: one item-level record,
 * one record per sub-item and one per interaction. BuildItemMarks drops records whose sub-item or
 * interaction has gone and adds records for new ones. For every interaction record it rebuilds the
 * standard through GetMarkStandard, which removes rules and answer ids that point at missing
 * interactions or options, and then writes it back as XML through GetMarkXML. The item-level
 * record holds a list of combined evaluation standards; GetUnionMarkStandard loads that list from
 * MarkXml and prunes it, and CompatibleErrorData switches text-entry string operators to their
 * "In" variants. The remaining methods build single rules or whole collections from plain ids and
 * scores, and read the stored answer ids back out of rules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.Biz.Model.Item;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Model.Item.Set;
using TelleRio.Biz.Model.Mark.Rule;
using TelleRio.Biz.Model.Mark.Rule.Set;
using TelleRio.Support.Specification.Operator.Match;
using TelleRio.Support.Specification.Operator.Match.Extends;
using TelleRio.Biz.Model.Mark.Standard;
using TelleRio.Biz.Model.Mark.AnswerCapturePoint;
using TelleRio.Biz.Model.Mark.Rule.Extends;
using TelleRio.Biz.Model.Mark.Feedback;
using TelleRio.Biz.Model.Mark.Feedback.Extends;
using TelleRio.Biz.Model.Mark.Coefficient;
using TelleRio.Support.Specification.Operator;
using TelleRio.Biz.Model.Mark.Answer.Extends;
using TelleRio.Biz.Model.Mark.Standard.Extends;

namespace TelleRio.SubSystem.CBT.Review.BLL.Service
{
    /// <summary>
    /// All members are static and hold no state; they change the ItemMark objects and the
    /// collection passed in, and return that same collection.
    /// </summary>
    public static class ItemMarkHelper
    {
        /// <summary>
        /// 构建ItemMarkCollection，处理了Item封装后，可能会发生的交互项变动的情况。如：
        /// 1、封装数据时，有交互项被删除。
        /// 2、封装数据时，有交互项被添加。
        /// 此时，根据Item构建ItemMarkCollection，如果缺少交互项，则生成；如果交互项多余，则移除。
        /// </summary>
        /// <param name="item"></param>
        /// <param name="listMark"></param>
        public static IItemMarkCollection BuildItemMarks(Item item, IItemMarkCollection listMark)
        {
            //如果没有ItemMark则为其自动添加
            if (!listMark.ExistItemMark())
            {
                // The new record has no SubItemSID, which makes it the item-level record:
                // GetMarkXML serializes UnionMarkStandardList for it instead of a single standard.
                ItemMark itemMark_Item0_Root = new ItemMark()
                {
                    ItemSID = item.SID,
                    Item = item
                };
                listMark.Add(itemMark_Item0_Root);
            }
            else
            {
                // An existing item-level record is first pointed at the current item and only then
                // pruned, so GetUnionMarkStandard works on the record as it now stands.
                ItemMark itemMark_Item0_Root1 = listMark.GetItemMark();
                itemMark_Item0_Root1.ItemSID = item.SID;
                itemMark_Item0_Root1.Item = item;
                GetUnionMarkStandard(itemMark_Item0_Root1);
            }

            //1、移除旧的ItemMark
            for (int i = listMark.Count - 1; i >= 0; i--)
            {
                // The loop runs backwards so that RemoveAt(i) only shifts entries that were
                // already visited. A record with a SubItemSID stays only if the item still has a
                // sub-item with that SID; the item-level record has none and always passes this
                // check.
                bool keepForSubItem;
                if (!string.IsNullOrWhiteSpace(listMark[i].SubItemSID))
                {
                    // The lambda reads listMark[i]. Count runs at once, so i is still the current
                    // index when it is evaluated.
                    keepForSubItem = item.SubItems.Count(s => s.SID == listMark[i].SubItemSID) != 0;
                }
                else
                {
                    keepForSubItem = true;
                }

                if (!keepForSubItem)
                {
                    listMark.RemoveAt(i);
                    continue;
                }
                else
                {
                    bool keepForInteraction;
                    // Interaction records carry both SIDs. One is kept only if its sub-item exists
                    // and holds exactly one interaction with that SID, so a SID that occurs twice
                    // counts as missing. Example: records [item, A, A/i1, A/i2] against sub-item A
                    // with only i1 remove A/i2 at i = 3 and keep the rest.
                    if (!string.IsNullOrWhiteSpace(listMark[i].SubItemSID) && !string.IsNullOrWhiteSpace(listMark[i].InteractionSID))
                    {
                        keepForInteraction = item.SubItems.Count(s => s.SID == listMark[i].SubItemSID && s.Interactions.Count(si => si.SID == listMark[i].InteractionSID) == 1) != 0;
                    }
                    else
                    {
                        keepForInteraction = true;
                    }

                    if (!keepForInteraction)
                    {
                        listMark.RemoveAt(i);
                        continue;
                    }
                }
            }
            //2、生成新的ItemMark
            foreach (SubItem subItem in item.SubItems)
            {
                // This second phase makes sure every sub-item and every interaction of the current
                // item has a record. Missing records are created and existing ones are rebound to
                // the new objects.
                ItemMark itemMark_SubItem0 = null;
                if (!listMark.ExistSubItemMark(subItem.SID.ToString()))
                {
                    itemMark_SubItem0 = new ItemMark()
                    {
                        ItemSID = item.SID,
                        SubItemSID = subItem.SID,
                        Item = item,
                        SubItem = subItem
                    };
                    listMark.Add(itemMark_SubItem0);
                }
                else
                {
                    // The existing record is removed and added again after rebinding. If Add
                    // appends, this moves it behind the records already handled, so the collection
                    // ends up in the item's sub-item order, each sub-item followed by its
                    // interactions.
                    itemMark_SubItem0 = listMark.GetSubItemMark(subItem.SID.ToString());
                    listMark.Remove(itemMark_SubItem0);
                    itemMark_SubItem0.Item = item;
                    itemMark_SubItem0.SubItem = subItem;
                    listMark.Add(itemMark_SubItem0);
                }


                // Each interaction's standard is rebuilt whether its record is new or old: new
                // records have no MarkXml and get a default standard, while old ones are parsed
                // again from their stored XML and cleaned.
                foreach (Interaction interaction in subItem.Interactions)
                {
                    if (!listMark.ExistInteractionMark(subItem.SID.ToString(), interaction.SID.ToString()))
                    {
                        ItemMark itemMark_Item1 = new ItemMark()
                        {
                            ItemSID = item.SID,
                            SubItemSID = subItem.SID,
                            InteractionSID = interaction.SID,
                            Item = item,
                            SubItem = subItem,
                            Interaction = interaction,
                        };
                        // The order matters. GetMarkStandard reads MarkXml, which is still empty
                        // here, and GetMarkXML serializes MarkStandard, so the standard has to be
                        // assigned before the XML is produced.
                        itemMark_Item1.MarkStandard = GetMarkStandard(itemMark_Item1);
                        itemMark_Item1.MarkXml = GetMarkXML(itemMark_Item1);
                        listMark.Add(itemMark_Item1);
                    }
                    else
                    {
                        ItemMark itemMark_Item1 = listMark.GetInteractionMark(subItem.SID.ToString(), interaction.SID.ToString());                        
                        listMark.Remove(itemMark_Item1);
                        itemMark_Item1.Item = item;
                        itemMark_Item1.SubItem = subItem;
                        itemMark_Item1.Interaction = interaction;
                        // MarkXml still holds the earlier serialization at this point. The
                        // standard is parsed from it, stripped of stale interactions and options,
                        // and written back on the next line.
                        itemMark_Item1.MarkStandard = GetMarkStandard(itemMark_Item1);
                        itemMark_Item1.MarkXml = GetMarkXML(itemMark_Item1);
                        listMark.Add(itemMark_Item1);
                    }
                }
            }
            // The same collection instance comes back, changed in place.
            return listMark;
        }

        public static string GetMarkXML(ItemMark itemmark)
        {
            // An empty SubItemSID marks the item-level record, whose combined standard list is
            // serialized. Sub-item and interaction records serialize their single MarkStandard
            // instead.
            if (string.IsNullOrEmpty(itemmark.SubItemSID))
            {
                return TelleRio.Biz.Profile.ProfileFacade.SaveMarkStandardListToString(itemmark.UnionMarkStandardList);
            }
            else
            {
               MarkStandardBase markStandard = itemmark.MarkStandard;
               if (markStandard == null)
               {
                   // No standard yields an empty string. GetMarkStandard treats that empty XML as
                   // a signal to build a default standard.
                   return string.Empty;
               }
               else
               {
                   return TelleRio.Biz.Profile.ProfileFacade.SaveMarkStandardToString(markStandard);
               }
            }
        }

        public static void GetUnionMarkStandard(ItemMark unionMark)
        {
            //如果xml不为空串，表示读取了xml；否则使用Standard中的内容
            if (unionMark.UnionMarkStandardList.Count == 0 && !string.IsNullOrWhiteSpace(unionMark.MarkXml))
            {
                // The list is loaded from XML only while it is empty, so a list already in memory
                // is not overwritten by an older serialization.
                unionMark.UnionMarkStandardList = TelleRio.Biz.Profile.ProfileFacade.LoadMarkStandardListFromString(unionMark.MarkXml);
            }

            //UnionStandard中MarkRule使用交互的存在扣掉
            if (unionMark.UnionMarkStandardList.Count > 0)
            {
                // An index loop is used because entries are removed in place. i advances only when
                // the current entry stays, since a removal shifts the next entry into slot i.
                // Every entry is cast to EvaluationMarkStandard.
                int i = 0;
                while (i < unionMark.UnionMarkStandardList.Count)
                {
                    EvaluationMarkStandard evaluateStd = unionMark.UnionMarkStandardList[i] as EvaluationMarkStandard;
                    if (evaluateStd.MarkRules.Count == 0)
                    {
                        unionMark.UnionMarkStandardList.Remove(evaluateStd);
                    }
                    else
                    {
                        // Only the first rule's capture points are checked. The standard is kept
                        // only if every one of those SIDs is a key in InteractionsMap. Example:
                        // sids ["a","b"] with map keys {"a"} give exsids.Count() == 1, which is
                        // not 2, so the standard is removed.
                        var wedRule = evaluateStd.MarkRules[0];

                        List<string> sids = wedRule.GetCapturePointSIDs();
                        IEnumerable<string> exsids = unionMark.InteractionsMap.Keys.Where(x => sids.Contains(x));
                        if (sids.Count != exsids.Count())
                        {
                            unionMark.UnionMarkStandardList.Remove(evaluateStd);
                        }
                        else
                        {
                            i++;
                        }
                    }
                }
                //Union中移除完规则之后，还要对Union装载的处理集合进行刷新
                unionMark.MarkXml = GetMarkXML(unionMark);
            }
        }

        public static MarkStandardBase GetMarkStandard(ItemMark itemmark)
        {
            // Returns either a fresh default standard, when MarkXml is empty, or the one parsed
            // from MarkXml. Evaluation standards are then cleaned against the record's current
            // Interactions.
            MarkStandardBase markstandard = null;
            if (string.IsNullOrWhiteSpace(itemmark.MarkXml))
            {
                string itemtype = itemmark.Item == null ? null : itemmark.Item.FamilyCode;
                //生成一个默认的评分标准
                if (ItemMarkTypeHelper.IsEvaluationMarkStandard(itemmark.Interaction))
                {
                    markstandard = CreateEvaluationMarkStandard();
                }
                else
                {
                    markstandard = CreateManualMarkStandard(itemmark);
                }
            }
            else
            {
                //读取xml
                markstandard = TelleRio.Biz.Profile.ProfileFacade.LoadMarkStandardFromString(itemmark.MarkXml);
            }
            //删除多于的规则,删除自动评分中的一些交互规则，看看评分标准中是否有该交互
            List<Interaction> listInteration = itemmark.Interactions;
            // The first pass gathers rules whose first capture-point SID matches no current
            // interaction and removes them after the loop, because removing while enumerating
            // rulelist would break the enumeration. Rules with no capture points are kept. Each
            // rule is cast to MarkCoefficientRuleBase.
            if (markstandard is EvaluationMarkStandard)
            {
                MarkRuleList rulelist = (markstandard as EvaluationMarkStandard).MarkRules;
                List<MarkCoefficientRuleBase> listremovecollections = new List<MarkCoefficientRuleBase>();
                foreach (MarkRuleBase wed in rulelist)
                {
                    MarkCoefficientRuleBase removerule = (MarkCoefficientRuleBase)wed;
                    Predicate<Interaction> condition = null;
                    IdentifierList sidList = removerule.GetCapturePointSIDs();
                    if (sidList.Count > 0)
                    {
                        if (!listInteration.Exists(condition ?? (condition = s => s.SID.ToString().Equals(sidList[0]))))
                        {
                            listremovecollections.Add(removerule);
                        }
                    }
                }
                foreach(MarkCoefficientRuleBase x in listremovecollections)
                {
                    rulelist.Remove(x);
                }

                // The second pass keeps the surviving rules but rewrites their stored answers, so
                // that only option ids still present in the interaction remain.
                foreach (MarkCoefficientRuleBase wedRule in rulelist)
                {
                    IdentifierList sidList = wedRule.GetCapturePointSIDs();
                    if (sidList.Count == 0)
                    {
                        continue;
                    }

                    // Find returns null when nothing matches. Both type checks below then fail,
                    // and the rule is left unchanged.
                    Interaction interaction = listInteration.Find(s => s.SID.ToString().Equals(sidList[0]));
                    #region SimpleMarkCoefficientRule 针对单选和多选
                    // The comparison text is a comma-separated list of choice SIDs. The ids that
                    // still exist are kept in their stored order. Example: "c1,c2,c9" against
                    // choices c1, c2, c3 becomes "c1,c2"; if no id survives, the text becomes an
                    // empty string.
                    if (interaction is ChoiceInteraction && wedRule is SimpleMarkCoefficientRule)
                    {
                        SimpleMarkCoefficientRule sr = (SimpleMarkCoefficientRule)wedRule;
                        String[] str_array = (sr.Comparison as StringMarkAnswer).TextContent.Split(',');
                        List<string> str_list_new = new List<string>();

                        List<ChoiceInteraction.SimpleChoice> collection = (interaction as ChoiceInteraction).GetSimpleChoices().ToList<ChoiceInteraction.SimpleChoice>();
                        foreach (string opsid in str_array)
                        {
                            if (collection.Exists(s => s.SID.ToString().Equals(opsid)))
                            {
                                str_list_new.Add(opsid);
                            }
                        }
                        (sr.Comparison as StringMarkAnswer).TextContent = string.Join<string>(",", str_list_new);
                    }
                    #endregion

                    #region GapMatchMarkCoefficientRule 针对操作方式
                    // A gap-match rule stores a single gap-text SID. It is kept if that gap text
                    // still exists and is otherwise replaced with an empty string; joining a
                    // one-element array just returns that element.
                    if (interaction is GapMatchInteraction && wedRule is GapMatchMarkCoefficientRule)
                    {
                        GapMatchMarkCoefficientRule gr = (GapMatchMarkCoefficientRule)wedRule;
                        string opsid = (gr.Comparison as StringMarkAnswer).TextContent;
                        String str_new = string.Empty;
                        List<GapMatchInteraction.GapText> collection = (interaction as GapMatchInteraction).GetGapTexts().ToList<GapMatchInteraction.GapText>();
                        if (collection.Exists(s => s.SID.ToString().Equals(opsid)))
                        {
                            str_new = opsid;
                        }
                        (gr.Comparison as StringMarkAnswer).TextContent = string.Join<string>(",", new string[] { str_new });
                    }
                    #endregion
                }
            }
            return markstandard;
        }

        //创建一个评分标准
        public static EvaluationMarkStandard CreateEvaluationMarkStandard()
        {
            // The standard starts with no rules and a zero base coefficient; rules are added
            // later, for example by NewMarkRule.
            return new EvaluationMarkStandard(new MarkCoefficientFeedback(MarkCoefficient.Zero));
        }

        //创建一个评分标准，移除自动评分，马上转专家评分
        public static ManualMarkStandard CreateManualMarkStandard(ItemMark itemmark)
        {
            // A null or blank interaction SID is normalized to an empty string before the manual
            // standard is built.
            String str_interaction_sid = string.IsNullOrWhiteSpace(itemmark.InteractionSID) ? string.Empty : itemmark.InteractionSID;
            return new ManualMarkStandard(str_interaction_sid, string.Empty);
        }

        public static IItemMarkCollection CompatibleErrorData(Item item, IItemMarkCollection listMark)
        {
            // The item-level record is pruned before its rules are walked, so stale combined
            // standards are dropped first. Every combined standard is then cast to
            // EvaluationMarkStandard and every rule to UnionMarkCoefficientRule.
            ItemMark itemMark_Item0_Root = listMark.GetItemMark();
            GetUnionMarkStandard(itemMark_Item0_Root);

            List<Interaction> collection = itemMark_Item0_Root.Interactions;

            bool isexist = false;

            foreach (MarkStandardBase wedItem in itemMark_Item0_Root.UnionMarkStandardList)
            {
                EvaluationMarkStandard evaluationMark = (EvaluationMarkStandard)wedItem;
                foreach (MarkRuleBase markRule in evaluationMark.MarkRules)
                {
                    UnionMarkCoefficientRule unionRule = (UnionMarkCoefficientRule)markRule;
                    foreach (SimpleMarkCoefficientRule simpleRule in unionRule.simpleRules)
                    {
                        // Single throws if no interaction, or more than one, matches the
                        // capture-point SID. This comparison uses SID.Equals directly rather than
                        // the ToString comparison used elsewhere.
                        Interaction interaction = collection.Single<Interaction>(x => x.SID.Equals(simpleRule.Comparison.CapturePointSID));
                        if (interaction is TextEntryInteraction)
                        {
                            // Only text-entry interactions change here: StringEqual becomes
                            // StringEqualIn and StringContain becomes StringContainIn. Any other
                            // operator is left as it is.
                            if (simpleRule.Operator.GetFamily().Equals(StringEqualMatchOperator.Family))
                            {
                                simpleRule.Operator = MatchOperatorFactory.MakeOperator(StringEqualInMatchOperator.Family);
                                isexist = true;
                            }
                            else if (simpleRule.Operator.GetFamily().Equals(StringContainMatchOperator.Family))
                            {
                                simpleRule.Operator = MatchOperatorFactory.MakeOperator(StringContainInMatchOperator.Family);
                                isexist = true;
                            }
                        }
                    }
                }
            }
            // The item-level XML is rewritten only if at least one operator was replaced.
            if (isexist)
                itemMark_Item0_Root.MarkXml = GetMarkXML(itemMark_Item0_Root);

            foreach (SubItem subItem in item.SubItems)
            {
                // The second phase applies the same operator conversion to each interaction record
                // of every sub-item that holds a text-entry evaluation standard.
                IEnumerable<ItemMark> listmark_1 = listMark.GetInteractionMarks(subItem.SID);
                foreach (ItemMark interactionMark in listmark_1)
                {
                    if (interactionMark.Interaction is TextEntryInteraction && interactionMark.MarkStandard != null && interactionMark.MarkStandard is EvaluationMarkStandard)
                    {
                        // The flag is reset for each record, so a record's XML is rewritten only
                        // when its own rules changed. The foreach casts every rule to
                        // SimpleMarkCoefficientRule.
                        isexist = false;
                        EvaluationMarkStandard evaluation_standard = interactionMark.MarkStandard as EvaluationMarkStandard;
                        foreach (SimpleMarkCoefficientRule rule in evaluation_standard.MarkRules)
                        {
                            if (rule.Operator.GetFamily().Equals(StringEqualMatchOperator.Family))
                            {
                                rule.Operator = MatchOperatorFactory.MakeOperator(StringEqualInMatchOperator.Family);
                                isexist = true;
                            }
                            else if (rule.Operator.GetFamily().Equals(StringContainMatchOperator.Family))
                            {
                                rule.Operator = MatchOperatorFactory.MakeOperator(StringContainInMatchOperator.Family);
                                isexist = true;
                            }
                        }
                        if (isexist)
                            interactionMark.MarkXml = GetMarkXML(interactionMark);
                    }
                }
            }
            return listMark;
        }

        public static MarkRuleBase NewMarkRule(ItemMark itemMark, string interactionSid, float scoreValue)
        {
            string itemtype = itemMark.Item.FamilyCode;
            // Single throws unless exactly one of the record's interactions has this SID.
            Interaction interaction = itemMark.Interactions.Single<Interaction>(s => s.SID.ToString().Equals(interactionSid));
            if (ItemMarkTypeHelper.IsEvaluationMarkStandard(interaction))
            {

                // The default operator is the first operator family registered for the
                // interaction's runtime type.
                MarkAnswerCapturePointFamily fs = MarkAnswerCapturePointFamily.Familys.GetByTypeFullName(interaction.GetType().FullName);
                MatchOperatorBase matchopbase = MatchOperatorFactory.MakeOperator(fs.OperatorFamilys.ToList()[0]);

                // For choices, the answer is seeded with the first choice SID, or with an empty
                // string when there are no choices. MaxChoices other than 1 switches to list-equal
                // matching. Example: MaxChoices 3, choices [c1,c2], score 2 give coefficient 2,
                // answer "c1" and StringListEqual.
                if (interaction is ChoiceInteraction)
                {
                    ChoiceInteraction ci = (interaction as ChoiceInteraction);
                    IList<ChoiceInteraction.SimpleChoice> listchoices = ci.GetSimpleChoices();
                    string simplechoiceSid = string.Empty;
                    if (listchoices.Count > 0)
                    {
                        simplechoiceSid = listchoices[0].SID.ToString();
                    }
                    //单选和多选的时候，评分算子不一样
                    if (ci.MaxChoices != 1)
                    {
                        matchopbase = MatchOperatorFactory.MakeOperator(StringListEqualMatchOperator.Family);
                    }
                    return new SimpleMarkCoefficientRule(new MarkCoefficientFeedback(MarkCoefficient.Make(scoreValue)), new StringMarkAnswer(interaction.SID.ToString(), simplechoiceSid), matchopbase);
                }
                else if (interaction is TextEntryInteraction)
                {
                    return new SimpleMarkCoefficientRule(new MarkCoefficientFeedback(MarkCoefficient.Make(scoreValue)), new StringMarkAnswer(interaction.SID.ToString(), "", ""), matchopbase);
                }
                else if (interaction is GapMatchInteraction)
                {
                    // Gap-match rules are built without an operator argument, unlike the other two
                    // kinds.
                    return new GapMatchMarkCoefficientRule(new MarkCoefficientFeedback(MarkCoefficient.Make(scoreValue)), new StringMarkAnswer(interaction.SID.ToString(), "", ""));
                }
                else
                {
                    throw new System.Exception("不能为该交互添加评分规则");
                }

            }
            else
            {
                // Interactions that are not evaluated, and evaluated types other than the three
                // above, both end in an exception.
                throw new System.Exception("不能为该交互添加评分规则");
            }

        }

        public static List<string> GetCapturePointSID(IItemMarkCollection listMark, string subitemSid, string interactionSid)
        {

            // An empty collection yields an empty list before any lookup. Otherwise the
            // interaction record must exist and hold an EvaluationMarkStandard.
            if (listMark.Count == 0)
            {
                return Enumerable.Empty<string>().ToList<string>();
            }
            else
            {
                List<string> list = new List<string>();

                MarkRuleList rulelist = (listMark.GetInteractionMark(subitemSid, interactionSid).MarkStandard as EvaluationMarkStandard).MarkRules;
                ItemMark interactionMark = listMark.GetInteractionMark(subitemSid, interactionSid);
                if (rulelist.Count > 0)
                {
                    //从多个选中得到最大的分值，再从中得到规则 一个交互可能会有多个规则
                    if (interactionMark.Interaction is ChoiceInteraction || interactionMark.Interaction is GapMatchInteraction)
                    {
                        // For choice and gap-match records, the simple rule with the highest
                        // coefficient wins (the first one on ties), and its answer is split on
                        // commas. Example: rules 1.0 "c1" and 3.0 "c2,c3" give ["c2","c3"].
                        float maxValue = rulelist.OfType<SimpleMarkCoefficientRule>().Max(s => s.Feedback.MarkCoefficient.Value);
                        if (maxValue > 0)
                        {
                            SimpleMarkCoefficientRule coefficientrule = rulelist.OfType<SimpleMarkCoefficientRule>().First(s => s.Feedback.MarkCoefficient.Value == maxValue);
                            StringMarkAnswer stringMark = coefficientrule.Comparison as StringMarkAnswer;
                            if (stringMark != null && !string.IsNullOrWhiteSpace(stringMark.TextContent))
                            {
                                return stringMark.TextContent.Split(',').ToList();
                            }
                        }
                        else
                        {
                            // If the highest coefficient is zero or below, the first simple rule's
                            // answer is used instead. A blank answer falls through to the empty
                            // list returned at the end.
                            List<SimpleMarkCoefficientRule> listRule = rulelist.OfType<SimpleMarkCoefficientRule>().ToList();
                            if (listRule.Count > 0)
                            {
                                StringMarkAnswer stringMark = listRule[0].Comparison as StringMarkAnswer;
                                if (stringMark != null && !string.IsNullOrWhiteSpace(stringMark.TextContent))
                                {
                                    return stringMark.TextContent.Split(',').ToList();
                                }
                            }
                        }
                    }
                    else
                    {
                        // Other interaction types return the raw, unsplit TextContent of every
                        // rule in rule order. Each rule is cast to SimpleMarkCoefficientRule.
                        foreach (MarkRuleBase wed in rulelist)
                        {
                            SimpleMarkCoefficientRule coefficientrule = (SimpleMarkCoefficientRule)wed;
                            StringMarkAnswer stringMark = coefficientrule.Comparison as StringMarkAnswer;
                            if (stringMark != null)
                                list.Add(stringMark.TextContent);
                        }
                    }
                }
                return list;
            }
        }

        #region 以下两个方法是提供工具可用，局部修改选项时使用的

        /// <summary>
        /// 构建IItemMarkCollection，处理了Item封装后，可能会发生的交互项变动的情况。如：
        /// 1、封装数据时，有交互项被删除。
        /// 2、封装数据时，有交互项被添加。
        /// 此时，根据Item构建ItemMarkCollection，如果缺少交互项，则生成；如果交互项多余，则移除。
        /// </summary>
        /// <param name="subItem"></param>
        /// <param name="listMark"></param>
        /// <returns></returns>
        public static IItemMarkCollection BuildItemMarksWithSubItem(SubItem subItem, IItemMarkCollection listMark)
        {

            //如果没有ItemMark则为其自动添加
            if (!listMark.ExistSubItemMark(subItem.SID))
            {
                // This variant covers one sub-item. A missing sub-item record is created without
                // an Item reference, existing records are rebound in place without being moved,
                // and the item-level record is not touched.
                ItemMark itemMark_Item0_SubItem = new ItemMark()
                {
                    ItemSID = subItem.ItemSID,
                    SubItemSID = subItem.SID,
                    SubItem = subItem
                };
                listMark.Add(itemMark_Item0_SubItem);
            }
            else
            {
                ItemMark itemMark_Item0_SubItem1 = listMark.GetSubItemMark(subItem.SID);
                itemMark_Item0_SubItem1.SubItem = subItem;
            }

            //1、移除旧的ItemMark
            for (int i = listMark.Count - 1; i >= 0; i--)
            {
                // Only InteractionSID is compared, so a record of any sub-item is dropped if this
                // sub-item has no interaction with the same SID. Records without an InteractionSID
                // are kept.
                bool keepForInteraction;
                if (!string.IsNullOrWhiteSpace(listMark[i].InteractionSID))
                {
                    keepForInteraction = subItem.Interactions.Count(si => si.SID == listMark[i].InteractionSID) != 0;
                }
                else
                {
                    keepForInteraction = true;
                }

                if (!keepForInteraction)
                {
                    listMark.RemoveAt(i);
                    continue;
                }
            }
            //2、生成新的ItemMark
            foreach (Interaction interaction in subItem.Interactions)
            {
                if (!listMark.ExistInteractionMark(subItem.SID.ToString(), interaction.SID.ToString()))
                {
                    ItemMark itemMark_Item1 = new ItemMark()
                    {
                        ItemSID = subItem.ItemSID,
                        SubItemSID = subItem.SID,
                        InteractionSID = interaction.SID,
                        SubItem = subItem,
                        Interaction = interaction,
                    };
                    // New records get a default standard, but MarkXml is not set here, unlike in
                    // BuildItemMarks.
                    itemMark_Item1.MarkStandard = GetMarkStandard(itemMark_Item1);
                    listMark.Add(itemMark_Item1);
                }
                else
                {
                    ItemMark itemMark_Item1 = listMark.GetInteractionMark(subItem.SID.ToString(), interaction.SID.ToString());
                    itemMark_Item1.SubItem = subItem;
                    itemMark_Item1.Interaction = interaction;
                    // The standard is parsed again from the record's existing MarkXml and cleaned,
                    // but the XML itself is not rewritten.
                    itemMark_Item1.MarkStandard = GetMarkStandard(itemMark_Item1);
                }
            }
            return listMark;
        }
        /// <summary>
        /// 为只有一个属性交互的题构造要保存的item数据集
        /// </summary>
        /// <param name="itemSid"></param>
        /// <param name="subitemSid"></param>
        /// <param name="interactionSid"></param>
        /// <param name="listSimpleChoiceSid">所有选项都在列表里传入，我们需要根据isSingleChoice判断哪些被选入评分</param>
        /// <param name="isSingleChoice">是否单选，传入后确定用哪个算子</param>
        /// <param name="fullMarks">每个交互的得分</param>
        /// <returns></returns>
        public static IItemMarkCollection NewItemMarkCollection(string itemSid, string subitemSid, string interactionSid, List<string> listSimpleChoiceSid, bool isSingleChoice, float fullMarks)
        {
            // The result holds exactly two records, a sub-item record followed by an interaction
            // record, and no item-level record.
            IItemMarkCollection item_mark_collection = new ItemMarkCollection();
            //SubItemMark
            ItemMark item_mark_subitem = NewSubItemMark(itemSid, subitemSid);
            item_mark_collection.Add(item_mark_subitem);

            //InteractionMark
            ItemMark item_mark_interaction = NewInteractionMark(itemSid, subitemSid, interactionSid, listSimpleChoiceSid, isSingleChoice, fullMarks);
            item_mark_collection.Add(item_mark_interaction);

            return item_mark_collection;
        }

        public static ItemMark NewSubItemMark(string itemSid, string subitemSid)
        {
            // Only ids are set; no Item or SubItem objects are attached.
            ItemMark itemMark_subitem = new ItemMark()
            {
                ItemSID = itemSid,
                SubItemSID = subitemSid,
            };
            return itemMark_subitem;
        }

        public static ItemMark NewInteractionMark(string itemSid, string subitemSid, string interactionSid, List<string> listSimpleChoiceSid, bool isSingleChoice, float fullMarks)
        {
            // A single choice compares the answer as one string, while multiple choice uses
            // list-equal matching.
            MatchOperatorBase matchopbase = MatchOperatorFactory.MakeOperator(StringEqualMatchOperator.Family);
            if (!isSingleChoice)
                matchopbase = MatchOperatorFactory.MakeOperator(StringListEqualMatchOperator.Family);

            // All option SIDs become one comma-separated answer, and an empty list gives an empty
            // string. Example: ["c1","c3"], multiple choice, 5 marks give one rule with
            // coefficient 5, answer "c1,c3" and StringListEqual.
            string str_choices = string.Join(",", listSimpleChoiceSid);
            SimpleMarkCoefficientRule coefficientRule = new SimpleMarkCoefficientRule(new MarkCoefficientFeedback(MarkCoefficient.Make(fullMarks)),
                new StringMarkAnswer(interactionSid, str_choices), matchopbase);

            EvaluationMarkStandard evaStandard = new EvaluationMarkStandard(new MarkCoefficientFeedback(MarkCoefficient.Zero));
            evaStandard.MarkRules.Add(coefficientRule);

            ItemMark itemMark_interaction = new ItemMark()
            {
                ItemSID = itemSid,
                SubItemSID = subitemSid,
                InteractionSID = interactionSid,
            };
            itemMark_interaction.MarkStandard = evaStandard;
            // SubItemSID is set, so GetMarkXML serializes this single standard rather than a
            // combined list.
            itemMark_interaction.MarkXml = GetMarkXML(itemMark_interaction);
            return itemMark_interaction;
        }

        /// <summary>
        /// 为只有多个属性交互的题构造要保存的item数据集
        /// </summary>
        /// <param name="itemSid"></param>
        /// <param name="subitemSid"></param>
        /// <param name="interactionSid"></param>
        /// <param name="isSingleChoice">是否单选，传入后确定用哪个算子</param>
        /// <param name="listSimpleChoiceSid_fullMark_coll">选项列表及其对应的得分</param>
        /// <returns></returns>
        public static IItemMarkCollection NewItemMarkCollection(string itemSid, string subitemSid, string interactionSid, bool isSingleChoice, Dictionary<List<string>, float> listSimpleChoiceSid_fullMark_coll)
        {
            // This overload builds the same two-record shape as the single-score version, but
            // takes one score per option list.
            IItemMarkCollection item_mark_collection = new ItemMarkCollection();
            //SubItemMark
            ItemMark item_mark_subitem = NewSubItemMark(itemSid, subitemSid);
            item_mark_collection.Add(item_mark_subitem);

            //InteractionMark
            ItemMark item_mark_interaction = NewInteractionMark(itemSid, subitemSid, interactionSid, isSingleChoice, listSimpleChoiceSid_fullMark_coll);
            item_mark_collection.Add(item_mark_interaction);

            return item_mark_collection;
        }
        //由GapMatch用的一个新建方法，构造评分标准
        public static ItemMark NewInteractionMark(string itemSid, string subitemSid, string interactionSid, bool isSingleChoice, Dictionary<List<string>, float> listSimpleChoiceSid_fullMark_coll)
        {
            // One operator instance is shared by every rule built below.
            MatchOperatorBase matchOperator = isSingleChoice ? MatchOperatorFactory.MakeOperator(StringEqualMatchOperator.Family) : MatchOperatorFactory.MakeOperator(StringListEqualMatchOperator.Family);
            EvaluationMarkStandard evaStandard = new EvaluationMarkStandard(new MarkCoefficientFeedback(MarkCoefficient.Zero));
            // Each entry becomes one rule, with the key list joined by commas as the answer and
            // the value as its coefficient. The keys are List<string> objects, so two lists with
            // the same contents are still separate entries.
            foreach (KeyValuePair<List<string>, float> kvp in listSimpleChoiceSid_fullMark_coll)
            {
                string str_choices = string.Join(",", kvp.Key);
                SimpleMarkCoefficientRule coefficientRule = new SimpleMarkCoefficientRule(new MarkCoefficientFeedback(MarkCoefficient.Make(kvp.Value)),
                new StringMarkAnswer(interactionSid, str_choices), matchOperator);
                evaStandard.MarkRules.Add(coefficientRule);
            }
            ItemMark itemMark_interaction = new ItemMark()
            {
                ItemSID = itemSid,
                SubItemSID = subitemSid,
                InteractionSID = interactionSid,
            };
            itemMark_interaction.MarkStandard = evaStandard;
            // The XML is produced only after all rules have been added, so it contains every
            // entry.
            itemMark_interaction.MarkXml = GetMarkXML(itemMark_interaction);
            return itemMark_interaction;
        }


        #endregion

    }
}
