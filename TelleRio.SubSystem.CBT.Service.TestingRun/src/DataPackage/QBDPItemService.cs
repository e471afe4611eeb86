/*
 * Builds fully populated question-bank Item objects for a set of item SIDs and a divVal, using
 * DAOs obtained from a shared factory. GetItemsBySIDs is the main path. It first turns item rows
 * into Items and collects their attribute set SIDs. Then, depending on its flags, it attaches
 * sub-items with typed interactions, attribute sets and values (through QBDPAttributeService),
 * resources and marks. Each Load* helper makes one DAO call per kind of row and groups the results
 * into dictionaries keyed by SID, so attaching them to Items is a key lookup rather than a query
 * per item. InitItemAttributes adds attribute data to Items that were built elsewhere.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TelleRio.Infrastructure.DataType;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.Domain;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;


using TelleRio.Biz.Model;
using TelleRio.Biz.Model.Item;
using static TelleRio.Biz.Model.Item.ItemFamily;
using TelleRio.Biz.Model.Item.Set;
using TelleRio.Biz.Model.Attribute;


namespace TelleRio.SubSystem.CBT.Service.TestingRun.DataPackage
{
    /// <summary>
    /// Stateless apart from the DAO factory, so one instance can serve repeated calls; every result
    /// is built fresh on each call.
    /// </summary>
    public class QBDPItemService
    {
        /// <summary>
        /// Set once by the constructor and used by every loader; also handed on to each
        /// QBDPAttributeService this class creates, so both services read through the same factory.
        /// </summary>
        private ICBTQBDAOFactory cbtQBDAOFactory = null;

        private static void FillAttributeDefs(IEnumerable<AttributeDef> src, AttributeList dest)
        {
        }

        /// <summary>
        /// Appends every value from src to dest in source order without clearing dest first, so
        /// filling the same target twice leaves duplicates.
        /// </summary>
        private static void FillAttributeVals(IEnumerable<AttributeVal> src, ICollection<AttributeVal> dest)
        {
            foreach (var v in src)
            {
                dest.Add(v);
            }
        }

        /// <summary>
        /// Same append-only copy as FillAttributeVals, used to move grouped resources onto
        /// Item.Resources.
        /// </summary>
        private static void FillItemResources(IEnumerable<ItemResource> src, ICollection<ItemResource> dest)
        {
            foreach (var v in src)
            {
                dest.Add(v);
            }
        }

        /// <summary>
        /// There is no null check; a null factory only fails, with a NullReferenceException, at the
        /// first Load* call.
        /// </summary>
        public QBDPItemService(
            ICBTQBDAOFactory cbtQBDAOFactory
            )
        {
            this.cbtQBDAOFactory = cbtQBDAOFactory;
        }

        /// <summary>
        /// Reads every item family for divVal, not just those the requested items use. Only the DAO
        /// dictionary's Values are used, and each is copied into an ItemFamily and registered so
        /// that LoadItemsBySIDs can resolve families by code.
        /// </summary>
        protected ItemFamilyCollection LoadItemFamilys(string divVal)
        {
            var itemFamilys = this.cbtQBDAOFactory.GetCBTQBItemFamilyDAO().LoadItemFamilys(divVal);

            var prcol = new ItemFamilyCollection();

            foreach (var itemFamilyVal in itemFamilys.Values)
            {
                var pr_dt = new ItemFamily();
                pr_dt.Code = itemFamilyVal.CODE;
                pr_dt.Name = itemFamilyVal.NAME;
                pr_dt.ViewCount = itemFamilyVal.VIEW_COUNT;
                pr_dt.TemplateShell = itemFamilyVal.TEMPLATE_SHELL;

                prcol.Regist(pr_dt);
            }

            return prcol;
        }

        /// <summary>
        /// Loads families before items so each Item can hold a reference to its family object.
        /// Items come back in DAO order and may be fewer than itemSIDs when some SIDs have no row.
        /// attrSetSIDs lists each attribute set once, so for items on sets A, A, B it holds A then
        /// B.
        /// </summary>
        protected void LoadItemsBySIDs(IEnumerable<string> itemSIDs, string divVal, 
            out List<Item> qbbz_items, out IdentifierList attrSetSIDs)
        {
            var itemFamilys = this.LoadItemFamilys(divVal);

            ICBTQBItemDAO itemDAO = this.cbtQBDAOFactory.GetCBTQBItemDAO();

            qbbz_items = new List<Item>();
            attrSetSIDs = new IdentifierList();

            List<CBT_QB_ITEM> items = itemDAO.LoadItemsBySIDs(itemSIDs, divVal);

            foreach (var entity_item in items)
            {
                var qbbz_item = new Item();
                qbbz_item.SID = entity_item.SID;
                qbbz_item.Code = entity_item.CODE;
                qbbz_item.Body = entity_item.BODY;
                qbbz_item.FamilyCode = entity_item.FAMILY_CODE;
                // The family is looked up in the collection built above instead of being queried
                // once per item.
                qbbz_item.Family = itemFamilys.GetByCode(entity_item.FAMILY_CODE);
                qbbz_item.PlainText = entity_item.PLAIN_TEXT;
                qbbz_item.FullMarks = Convert.ToDecimal(entity_item.FULL_MARKS);
                qbbz_item.SubCount = entity_item.SUB_COUNT;
                // The template XML is deserialized only when it is non-empty. Otherwise
                // SetTemplateConfig is never called and the Item keeps whatever config it was
                // constructed with.
                if (!string.IsNullOrEmpty(entity_item.TEMPLATE_CONFIG_XML))
                {
                    qbbz_item.SetTemplateConfig(ItemTemplateConfig.Deserialize(entity_item.TEMPLATE_CONFIG_XML));
                }
                // Only the set's SID is known at this point; GetItemsBySIDs fills in the Name
                // later, and only when attributes are loaded.
                qbbz_item.AttributeSet.SID = entity_item.ATTRIBUTE_SET_SID;

                qbbz_items.Add(qbbz_item);

                // The ContainsSID check keeps attrSetSIDs distinct, so each set is fetched once
                // even when many items share it.
                if (!attrSetSIDs.ContainsSID(entity_item.ATTRIBUTE_SET_SID))
                {
                    attrSetSIDs.Add(entity_item.ATTRIBUTE_SET_SID);
                }
            }
        }

        /// <summary>
        /// Groups resource rows by ITEM_SID, keeping DAO order within each list. An item with no
        /// resources gets no key at all, so callers must check ContainsKey before indexing, as
        /// GetItemsBySIDs does.
        /// </summary>
        protected void LoadItemResourcesByItemSIDs(IEnumerable<string> itemSIDs, string divVal,
            out Dictionary<string, List<ItemResource>> qbbz_itemRess)
        {
            ICBTQBItemResourceDAO itemResDAO = this.cbtQBDAOFactory.GetCBTQBItemResourceDAO();

            List<CBT_QB_ITEM_RESOURCE> itemResources = itemResDAO.LoadItemResourcesByItemSIDs(itemSIDs, divVal);

            qbbz_itemRess = new Dictionary<string, List<ItemResource>>();

            foreach (var entity_itemRes in itemResources)
            {
                // The list is created on the first resource seen for an item, so the indexer at
                // the end of the loop always finds a key.
                if (!qbbz_itemRess.ContainsKey(entity_itemRes.ITEM_SID))
                {
                    qbbz_itemRess.Add(entity_itemRes.ITEM_SID, new List<ItemResource>());
                }

                var qbbz_itemRes = new ItemResource();
                qbbz_itemRes.SID = entity_itemRes.SID;
                qbbz_itemRes.Name = entity_itemRes.NAME;
                // The stored integer is turned into the resource type enum through its wrapper
                // instead of being cast directly.
                qbbz_itemRes.Type = ItemResourceTypeWrapper.MakeFromIntValue(entity_itemRes.TYPE_VALUE);
                qbbz_itemRes.CreateDate = entity_itemRes.CREATE_DATE;
                qbbz_itemRes.Extension = entity_itemRes.EXTENSION;
                qbbz_itemRes.Size = entity_itemRes.SIZE;
                qbbz_itemRes.ItemSID = entity_itemRes.ITEM_SID;
                qbbz_itemRes.SubItemSID = entity_itemRes.SUBITEM_SID;
                qbbz_itemRes.Data = entity_itemRes.DATA;

                qbbz_itemRess[entity_itemRes.ITEM_SID].Add(qbbz_itemRes);
            }
        }

        /// <summary>
        /// Keys the dictionary by family Code. Dictionary.Add throws ArgumentException if two rows
        /// share a code, which aborts the whole sub-item load.
        /// </summary>
        protected Dictionary<string, SubItemFamily> LoadSubItemFamilys(string divVal)
        {
            var entity_subItemFamilys = this.cbtQBDAOFactory.GetCBTQBSubItemFamilyDAO().LoadSubItemFamilys(divVal);

            var subitemFamilys = new Dictionary<string, SubItemFamily>();

            foreach (var entity_subItemFamily in entity_subItemFamilys.Values)
            {
                var qbbz_subItemFamily = new SubItemFamily();
                qbbz_subItemFamily.Code = entity_subItemFamily.CODE;
                qbbz_subItemFamily.Name = entity_subItemFamily.NAME;
                qbbz_subItemFamily.TemplateShell = entity_subItemFamily.TEMPLATE_SHELL;

                subitemFamilys.Add(qbbz_subItemFamily.Code, qbbz_subItemFamily);
            }

            return subitemFamilys;
        }

        /// <summary>
        /// Fetches sub-items, generic interaction rows and five typed interaction tables for all
        /// requested items up front. The typed tables are nested lookups of item SID, then sub-item
        /// SID, then interaction SID. It then assembles them into SubItem objects grouped by item
        /// SID. Items with no sub-item rows get no entry.
        /// </summary>
        protected Dictionary<string, List<SubItem>> LoadSubItemsByItemSIDs(IEnumerable<string> itemSIDs, string divVal)
        {
            var subitemFamilys = this.LoadSubItemFamilys(divVal);

            ICBTQBSubItemDAO subitemDAO = this.cbtQBDAOFactory.GetCBTQBSubItemDAO();
            ICBTQBSubItemFamilyDAO subitemFamilyDAO = this.cbtQBDAOFactory.GetCBTQBSubItemFamilyDAO();
            ICBTQBInteractionDAO interactionDAO = this.cbtQBDAOFactory.GetCBTQBInteractionDAO();
            ICBTQBChoiceInteractionDAO choiceIAccessor = this.cbtQBDAOFactory.GetCBTQBChoiceInteractionDAO();
            ICBTQBDocEditInteractionDAO dEditIAccessor = this.cbtQBDAOFactory.GetCBTQBDocEditInteractionDAO();
            ICBTQBFileOperInteractionDAO fOperIAccessor = this.cbtQBDAOFactory.GetCBTQBFileOperInteractionDAO();
            ICBTQBGapMatchInteractionDAO gapMatchIAccessor = this.cbtQBDAOFactory.GetCBTQBGapMatchInteractionDAO();
            ICBTQBTextEntryInteractionDAO textEntryIAccessor = this.cbtQBDAOFactory.GetCBTQBTextEntryInteractionDAO();

            // entity_subItems maps item SID to its sub-item rows. entity_interactions adds a
            // second level keyed by sub-item SID, and its lists drive which interactions are
            // built.
            var entity_subItems = subitemDAO.LoadSubItemsByItemSIDs(itemSIDs, divVal);
            var entity_interactions = interactionDAO.LoadInteractionsByItemSIDs(itemSIDs, divVal);

            var entity_choiceIs = choiceIAccessor.LoadChoiceInteractionsByItemSIDs(itemSIDs, divVal);
            var entity_dEditIs = dEditIAccessor.LoadDocEditInteractionsByItemSIDs(itemSIDs, divVal);
            var entity_fOperIs = fOperIAccessor.LoadFileOperInteractionsByItemSIDs(itemSIDs, divVal);
            var entity_gapMatchIs = gapMatchIAccessor.LoadGapMatchInteractionsByItemSIDs(itemSIDs, divVal);
            var entity_textEntryIs = textEntryIAccessor.LoadTextEntryInteractionsByItemSIDs(itemSIDs, divVal);

            var qbbz_subItemss = new Dictionary<string, List<SubItem>>();

            // The loop walks the requested itemSIDs rather than the rows, so a SID with no
            // sub-items is simply skipped and never gets an empty list.
            foreach (var itemSID in itemSIDs)
            {
                if (!entity_subItems.ContainsKey(itemSID))
                {
                    continue;
                }

                if (!qbbz_subItemss.ContainsKey(itemSID))
                {
                    qbbz_subItemss.Add(itemSID, new List<SubItem>());
                }

                foreach (var entity_subItem in entity_subItems[itemSID])
                {
                    var qbbz_subItem = new SubItem();
                    qbbz_subItem.SID = entity_subItem.SID;
                    qbbz_subItem.Seq = entity_subItem.SEQ;
                    qbbz_subItem.FamilyCode = entity_subItem.FAMILY_CODE;
                    // Uses the indexer, not a TryGetValue, so a sub-item whose FAMILY_CODE is not
                    // among the loaded families throws KeyNotFoundException.
                    qbbz_subItem.Family = subitemFamilys[entity_subItem.FAMILY_CODE];
                    qbbz_subItem.PlainText = entity_subItem.PLAIN_TEXT;
                    qbbz_subItem.ItemViewSeq = entity_subItem.ITEM_VIEW_SEQ;
                    qbbz_subItem.Body = entity_subItem.BODY;
                    qbbz_subItem.ItemSID = entity_subItem.ITEM_SID;

                    // The SubItem is added to the result before its interactions are attached.
                    // Because it is a reference, interactions added below still show up through
                    // the list.
                    qbbz_subItemss[itemSID].Add(qbbz_subItem);

                    // A sub-item with no interaction rows, at either the item or the sub-item
                    // level, is kept with an empty Interactions collection.
                    if (!entity_interactions.ContainsKey(itemSID) ||
                        !entity_interactions[itemSID].ContainsKey(entity_subItem.SID))
                    {
                        continue;
                    }

                    // Each generic interaction row is matched against the typed tables in a fixed
                    // order: choice, text entry, doc edit, file operations, gap match. The first
                    // table holding the interaction SID decides the type, so a SID present in two
                    // tables is built only as the earlier type.
                    foreach (var entity_interaction in entity_interactions[itemSID][entity_subItem.SID])
                    {
                        if (entity_choiceIs.ContainsKey(itemSID) && entity_choiceIs[itemSID].ContainsKey(entity_subItem.SID) &&
                            entity_choiceIs[itemSID][entity_subItem.SID].ContainsKey(entity_interaction.SID))
                        {
                            var entity_choiceI = entity_choiceIs[itemSID][entity_subItem.SID][entity_interaction.SID];

                            var qbbz_choiceI = new ChoiceInteraction();
                            qbbz_choiceI.SID = entity_choiceI.SID;
                            // Seq is taken from the generic interaction row while every other
                            // field comes from the typed row; each typed branch below follows the
                            // same split.
                            qbbz_choiceI.Seq = entity_interaction.SEQ;
                            qbbz_choiceI.AllowRandomSort = entity_choiceI.ALLOW_RANDOM_SORT;
                            qbbz_choiceI.Body = entity_choiceI.BODY;
                            qbbz_choiceI.ChoiceLayoutDirection = LayoutDirectionWrapper.MakeFromIntValue(entity_choiceI.CHOICE_LAYOUT_DIRECTION);
                            qbbz_choiceI.ColumnCount = entity_choiceI.COLUMN_COUNT;
                            qbbz_choiceI.MaxChoices = entity_choiceI.MAX_CHOICES;
                            qbbz_choiceI.Prompt = entity_choiceI.PROMPT;
                            // Both the back-reference and its SID are set, so code holding only
                            // the interaction can reach its sub-item either way.
                            qbbz_choiceI.SubItem = qbbz_subItem;
                            qbbz_choiceI.SubItemSID = qbbz_subItem.SID;

                            qbbz_subItem.Interactions.Add(qbbz_choiceI);
                        }
                        else if (entity_textEntryIs.ContainsKey(itemSID) && entity_textEntryIs[itemSID].ContainsKey(entity_subItem.SID) &&
                            entity_textEntryIs[itemSID][entity_subItem.SID].ContainsKey(entity_interaction.SID))
                        {
                            var entity_textEntryI = entity_textEntryIs[itemSID][entity_subItem.SID][entity_interaction.SID];

                            var qbbz_textEntryI = new TextEntryInteraction();
                            qbbz_textEntryI.SID = entity_textEntryI.SID;
                            qbbz_textEntryI.Seq = entity_interaction.SEQ;
                            qbbz_textEntryI.EditMask = entity_textEntryI.EDIT_MASK;
                            qbbz_textEntryI.EntryType = TextEntryTypeWrapper.MakeFromIntValue(entity_textEntryI.ENTRY_TYPE);
                            qbbz_textEntryI.ExpectedCols = entity_textEntryI.EXPECTED_COLS;
                            qbbz_textEntryI.ExpectedLength = entity_textEntryI.EXPECTED_LENGTH;
                            qbbz_textEntryI.ExpectedRows = entity_textEntryI.EXPECTED_ROWS;
                            qbbz_textEntryI.IsMultiRow = entity_textEntryI.IS_MULTI_ROW;
                            qbbz_textEntryI.SubItem = qbbz_subItem;
                            qbbz_textEntryI.SubItemSID = qbbz_subItem.SID;

                            qbbz_subItem.Interactions.Add(qbbz_textEntryI);
                        }
                        else if (entity_dEditIs.ContainsKey(itemSID) && entity_dEditIs[itemSID].ContainsKey(entity_subItem.SID) &&
                            entity_dEditIs[itemSID][entity_subItem.SID].ContainsKey(entity_interaction.SID))
                        {
                            var entity_dEditI = entity_dEditIs[itemSID][entity_subItem.SID][entity_interaction.SID];

                            var qbbz_dEditI = new DocEditInteraction();
                            qbbz_dEditI.SID = entity_dEditI.SID;
                            qbbz_dEditI.Seq = entity_interaction.SEQ;
                            qbbz_dEditI.DocType = CyraVanDocTypeWrapper.MakeFromIntValue(entity_dEditI.DOC_TYPE);
                            qbbz_dEditI.SettingXml = entity_dEditI.SETTING_XML;
                            qbbz_dEditI.SubItem = qbbz_subItem;
                            qbbz_dEditI.SubItemSID = qbbz_subItem.SID;

                            qbbz_subItem.Interactions.Add(qbbz_dEditI);
                        }
                        else if (entity_fOperIs.ContainsKey(itemSID) && entity_fOperIs[itemSID].ContainsKey(entity_subItem.SID) &&
                            entity_fOperIs[itemSID][entity_subItem.SID].ContainsKey(entity_interaction.SID))
                        {
                            var entity_fOperI = entity_fOperIs[itemSID][entity_subItem.SID][entity_interaction.SID];

                            var qbbz_fOperI = new FileOperationsInteraction();
                            qbbz_fOperI.SID = entity_fOperI.SID;
                            qbbz_fOperI.Seq = entity_interaction.SEQ;
                            qbbz_fOperI.Code = entity_fOperI.CODE;
                            qbbz_fOperI.PackageResourceSID = entity_fOperI.PACKAGE_RESOURCE_SID;
                            qbbz_fOperI.SettingXml = entity_fOperI.SETTING_XML;
                            qbbz_fOperI.SubItem = qbbz_subItem;
                            qbbz_fOperI.SubItemSID = qbbz_subItem.SID;

                            qbbz_subItem.Interactions.Add(qbbz_fOperI);
                        }
                        else if (entity_gapMatchIs.ContainsKey(itemSID) && entity_gapMatchIs[itemSID].ContainsKey(entity_subItem.SID) &&
                            entity_gapMatchIs[itemSID][entity_subItem.SID].ContainsKey(entity_interaction.SID))
                        {
                            var entity_gapMatchI = entity_gapMatchIs[itemSID][entity_subItem.SID][entity_interaction.SID];

                            var qbbz_gapMatchI = new GapMatchInteraction();
                            qbbz_gapMatchI.SID = entity_gapMatchI.SID;
                            qbbz_gapMatchI.Seq = entity_interaction.SEQ;
                            qbbz_gapMatchI.Blockquote = entity_gapMatchI.BLOCK_QUOTE;
                            qbbz_gapMatchI.GapTextXml = entity_gapMatchI.GAP_TEXT_XML;
                            qbbz_gapMatchI.Prompt = entity_gapMatchI.PROMPT;
                            qbbz_gapMatchI.SubItem = qbbz_subItem;
                            qbbz_gapMatchI.SubItemSID = qbbz_subItem.SID;

                            qbbz_subItem.Interactions.Add(qbbz_gapMatchI);
                        }
                        else
                        {
                            // An interaction row with no matching typed row throws and abandons
                            // the entire load, not just this item.
                            throw new ArgumentOutOfRangeException("entity_interaction");
                        }
                    }
                }
            }

            return qbbz_subItemss;
        }

        /// <summary>
        /// Groups mark rows by ITEM_SID into one ItemMarkCollection per item. Sub-item and
        /// interaction SIDs stay on each mark, and items without marks get no key.
        /// </summary>
        protected void LoadItemMarksByItemSIDs(IEnumerable<string> itemSIDs, string divVal,
            out Dictionary<string, ItemMarkCollection> qbbz_itemMarks)
        {
            ICBTQBItemMarkDAO itemMarkDAO = this.cbtQBDAOFactory.GetCBTQBItemMarkDAO();

            List<CBT_QB_ITEM_MARK> itemMarks = itemMarkDAO.LoadItemMarksByItemSIDs(itemSIDs, divVal);

            qbbz_itemMarks = new Dictionary<string, ItemMarkCollection>();

            foreach (var entity_itemMark in itemMarks)
            {
                if (!qbbz_itemMarks.ContainsKey(entity_itemMark.ITEM_SID))
                {
                    qbbz_itemMarks.Add(entity_itemMark.ITEM_SID, new ItemMarkCollection());
                }

                var qbbz_itemMark = new ItemMark();
                qbbz_itemMark.SID = entity_itemMark.SID;
                qbbz_itemMark.MarkXml = entity_itemMark.MARK_XML;
                qbbz_itemMark.ItemSID = entity_itemMark.ITEM_SID;
                qbbz_itemMark.SubItemSID = entity_itemMark.SUBITEM_SID;
                qbbz_itemMark.InteractionSID = entity_itemMark.INTERACTION_SID;

                qbbz_itemMarks[entity_itemMark.ITEM_SID].Add(qbbz_itemMark);
            }
        }

        /// <summary>
        /// Runs its steps in a fixed order that later steps depend on. Items come first because
        /// everything else attaches to them. Sub-items go before attributes, since the attribute
        /// step walks SubItems and Interactions. Marks come last, so the mark helpers receive an
        /// item that already has its sub-items. All flags default to true, and the returned list
        /// keeps the order from LoadItemsBySIDs.
        /// </summary>
        public IList<Item> GetItemsBySIDs(IEnumerable<string> itemSIDs, string divVal,
            bool option_loadSubItems = true,
            bool option_loadAttributes = true,
            bool option_loadViewResources = true,
            bool option_loadOtherResources = true
            )
        {
            List<Item> items = null;
            IdentifierList attrSetSIDs = null;
            // Besides the items, this also yields the distinct attribute set SIDs needed by the
            // attribute step further down.
            this.LoadItemsBySIDs(itemSIDs, divVal, out items, out attrSetSIDs);

            if (option_loadSubItems)
            {
                var subitemss = this.LoadSubItemsByItemSIDs(itemSIDs, divVal);
                foreach (Item item in items)
                {
                    // Items with no sub-items are skipped, leaving their SubItems collection
                    // untouched.
                    if (!subitemss.ContainsKey(item.SID))
                    {
                        continue;
                    }

                    foreach (SubItem subItem in subitemss[item.SID])
                    {
                        item.SubItems.Add(subItem);
                    }
                }
            }
            if (option_loadAttributes)
            {
                // A new attribute service is created on each call; it shares this instance's DAO
                // factory.
                var attributeSvc = new QBDPAttributeService(this.cbtQBDAOFactory);
                var attrSets = attributeSvc.GetAttributeSetsByAttrSetSIDs(attrSetSIDs, divVal);

                Dictionary<string, List<AttributeVal>> itemAttrVals = null;
                Dictionary<string, List<AttributeVal>> subItemAttrVals = null;
                Dictionary<string, List<AttributeVal>> interactionAttrVals = null;

                // The three dictionaries are keyed by item SID, sub-item SID and interaction SID
                // respectively, matching the three levels the loop below walks.
                attributeSvc.GetAttributeValsByItemSIDs(itemSIDs, divVal,
                    out itemAttrVals, out subItemAttrVals, out interactionAttrVals);
                foreach (Item qbbz_item in items)
                {
                    // This is a linear search using Identifier.EqualSID. If an item's set is not
                    // among those loaded, the item is skipped completely, so even its attribute
                    // values are not attached.
                    var attrSet = attrSets.Find(attrSet_ => Identifier.EqualSID(attrSet_.SID, qbbz_item.AttributeSet.SID));
                    if (attrSet == null)
                    {
                        continue;
                    }

                    // This fills in the Name that LoadItemsBySIDs left unset when it copied only
                    // the set SID.
                    qbbz_item.AttributeSet.Name = attrSet.Name;

                    var itemDefList = attrSet.GetAttributeDefsByASRApplyType(ASRApplyType.Item);
                    FillAttributeDefs(itemDefList, qbbz_item.Attributes);

                    if (itemAttrVals.ContainsKey(qbbz_item.SID))
                    {
                        FillAttributeVals(itemAttrVals[qbbz_item.SID], qbbz_item.AttributeVals);
                    }

                    foreach (SubItem qbbz_subItem in qbbz_item.SubItems)
                    {
                        // The sub-item and interaction definition lists are looked up again for
                        // every sub-item and every interaction of the same set.
                        var subItemDefList = attrSet.GetAttributeDefsByASRApplyType(ASRApplyType.SubItem);
                        FillAttributeDefs(subItemDefList, qbbz_subItem.Attributes);

                        if (subItemAttrVals.ContainsKey(qbbz_subItem.SID))
                        {
                            FillAttributeVals(subItemAttrVals[qbbz_subItem.SID], qbbz_subItem.AttributeVals);
                        }

                        foreach (Interaction qbbz_interaction in qbbz_subItem.Interactions)
                        {
                            var interactionDefList = attrSet.GetAttributeDefsByASRApplyType(ASRApplyType.Interaction);
                            FillAttributeDefs(interactionDefList, qbbz_interaction.Attributes);

                            if (interactionAttrVals.ContainsKey(qbbz_interaction.SID))
                            {
                                FillAttributeVals(interactionAttrVals[qbbz_interaction.SID], qbbz_interaction.AttributeVals);
                            }
                        }
                    }
                }
            }
            // Resources are grouped per item and appended to item.Resources; items without
            // resources are left as they were.
            if (option_loadViewResources)
            {
                Dictionary<string, List<ItemResource>> itemResources = null;
                this.LoadItemResourcesByItemSIDs(itemSIDs, divVal, out itemResources);

                foreach (Item item in items)
                {
                    if (!itemResources.ContainsKey(item.SID))
                    {
                        continue;
                    }

                    FillItemResources(itemResources[item.SID], item.Resources);
                }
            }
            // Marks are read under the sub-item flag, so passing option_loadSubItems as false also
            // skips marks.
            if (option_loadSubItems)
            {
                Dictionary<string, ItemMarkCollection> itemRsltCollections = null;
                this.LoadItemMarksByItemSIDs(itemSIDs, divVal, out itemRsltCollections);

                foreach (Item item in items)
                {
                    if (!itemRsltCollections.ContainsKey(item.SID))
                    {
                        continue;
                    }

                    IItemMarkCollection qbbz_itemMarks = itemRsltCollections[item.SID];

                    // Each helper returns a collection that replaces the previous one.
                    // CompatibleErrorData therefore works on what BuildItemMarks produced, not on
                    // the raw rows.
                    qbbz_itemMarks = ItemMarkHelper.BuildItemMarks(item, qbbz_itemMarks);
                    qbbz_itemMarks = ItemMarkHelper.CompatibleErrorData(item, qbbz_itemMarks);
                    // An explicit cast: if the helpers return a type that does not implement
                    // ICollection<ItemMark>, it throws InvalidCastException.
                    item.Mark = (ICollection<ItemMark>)qbbz_itemMarks;
                }
            }

            return items;
        }

        /// <summary>
        /// Attaches attribute set names, the set object itself and attribute values to Items
        /// already built by the caller. Set SIDs are read again from the item DAO rather than taken
        /// from the Items. No attribute definitions are filled here. Values are appended, so
        /// running it twice on the same Items duplicates them.
        /// </summary>
        public void InitItemAttributes(IEnumerable<Item> qbbz_items, string divVal)
        {
            // This is a deferred LINQ query. Each DAO call that receives itemSIDs enumerates
            // qbbz_items again.
            IEnumerable<string> itemSIDs = from i in qbbz_items select i.SID;

            ICBTQBItemDAO itemDAO = this.cbtQBDAOFactory.GetCBTQBItemDAO();
            List<string> attrSetSIDs = itemDAO.LoadAttrSetSIDsWithDistinctByItemSIDs(itemSIDs, divVal);

            QBDPAttributeService attributeSvc = new QBDPAttributeService(this.cbtQBDAOFactory);

            var attrSets = attributeSvc.GetAttributeSetsByAttrSetSIDs(attrSetSIDs, divVal);

            Dictionary<string, List<AttributeVal>> itemAttrVals = null;
            Dictionary<string, List<AttributeVal>> subItemAttrVals = null;
            Dictionary<string, List<AttributeVal>> interactionAttrVals = null;

            attributeSvc.GetAttributeValsByItemSIDs(itemSIDs, divVal,
                out itemAttrVals, out subItemAttrVals, out interactionAttrVals);

            foreach (Item qbbz_item in qbbz_items)
            {
                var attrSet = attrSets.Find(attrSet_ => Identifier.EqualSID(attrSet_.SID, qbbz_item.AttributeSet.SID));
                if (attrSet == null)
                {
                    continue;
                }

                qbbz_item.AttributeSet.Name = attrSet.Name;
                // Unlike GetItemsBySIDs, this keeps the whole attribute set object on the Item as
                // well as its name.
                qbbz_item.AttributeSetTag = attrSet;

                // Items, sub-items and interactions with no stored values are skipped, so their
                // AttributeVals keep whatever they already held.
                if (itemAttrVals.ContainsKey(qbbz_item.SID))
                {
                    FillAttributeVals(itemAttrVals[qbbz_item.SID], qbbz_item.AttributeVals);
                }

                foreach (SubItem qbbz_subItem in qbbz_item.SubItems)
                {
                    if (subItemAttrVals.ContainsKey(qbbz_subItem.SID))
                    {
                        FillAttributeVals(subItemAttrVals[qbbz_subItem.SID], qbbz_subItem.AttributeVals);
                    }

                    foreach (Interaction qbbz_interaction in qbbz_subItem.Interactions)
                    {
                        if (interactionAttrVals.ContainsKey(qbbz_interaction.SID))
                        {
                            FillAttributeVals(interactionAttrVals[qbbz_interaction.SID], qbbz_interaction.AttributeVals);
                        }
                    }
                }
            }
        }
    }
}
