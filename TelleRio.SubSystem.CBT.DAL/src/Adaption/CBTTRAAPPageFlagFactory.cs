/*
 * Converts page flag entries between the database row type and the domain PageFlagEntry, in both
 * directions, one at a time or as collections. Each collection method loops over its input and
 * calls the matching single-item converter for every element. Writing to the database needs the
 * owning paper SID passed in, because the domain entry does not carry it. Item, subitem and
 * interaction come from ItemElementPath. State is cast between the FlagStateValue enum and an
 * Int32 column, with no range check in either direction.
 */
using System;
using System.Collections.Generic;

using TelleRio.Biz.Model.Paper.Flag;
using TelleRio.SubSystem.CBT.DAL.Entity;

namespace TelleRio.SubSystem.CBT.DAL.Adaption
{
    /// <summary>
    /// CBT考试卷页旗帜条目工厂：类型转换。
    /// </summary>
    public static class CBTTRAAPPageFlagFactory
    {
        /// <summary>
        /// 将考试卷页旗帜条目数据库对象转换为考试卷页旗帜条目对象。
        /// </summary>
        /// <param name="entity_PageFlagEntry">测试运行考试卷页旗帜条目数据库对象</param>
        /// <returns>考试卷页旗帜条目对象，转换失败返回null</returns>
        public static PageFlagEntry MakePageFlagEntryFromEntity(CBT_TR_AAP_PAGE_FLAG_ENTRY entity_PageFlagEntry)
        {
            //判断源是否为空
            if (entity_PageFlagEntry == null) return null;

            //返回对象
            return new PageFlagEntry(entity_PageFlagEntry.PAGE,
                entity_PageFlagEntry.ITEM,
                entity_PageFlagEntry.SUBITEM,
                entity_PageFlagEntry.INTERACTION,
                (FlagState.FlagStateValue)entity_PageFlagEntry.STATE,
                entity_PageFlagEntry.PARAMETERS);
        }

        /// <summary>
        /// 将考试卷页旗帜条目数据库对象集合转换为考试卷页旗帜条目对象集合。
        /// </summary>
        /// <param name="entity_PageFlagEntries">测试运行考试卷页旗帜条目数据库对象集合</param>
        /// <returns>考试卷页旗帜条目对象集合，转换失败返回null</returns>
        public static PageFlagEntryList MakePageFlagEntriesFromEntities(IEnumerable<CBT_TR_AAP_PAGE_FLAG_ENTRY> entity_PageFlagEntries)
        {
            //判断源是否为空
            if (entity_PageFlagEntries == null) return null;

            //返回对象集合
            PageFlagEntryList pageFlagEntries = new PageFlagEntryList();
            //添加对象
            foreach (CBT_TR_AAP_PAGE_FLAG_ENTRY entitiy_pageFlagEntry in entity_PageFlagEntries)
            {
                // A null element converts to null and is still added, so the list always has as
                // many entries as the input. An empty input gives an empty list, not null.
                pageFlagEntries.Add(MakePageFlagEntryFromEntity(entitiy_pageFlagEntry));
            }

            //返回对象集合
            return pageFlagEntries;
        }

        /// <summary>
        /// 将考试卷页旗帜条目对象转换为考试卷页旗帜条目数据库对象
        /// </summary>
        /// <param name="pageFlagEntry">考试卷页旗帜条目对象</param>
        /// <param name="applyAssessmentPaper">考试卷所属</param>
        /// <returns>考试卷页旗帜条目数据库对象，转换失败返回null</returns>
        public static CBT_TR_AAP_PAGE_FLAG_ENTRY MakeEntityFromPageFlagEntry(PageFlagEntry pageFlagEntry, String applyAssessmentPaper)
        {
            //判断源是否为空
            if (pageFlagEntry == null || applyAssessmentPaper == null) return null;

            //返回对象
            return  new CBT_TR_AAP_PAGE_FLAG_ENTRY(
                applyAssessmentPaper,
                pageFlagEntry.ItemElementPath.Item,
                pageFlagEntry.ItemElementPath.SubItem,
                pageFlagEntry.ItemElementPath.Interaction,
                pageFlagEntry.Page,
                (Int32)pageFlagEntry.State,
                pageFlagEntry.Parameters
                );
        }

        /// <summary>
        /// 将考试卷页旗帜条目对象集合转换为考试卷页旗帜条目数据库对象集合
        /// </summary>
        /// <param name="pageFlagEntries">考试卷页旗帜条目对象集合</param>
        /// <param name="applyAssessmentPaper">考试卷所属</param>
        /// <returns>考试卷页旗帜条目数据库对象集合，转换失败返回null</returns>
        public static List<CBT_TR_AAP_PAGE_FLAG_ENTRY> MakeEntitiesFromPageFlagEntries(IEnumerable<PageFlagEntry> pageFlagEntries, String applyAssessmentPaper)
        {
            //判断源是否为空
            if (pageFlagEntries == null || applyAssessmentPaper == null) return null;

            //返回对象集合
            List<CBT_TR_AAP_PAGE_FLAG_ENTRY> entity_PageFlagEntries = new List<CBT_TR_AAP_PAGE_FLAG_ENTRY>();
            //添加对象
            foreach (PageFlagEntry pageFlagEntry in pageFlagEntries)
            {
                // Every entity gets the same applyAssessmentPaper, so all rows in the result
                // belong to one paper. A null paper returns null for the whole call before this
                // loop runs, and a null element is added as a null entity.
                entity_PageFlagEntries.Add(MakeEntityFromPageFlagEntry(pageFlagEntry, applyAssessmentPaper));
            }

            //返回对象
            return entity_PageFlagEntries;
        }
    }
}
