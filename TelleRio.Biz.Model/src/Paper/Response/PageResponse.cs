/*
 * Holds one submitted answer for a paper page: its SID, page reference, time spent, submit time
 * and reason, check code, and a list of answer entries. Constructors and static factories fill
 * these fields. The overloads that take no sid call MakeSID. Every constructor chains to the
 * parameterless one, so Entries starts as an empty list. Entries can be appended, replaced,
 * enumerated or grouped by their Item key. InitPREntriesBinding and ClearPREntriesBinding set or
 * clear each entry's back-reference to this response. Adding entries does not set that link, so
 * binding must be run again after the list changes.
 */
using System;
using System.Collections.Generic;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper.Response
{
    /// <summary>
    /// 书卷单元回答
    /// </summary>
    public class PageResponse {

        public PageResponse() {
            // Every constructor reaches this through : this(), so Entries starts non-null. The
            // public setter can still replace the list afterwards.
            this.Entries = new PageResponseEntryList();
        }

        public PageResponse(string page, TimeValue duration) : this() {
            this.SID = MakeSID();
            this.Page = page;
            this.Duration = duration;
            // DateTime.Now records local time at construction. Use the overload that takes
            // submitTime to keep a given time.
            this.SubmitTime = DateTime.Now;
        }

        public PageResponse(string page, TimeValue duration, DateTime submitTime) : this() {
            this.SID = MakeSID();
            this.Page = page;
            this.Duration = duration;
            this.SubmitTime = submitTime;
        }

        public PageResponse(string sid, string page, TimeValue duration, DateTime submitTime) : this() {
            this.SID = sid;
            this.Page = page;
            this.Duration = duration;
            this.SubmitTime = submitTime;
        }

        public static string MakeSID() {
            return TelleRio.Infrastructure.DataType.SIDObject.NewSID();
        }

        public static PageResponse MakeWithSID(string pageResponseSID) {
            // Only SID is set here. Page, Duration and SubmitReason keep their defaults and
            // Entries is empty.
            return new PageResponse() { SID = pageResponseSID };
        }

        public static bool IsEmpty(PageResponse obj) {
            // IsEmpty and IsResponsed are opposites that test only for null. A response with no
            // entries still counts as responded.
            return obj == null;
        }

        public static bool IsResponsed(PageResponse obj) {
            return obj != null;
        }


        public static PageResponse MakeFromEntries(PageResponseEntryList pageResponseEntries) {
            PageResponse pr = new PageResponse();
            // Entries are copied into the new list one by one, so later changes to the passed
            // collection do not show up. SID stays null because MakeSID is not called.
            pr.InitPageResponseEntries(pageResponseEntries);
            return pr;
        }

        public static PageResponse MakeWithStatUsage(string sid, string page, float duration, DateTime submitTime, string submitReason) {
            // The float duration is converted with TimeValue.FromStandard before the four-argument
            // constructor runs. The caller's sid is kept and no new one is made.
            return new PageResponse(sid, page, TimeValue.FromStandard(duration), submitTime) { SubmitReason = submitReason };
        }

        /// <summary>
        /// 全球唯一标识符
        /// </summary>
        public string SID { get; set; }

        /// <summary>
        /// 书卷单元SID
        /// 即本响应对应的书卷中的单元或回应对应的页面
        /// </summary>
        public string Page { get; set; }


        /// <summary>
        /// 书卷单元花费的时间
        /// </summary>
        public TimeValue Duration { get; set; }

        /// <summary>
        /// 书卷单元提交时间
        /// </summary>
        public DateTime SubmitTime { get; set; }

        /// <summary>
        /// 提交原因
        /// </summary>
        public string SubmitReason { get; set; }

        /// <summary>
        /// 书卷单元响应的校验码
        /// </summary>
        public string CheckCode { get; set; }

        /// <summary>
        /// 附属的回答明细集合
        /// </summary>
        public PageResponseEntryList Entries {get;set;}

        /// <summary>
        /// 添加回答明细项
        /// </summary>
        /// <param name="entry"></param>
        public void AddPageResponseEntry(PageResponseEntry entry) {
            this.Entries.Add(entry);
        }

        /// <summary>
        /// 添加回答明细集合
        /// </summary>
        /// <param name="entries"></param>
        public void AddPageResponseEntries(IEnumerable<PageResponseEntry> entries) {
            // A null entries argument throws when the loop enumerates it. Null elements are passed
            // on to Entries.Add unchanged.
            foreach (var entry in entries) {
                this.AddPageResponseEntry(entry);
            }
        }

        /// <summary>
        /// 初始化回答明细集合
        /// </summary>
        /// <param name="entries"></param>
        public void InitPageResponseEntries(IEnumerable<PageResponseEntry> entries) {
            // Clearing first makes this a replacement rather than an append. Passing this.Entries
            // itself clears the source before it is read, which leaves the list empty.
            this.Entries.Clear();
            foreach (var entry in entries) {
                this.Entries.Add(entry);
            }
        }

        /// <summary>
        /// 枚举回答明细集合
        /// </summary>
        /// <returns></returns>
        public IEnumerable<PageResponseEntry> EnumPageResponseEntries() {
            // Returns the stored list itself, not a copy.
            return this.Entries;
        }

        /// <summary>
        /// 将回答明细集合按题目的标识符(SID)进行分组
        /// 返回以题目标识符(SID)为键的回答明细动态数组字典
        /// </summary>
        /// <returns></returns>
        public CollectionDictionary<string, PageResponseEntry> GroupResponseEntrieByItem() {
            // Each entry is added in list order under its Item value, so the key set comes from
            // the entries' Item fields.
            CollectionDictionary<string, PageResponseEntry> rt = new CollectionDictionary<string, PageResponseEntry>();
            foreach (PageResponseEntry entry in this.EnumPageResponseEntries()) {
                rt.Add(entry.Item, entry);
            }
            return rt;
        }

        public bool EqualsSID(string pageResponseSID) {
            // SID and Page comparisons go through Identifier.EqualSID instead of plain string
            // equality.
            return Identifier.EqualSID(this.SID, pageResponseSID);
        }

        public bool EqualsPage(string page) {
            return Identifier.EqualSID(this.Page, page);
        }

        /// <summary>
        /// 是否计时
        /// </summary>
        /// <returns></returns>
        public bool IsCostDurations() {
            // A response counts as timed when TimeValue.IsZero reports that Duration is not zero.
            return !TimeValue.IsZero(this.Duration);
        }

        public void InitPREntriesBinding() {
            foreach (PageResponseEntry entry in this.EnumPageResponseEntries()) {
                // Only the entries in the list at this moment are bound. Entries added later
                // through AddPageResponseEntry stay unbound until this runs again.
                entry.PageResponse = this;
            }
        }

        public void ClearPREntriesBinding() {
            foreach (PageResponseEntry entry in this.EnumPageResponseEntries()) {
                // Undoes the binding for the entries currently in the list. Entries that were
                // removed or replaced earlier keep their link.
                entry.PageResponse = null;
            }
        }

    }

}
