/*
 * Converts exam page responses and their answer entries between model objects and database
 * records, in both directions. Loading builds the page response from its record and then its
 * entries. Each entry is linked back to its page response through an ObjectPageResponseSource,
 * which matches the entry's PAGE_RESPONSE key. Saving uses the page response's SID as the entries'
 * foreign key and stores the duration in milliseconds.
 */
using System;
using System.Collections.Generic;

using TelleRio.Biz.Model.Paper.Response;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.DAL.Entity;

namespace TelleRio.SubSystem.CBT.DAL.Adaption
{
    /// <summary>
    /// CBT考试卷页面作答工厂：页面作答及其条目与数据库对象之间的类型转换。
    /// 作答内容在数据库对象中以DES加密保存（见CBT_TR_AAP_PAGE_RESPONSE_ENTRY）。
    /// </summary>
    public static class CBTTRAAPPageResponseFactory
    {
        public static PageResponse MakePageResponseFromEntity(CBT_TR_AAP_PAGE_RESPONSE entity)
        {
            if (entity == null) return null;

            // The record's HASHCODE is carried into CheckCode, and MakeEntiryFromPageResponse
            // writes it back.
            PageResponse pageResponse = PageResponse.MakeWithStatUsage(entity.SID, entity.PAGE, entity.DURATION,
                entity.SUBMIT_TIME, entity.SUBMIT_REASON);
            pageResponse.CheckCode = entity.HASHCODE;
            return pageResponse;
        }

        public static PageResponseList MakePageResponsesFromEntities(IEnumerable<CBT_TR_AAP_PAGE_RESPONSE> entities)
        {
            PageResponseList pageResponses = new PageResponseList();
            foreach (CBT_TR_AAP_PAGE_RESPONSE entity in entities)
            {
                // A null record in the sequence yields a null element in the list.
                pageResponses.Add(MakePageResponseFromEntity(entity));
            }
            return pageResponses;
        }

        /// <summary>
        /// 页面作答及其全部条目。
        /// </summary>
        public static PageResponse MakeFullPageResponseFromEntity(CBT_TR_AAP_PAGE_RESPONSE entity, IEnumerable<CBT_TR_AAP_PAGE_RESPONSE_ENTRY> entryEntities)
        {
            PageResponse pageResponse = MakePageResponseFromEntity(entity);
            // Entries are built only when the record exists, so a null record returns null without
            // reading entryEntities.
            if (pageResponse != null)
            {
                // The source holds this page response, so each entry whose PAGE_RESPONSE matches
                // its SID is linked back to it; other entries get no page response.
                pageResponse.AddPageResponseEntries(MakePageResponseEntriesFromEntities(entryEntities, new ObjectPageResponseSource(pageResponse)));
            }
            return pageResponse;
        }

        public static CBT_TR_AAP_PAGE_RESPONSE MakeEntiryFromPageResponse(PageResponse pageResponse, string applyAssessmentPaper)
        {
            // A missing duration is stored as NaN, the TimeValue empty marker; otherwise the value
            // is stored in milliseconds, so 2 Minute becomes 120000.
            return new CBT_TR_AAP_PAGE_RESPONSE(pageResponse.SID, applyAssessmentPaper, pageResponse.Page,
                pageResponse.Duration == null ? TimeValue.Empty.ToStandard() : pageResponse.Duration.ToStandard(),
                pageResponse.SubmitTime, pageResponse.SubmitReason, pageResponse.CheckCode);
        }

        /// <summary>
        /// 条目对象所属的页面作答由source按条目的PAGE_RESPONSE查得；source为空时不设置。
        /// </summary>
        public static PageResponseEntry MakePageResponseEntryFromEntity(CBT_TR_AAP_PAGE_RESPONSE_ENTRY entity, IPageResponseSource source = null)
        {
            // The stored content is decrypted here, while display text and parameters are taken as
            // stored.
            PageResponseEntry entry = new PageResponseEntry(entity.ITEM, entity.SUBITEM, entity.INTERACTION,
                new PageResponseAnswer(entity.GetAnswerContentWithDESDecrypt(), entity.ANSWER_DISPLAY, entity.ANSWER_PARAMETERS));
            if (source != null)
            {
                // Gets null when the source does not hold the referenced page response.
                entry.PageResponse = source.GetPageResponseBySID(entity.PAGE_RESPONSE);
            }
            return entry;
        }

        public static PageResponseEntryList MakePageResponseEntriesFromEntities(IEnumerable<CBT_TR_AAP_PAGE_RESPONSE_ENTRY> entities, IPageResponseSource source = null)
        {
            PageResponseEntryList entries = new PageResponseEntryList();
            foreach (CBT_TR_AAP_PAGE_RESPONSE_ENTRY entity in entities)
            {
                entries.Add(MakePageResponseEntryFromEntity(entity, source));
            }
            return entries;
        }

        public static CBT_TR_AAP_PAGE_RESPONSE_ENTRY MakeEntityFromPageResponseEntry(PageResponseEntry entry, PageResponse pageResponse)
        {
            // An entry without an answer is saved with a default answer object.
            PageResponseAnswer answer = entry.Answer ?? new PageResponseAnswer();
            // The foreign key comes from the pageResponse argument, not from entry.PageResponse,
            // and the answer state is stored as an integer.
            return new CBT_TR_AAP_PAGE_RESPONSE_ENTRY(pageResponse.SID, entry.Item, entry.SubItem, entry.Interaction,
                answer.Content, answer.Display, answer.Parameters,
                ResponseAnswerState.ConvertToInteger(PageResponseEntry.GetAnswerState(entry)));
        }

        public static List<CBT_TR_AAP_PAGE_RESPONSE_ENTRY> MakeEntitiesFromPageResponseEntries(IEnumerable<PageResponseEntry> entries, PageResponse pageResponse)
        {
            List<CBT_TR_AAP_PAGE_RESPONSE_ENTRY> entities = new List<CBT_TR_AAP_PAGE_RESPONSE_ENTRY>();
            foreach (PageResponseEntry entry in entries)
            {
                entities.Add(MakeEntityFromPageResponseEntry(entry, pageResponse));
            }
            return entities;
        }
    }

    /// <summary>
    /// 只含一个页面作答的页面作答来源；PageResponse可在转换不同作答的条目之间改指。
    /// </summary>
    public class ObjectPageResponseSource : IPageResponseSource
    {
        public ObjectPageResponseSource(PageResponse pageResponse)
        {
            PageResponse = pageResponse;
        }

        public PageResponse PageResponse { get; set; }

        public PageResponse GetPageResponseBySID(string pageResponseSID)
        {
            // Null when no page response is held or its SID does not match, so entries of other
            // page responses are left unlinked.
            return PageResponse != null && PageResponse.EqualsSID(pageResponseSID) ? PageResponse : null;
        }
    }
}
