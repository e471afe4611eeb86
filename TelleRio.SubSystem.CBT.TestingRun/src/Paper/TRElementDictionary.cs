/*
 * Builds and queries, for one exam paper, the links between its elements (items, sub-items,
 * interactions) and the paper's sections, pages and SN navigation entries. Make copies the paper's
 * SN mappings, walks every section's items to create one SE mapping per item, per sub-item and per
 * interaction, then walks the pages and stamps the matching SE mappings with their page SID. The
 * two lists are private and are filled through the protected Add methods that Make uses. The query
 * methods of ICBTPaperElementQuery then only read these lists, so their answers depend on Make
 * having run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using TelleRio.SubSystem.CBT.Model.Paper;
using TelleRio.SubSystem.CBT.Model.Paper.Page;
using TelleRio.SubSystem.CBT.Model.Paper.SN.Mapping;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Model.Item;
using TelleRio.Biz.Model.Item.Element;
using TelleRio.Biz.Model.Item.Set;
using TelleRio.SubSystem.CBT.Model.Item;
using TelleRio.Biz.Model.Paper.Struct.Item;
using TelleRio.Biz.Model.Paper.Struct.Section;
using TelleRio.Biz.Model.Paper;
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Paper.Page.Set;
using TelleRio.Biz.Model.Paper.Page.Block;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper
{
    /// <summary>
    /// 考试元素词典。
    /// 收集了指定试卷在考试时涉及到的所有元素映射关系。
    /// </summary>
    public class TRElementDictionary : ICBTPaperElementQuery
    {
        /// <summary>
        /// SN mappings taken from the paper, looked up by element path or by item plus interaction.
        /// </summary>
        private SNMappingList SNMappings { get; set; }

        /// <summary>
        /// SE mappings in traversal order (section, item, sub-item, interaction); this order
        /// matters because the Find-based queries return the first match.
        /// </summary>
        private SEMappingList SEMappings { get; set; }

        /// <summary>
        /// Both lists start empty, so queries on a dictionary not built by Make return empty
        /// collections or null.
        /// </summary>
        public TRElementDictionary()
        {
            this.SNMappings = new SNMappingList();
            this.SEMappings = new SEMappingList();
        }

        /// <summary>
        /// 为试卷创建元素词典对象
        /// </summary>
        /// <returns></returns>
        public static TRElementDictionary Make(TRPaper paper)
        {
            TRElementDictionary tr_element_dict = new TRElementDictionary();

            // SN mappings are taken over unchanged; only SE mappings are built below.
            tr_element_dict.AddSNMappings(paper.PaperSNMapping.SNMappings);

            //收集SEMapping信息
            // paper -> section -> item -> subitem -> interaction

            SectionStructList section_structs = paper.PaperStruct.GetAllSectionStructs();
            IntSequence int_seq = IntSequence.Zero();

            foreach(SectionStruct section_struct in section_structs)
            {
                List<ItemStruct> item_structs = new List<ItemStruct>(section_struct.GetItemStructs());
                foreach (ItemStruct item_struct in item_structs)
                {
                    Item item = null;

                    // An item struct that cannot resolve its item throws
                    // ItemStructGetItemNullException; that item is skipped, so it gets no SE
                    // mapping and can never be placed on a page.
                    try {
                        item = item_struct.GetItem();
                    } catch(ItemStructGetItemNullException e)
                    {
                        continue;
                    }

                    Debug.Assert(item != null);

                    // Item-level mapping with CBTItem's empty sub-item and interaction SIDs.
                    // Example: an item with 2 sub-items of 3 interactions each yields 1 + 2 + 6 =
                    // 9 mappings.
                    SEMapping item_se_mapping = new SEMapping(paper.GetSID(), section_struct.GetSID(), item.SID, CBTItem.EmptySubItemSID, CBTItem.EmptyInteractionSID, null);
                    tr_element_dict.AddSEMapping(item_se_mapping);

                    foreach (SubItem subItem in item.SubItems)
                    {
                        SEMapping subItem_se_mapping = new SEMapping(paper.GetSID(), section_struct.GetSID(), item.SID, subItem.SID, CBTItem.EmptyInteractionSID, null);
                        tr_element_dict.AddSEMapping(subItem_se_mapping);

                        foreach (Interaction interaction in subItem.Interactions)
                        {
                            SEMapping interaction_se_mapping = new SEMapping(paper.GetSID(), section_struct.GetSID(), item.SID, subItem.SID, interaction.SID, null);
                            tr_element_dict.AddSEMapping(interaction_se_mapping);
                        }
                    }
                }
            }

            //给已经存在于SEMappings里的SEMapping对象补上页面信息
            IPageSet page_set = paper.PaperPage.GetPageSet();


            //根据试卷页面来设置SEMapping对象的PageSID
            //遍历试卷中的每一页
            foreach (PageBase page in page_set.EnumPages())
            {
                try
                {
                    // Any exception while handling a page is caught per page, so a failing page is
                    // only written to debug output and skipped, its mappings keep their earlier
                    // PageSID, and later pages are still processed.
                    SectionStruct pagestruct_section_struct = paper.PaperRelation.SectionPageRelation.GetSectionStruct(page.GetSID(), section_structs, page_set);
                    ItemList items = pagestruct_section_struct.GetItems();

                    //遍历页面下所有的题目块
                    foreach (PageItemBlock item_block in page.GetItemBlocks())
                    {
                        // Item blocks whose reference resolves to no item in the page's section
                        // are skipped.
                        Item item = item_block.ItemRefer.GetReferItem(items);
                        if (item == null)
                        {
                            continue;
                        }

                        //把当前页面SID关联到SEMapping里相关的题目
                        int tmp_reuslt = tr_element_dict.SetSEMappingPageSIDWithItem(page.GetSID(), item.SID);
                        
                        //获取该页面所有小题
                        SubItemList subitems = new SubItemList(item.SubItems).GetSubItemsByItemViewSeq(item_block.ItemViewSeq);
                        
                        //遍历页面下所有的小题
                        foreach (SubItem subitem in subitems)
                        {

                            //把当前页面SID关联到SEMapping里相关的小题
                            tmp_reuslt = tr_element_dict.SetSEMappingPageSIDWithAllSubItems(page.GetSID(), item.SID, subitem.SID);
                        }
                    }
                }
                catch (System.Exception exc)
                {
                    Debug.WriteLine(String.Format("item_out:{0}", exc.Message));
                }

            }

            //输出调试信息
            TRElementDictionary.PrintSEMappings(tr_element_dict.SEMappings);
            TRElementDictionary.PrintSNMappings(tr_element_dict.SNMappings);

            return tr_element_dict;
        }

        /// <summary>
        /// 输出SE映射对象信息
        /// </summary>
        /// <param name="seMappings"></param>
        private static void PrintSEMappings(IEnumerable<SEMapping> seMappings)
        {
            foreach(SEMapping to_be_print in seMappings)
            {
                Debug.WriteLine(String.Format("paper:{0} section:{1} item:{2} subitem:{3} interaction:{4} page:{5}", to_be_print.PaperSID, to_be_print.SectionSID, to_be_print.ItemElementPath.Item, to_be_print.ItemElementPath.SubItem, to_be_print.ItemElementPath.Interaction, to_be_print.PageSID));
            }
        }

        /// <summary>
        /// 输出SN映射对象信息
        /// </summary>
        /// <param name="snMappings"></param>
        private static void PrintSNMappings(IEnumerable<SNMapping> snMappings)
        {
            foreach (SNMapping to_be_print in snMappings)
            {
                Debug.WriteLine(String.Format("item:{0} subitem:{1} interaction:{2} sn:{3}", to_be_print.ItemElementPath.Item, to_be_print.ItemElementPath.SubItem, to_be_print.ItemElementPath.Interaction, to_be_print.SNNavText));
            }
        }

        /// <summary>
        /// 添加可选的SN映射对象集合
        /// </summary>
        /// <param name="snMappings"></param>
        protected void AddSNMappings(IEnumerable<SNMapping> snMappings)
        {
            // Appends without any duplicate check.
            this.SNMappings.AddRange(snMappings);
        }

        /// <summary>
        /// 添加可选的SE映射对象
        /// </summary>
        /// <param name="mapping"></param>
        protected void AddSEMapping(SEMapping mapping)
        {
            // The null check is a Debug.Assert only; duplicates are not checked.
            Debug.Assert(mapping != null);
            
            this.SEMappings.Add(mapping);
        }

        ////===================================================
        //// 设置SEMappings对象的PageSID属性
        ////===================================================

        protected int SetSEMappingPageSIDWithItem(string pageSID, string itemSID)
        {
            // Matches only the item-level mapping of itemSID (no sub-item, no interaction) and
            // returns how many mappings were changed.
            int resultCount = 0;

            foreach(SEMapping mapping in this.SEMappings)
            {
                if (mapping.ItemElementPath.EqualsItem(itemSID) && 
                    !mapping.ExistsSubItem() && 
                    !mapping.ExistsInteraction())
                {
                    mapping.PageSID = pageSID;
                    ++resultCount;
                }
            }

            return resultCount;
        }

        /// <summary>
        /// Tags every mapping of the item (item, all sub-items, all interactions), overwriting any
        /// page set before, and returns the count.
        /// </summary>
        protected int SetSEMappingPageSIDWithAllItems(string pageSID, string itemSID)
        {
            int resultCount = 0;

            foreach (SEMapping mapping in this.SEMappings)
            {
                if (mapping.ItemElementPath.EqualsItem(itemSID))
                {
                    mapping.PageSID = pageSID;
                    ++resultCount;
                }
            }

            return resultCount;
        }

        /// <summary>
        /// Tags only the sub-item-level mapping, leaving that sub-item's interaction mappings
        /// unchanged.
        /// </summary>
        protected int SetSEMappingPageSIDWithSubItem(string pageSID, string itemSID, string subItemSID)
        {
            int resultCount = 0;

            foreach (SEMapping mapping in this.SEMappings)
            {
                if (mapping.ItemElementPath.EqualsItem(itemSID) && 
                    mapping.ItemElementPath.EqualsSubItem(subItemSID) &&
					!mapping.ExistsInteraction())
                {
                    mapping.PageSID = pageSID;
                    ++resultCount;
                }
            }

            return resultCount;
        }

        /// <summary>
        /// Tags the sub-item mapping plus all its interaction mappings; a sub-item with 3
        /// interactions returns 4.
        /// </summary>
        protected int SetSEMappingPageSIDWithAllSubItems(string pageSID, string itemSID, string subItemSID)
        {
            int resultCount = 0;

            foreach (SEMapping mapping in this.SEMappings)
            {
                if (mapping.ItemElementPath.EqualsItem(itemSID) && 
                    mapping.ItemElementPath.EqualsSubItem(subItemSID))
                {
                    mapping.PageSID = pageSID;
                    ++resultCount;
                }
            }

            return resultCount;
        }

        #region ICBTPaperElementQuery 成员

        /// <summary>
        /// 根据页面SID，查找试卷结构SID
        /// </summary>
        /// <param name="pageSID"></param>
        /// <returns></returns>
        public string SelectSectionSIDByPageSID(string pageSID)
        {
            // First mapping in list order whose PageSID equals pageSID, compared with
            // case-sensitive String.Equals; a null pageSID matches the first mapping whose PageSID
            // is null.
            SEMapping mapping = this.SEMappings.Find(
                delegate(SEMapping item)
                {
                    return String.Equals(item.PageSID, pageSID);
                });

            return mapping == null ? null : mapping.SectionSID;
        }

        /// <summary>
        /// 根据试卷结构SID，查找页面SID集合。
        /// 如有相同则只返回第一个，并保证页面SID集合无重复。
        /// </summary>
        /// <param name="sectionSID"></param>
        /// <returns></returns>
        public IdentifierList SelectPageSIDsBySectionSID(string sectionSID)
        {
            IdentifierList pageSIDs = new IdentifierList();

            foreach (SEMapping mapping in this.SEMappings)
            {
                // Page SIDs come out in order of first occurrence in the list, each once.
                if (String.Equals(mapping.SectionSID, sectionSID) && 
                    !(pageSIDs.Contains(mapping.PageSID)))
                {
                    pageSIDs.Add(mapping.PageSID);
                }
            }

            return pageSIDs;
        }

        /// <summary>
        /// 查询SEMapping对象集合
        /// </summary>
        /// <returns></returns>
        public IEnumerable<SEMapping> SelectSEMappings()
        {
            // Returns the internal list itself, so changes made through it change this dictionary.
            return this.SEMappings;
        }

        /// <summary>
        /// 根据交互ID，查找SE映射对象
        /// </summary>
        /// <param name="interactionSID"></param>
        /// <returns></returns>
        public SEMapping SelectSEMappingByInteractionSID(string interactionSID)
        {
            return this.SEMappings.GetSEMappingByInteractionSID(interactionSID);
        }

        /// <summary>
        /// 根据考试结构SID和页面SID，查找包含所有元素信息的SE映射对象集合
        /// </summary>
        /// <param name="sectionSID"></param>
        /// <param name="pageSID"></param>
        /// <returns></returns>
        public SEMappingList SelectSEMappingsWithFull(string sectionSID, string pageSID)
        {
            SEMappingList results = new SEMappingList();

            foreach (SEMapping mapping in this.SEMappings)
            {
                // Compares with Identifier.EqualSID rather than String.Equals and keeps only
                // mappings for which ExistsAll holds, as the summary's "all element information"
                // requires.
                if (Identifier.EqualSID(mapping.SectionSID, sectionSID) && 
                    Identifier.EqualSID(mapping.PageSID, pageSID) &&
                    mapping.ExistsAll())
                {
                    results.Add(mapping);
                }
            }

            return results;
        }

        /// <summary>
        /// 根据页面SID集合，查找包含所有元素信息的SE映射对象集合，字典的健是页面SID
        /// </summary>
        /// <param name="pageSIDs"></param>
        /// <returns></returns>
        public Dictionary<string, SEMappingList> SelectSEMappingsByPageSIDsWithFull(IdentifierList pageSIDs)
        {
            Dictionary<string, SEMappingList> dictionaryResult = new Dictionary<string, SEMappingList>();
            
            foreach (SEMapping mapping in this.SEMappings)
            {
                if (pageSIDs.ContainsSID(mapping.PageSID) && mapping.ExistsAll())
                {
                    // A page gets a key only once it has a full mapping, so callers must check
                    // ContainsKey instead of expecting an empty list for every requested page.
                    if (!dictionaryResult.ContainsKey(mapping.PageSID))
                    {
                        dictionaryResult.Add(mapping.PageSID, new SEMappingList());
                    }

                    dictionaryResult[mapping.PageSID].Add(mapping);
                }
            }

            return dictionaryResult;
        }

        /// <summary>
        /// 根据页面SID集合，查找题目元素路径集合，字典的健是页面SID
        /// </summary>
        /// <param name="pageSIDs"></param>
        /// <returns></returns>
        public PageItemElementPathsDictionary SelectItemElementPathsByPageSIDs(IEnumerable<string> pageSIDs)
        {
            PageItemElementPathsDictionary items = new PageItemElementPathsDictionary();

            foreach(string pageSID in pageSIDs)
            {
                // SetItemElementPaths is called for every requested page, including pages that
                // have no paths.
                items.SetItemElementPaths(pageSID, this.SEMappings.GetItemElementPathsByPageSID(pageSID));
            }

            return items;
        }

        /// <summary>
        /// 根据页面SID，查找题目元素路径集合
        /// </summary>
        /// <param name="pageSID"></param>
        /// <returns></returns>
        public ItemElementPathList SelectItemElementPathsByPageSID(string pageSID)
        {
            return SEMappings.GetItemElementPathsByPageSID(pageSID);
        }

        /// <summary>
        /// 根据页面SID，查找题目SID集合
        /// </summary>
        /// <param name="pageSID"></param>
        /// <returns></returns>
        public IdentifierList SelectItemSIDsByPageSID(string pageSID)
        {
            IdentifierList itemSIDs = new IdentifierList();
            
            ItemElementPathList itemElementPaths = this.SelectItemElementPathsByPageSID(pageSID);

            foreach (ItemElementPath itemElementPath in itemElementPaths)
            {
                // Deduplicates item SIDs in first-seen order, so a page holding item-, sub-item-
                // and interaction-level paths of one item yields that item once.
                if (!itemSIDs.Contains(itemElementPath.Item))
                {
                    itemSIDs.Add(itemElementPath.Item);
                }
            }

            return itemSIDs;
        }

        /// <summary>
        /// 根据题目元素路径SID，查找页面SID
        /// </summary>
        /// <param name="itemElementPath"></param>
        /// <returns></returns>
        public string SelectPageSIDByItemElementPath(ItemElementPath itemElementPath)
        {
            // Null when no SE mapping matches the path.
            SEMapping mapping = this.SEMappings.GetSEMappingByItemElementPath(itemElementPath);

            return mapping == null ? null : mapping.PageSID;
        }

        /// <summary>
        /// 根据页面SID查找元素SN映射
        /// </summary>
        /// <param name="pageSID"></param>
        /// <returns></returns>
        public SNMappingList SelectSNMappingsByPageSID(string pageSID)
        {
            SNMappingList results = new SNMappingList();
            
            List<ItemElementPath> itemElementPaths = this.SelectItemElementPathsByPageSID(pageSID);

            //在所有已关联的列表中查找SN映射
            foreach (ItemElementPath itemElementPath in itemElementPaths)
            {
                // Paths with no SN mapping are dropped, so the result can be shorter than the
                // page's path list.
                SNMapping snMapping = this.SNMappings.GetSNMappingByPath(itemElementPath);

                if (snMapping != null)
                {
                    results.Add(snMapping);
                }
            }

            return results;
        }

        /// <summary>
        /// 根据题目SID和交互ID，查找SN映射
        /// </summary>
        /// <param name="itemSID"></param>
        /// <param name="interactionSID"></param>
        /// <returns></returns>
        public SNMapping SelectSNMappingByItemAndInteraction(string itemSID, string interactionSID)
        {
            SNMappingList results = new SNMappingList();

            foreach (SNMapping snMapping in this.SNMappings)
            {
                // Returns the first interaction-level SN in list order matching both SIDs; the
                // sub-item is not compared, and null means no match.
                if (snMapping.IsInteractionSN() && 
                    snMapping.ItemElementPath.EqualsItem(itemSID) && 
                    snMapping.ItemElementPath.EqualsInteraction(interactionSID))
                {
                    return snMapping;
                }
            }

            return null;
        }

        public IdentifierList SelectPageSIDsWithDistinctByItemSID(string itemSID)
        {
            IdentifierList pageSIDs = new IdentifierList();

            foreach (SEMapping mapping in this.SEMappings)
            {
                // Distinct page SIDs over all mappings of the item, in first-seen order; an item
                // split over several pages yields several SIDs.
                if (mapping.ItemElementPath.EqualsItem(itemSID) &&
                    !pageSIDs.ContainsSID(mapping.PageSID))
                {
                    pageSIDs.Add(mapping.PageSID);
                }
            }

            return pageSIDs;
        }
        #endregion
    }
}
