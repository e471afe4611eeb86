/*
 * Carries a batch of answers between the page view and the host as JSON, and converts them to and
 * from the business answer model. Because of opt-in serialization, only members marked
 * JsonProperty are written or read. MakePageResponseEntry and MakePageResponseEntries turn flat
 * PageResponseItem records into PageResponseEntry objects, wrapping answer, display and parameters
 * in a PageResponseAnswer. MakePageResponseItem and MakePageResponseItems go the other way and
 * also fill State from the answer's state. Page and State are never read when building entries,
 * and the reverse conversion never sets Page.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TelleRio.Biz.Model.Paper.Response;

namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display.Notify
{
    /// <summary>
    /// 作答相应调用通知。
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class PageResponseInvokeNotify : InvokeNotify
    {
        /// <summary>
        /// Notify家族标识。
        /// </summary>
        public const string INVOKE_NOTIFY_FAMILY = "PageResponseInvokeNotify";

        /// <summary>
        /// 作答项序列。
        /// </summary>
        [JsonProperty]
        public List<PageResponseItem> PageResponseItems;

        /// <summary>
        /// 判断指定家族与其是否匹配。
        /// </summary>
        /// <param name="family">指定家族。</param>
        /// <returns>是否匹配。</returns>
        public static bool MatchInvokeNotify(string family)
        {
            // String.Equals compares ordinally and is case-sensitive, so a null family or one that
            // differs only in case gives false.
            return String.Equals(family, INVOKE_NOTIFY_FAMILY);
        }

        /// <summary>
        /// 作答项转换为作答项条目。
        /// </summary>
        /// <param name="pageResponseItem">作答项。</param>
        /// <returns>作答项条目。</returns>
        public static PageResponseEntry MakePageResponseEntry(PageResponseItem pageResponseItem)
        {
            // Page and State are dropped here, so converting an item to an entry and back keeps
            // only Item, SubItem, Interaction, Answer, Display and Parameters plus a freshly
            // derived State; a null item throws NullReferenceException.
            return new PageResponseEntry(pageResponseItem.Item, pageResponseItem.SubItem, pageResponseItem.Interaction,
                new PageResponseAnswer(pageResponseItem.Answer, pageResponseItem.Display, pageResponseItem.Parameters));
        }

        /// <summary>
        /// 作答项序列转换为作答项条目序列。
        /// </summary>
        /// <param name="pageResponseItems">作答项序列。</param>
        /// <returns>作答项条目序列。</returns>
        public static PageResponseEntryList MakePageResponseEntries(List<PageResponseItem> pageResponseItems)
        {
            // The new list keeps the input order one to one; an empty input gives an empty list,
            // and a null input throws when the foreach starts.
            PageResponseEntryList pageResponseEntryList = new PageResponseEntryList();
            foreach (PageResponseItem pageResponseItem in pageResponseItems)
            {
                pageResponseEntryList.Add(MakePageResponseEntry(pageResponseItem));
            }
            return pageResponseEntryList;
        }

        /// <summary>
        /// 作答项条目转换为作答项。
        /// </summary>
        /// <param name="pageResponseEntry">作答项条目。</param>
        /// <returns>作答项。</returns>
        public static PageResponseItem MakePageResponseItem(PageResponseEntry pageResponseEntry)
        {
            // State is derived in three steps: GetAnswerState on the answer,
            // ResponseAnswerState.ConvertToInteger, then Convert.ToString; if the integer were 2
            // the State field would read "2"; Answer must not be null, and Page stays
            // String.Empty.
            return new PageResponseItem(pageResponseEntry.Item, pageResponseEntry.SubItem, pageResponseEntry.Interaction,
                pageResponseEntry.Answer.Content, pageResponseEntry.Answer.Display, 
                pageResponseEntry.Answer.Parameters, (
                Convert.ToString(ResponseAnswerState.ConvertToInteger(
                pageResponseEntry.Answer.GetAnswerState()))));
        }

        /// <summary>
        /// 作答项条目序列转换为作答项序列。
        /// </summary>
        /// <param name="pageResponseEntries">作答项条目序列。</param>
        /// <returns>作答项序列。</returns>
        public static List<PageResponseItem> MakePageResponseItems(IPageResponseEntryCollection pageResponseEntries)
        {
            // Items come out in the collection's enumeration order, one for each entry; an empty
            // collection gives an empty list.
            List<PageResponseItem> items = new List<PageResponseItem>();
            foreach (PageResponseEntry pageResponseEntry in pageResponseEntries)
            {
                items.Add(MakePageResponseItem(pageResponseEntry));
            }
            return items;
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        public PageResponseInvokeNotify()
        {
            // Starting with an empty list rather than null lets callers add items at once.
            PageResponseItems = new List<PageResponseItem>();
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="pageResponseItems">作答项序列。</param>
        public PageResponseInvokeNotify(List<PageResponseItem> pageResponseItems)
        {
            // The caller's list reference is stored as is, so later changes to that list show up
            // in this notify, and passing null leaves the field null.
            PageResponseItems = pageResponseItems;
        }

        /// <summary>
        /// 描述作答项的类。
        /// </summary>
        [JsonObject(MemberSerialization.OptIn)]
        public class PageResponseItem
        {
            /// <summary>
            /// 页。
            /// </summary>
            [JsonProperty]
            public String Page = String.Empty;

            /// <summary>
            /// 项。
            /// </summary>
            [JsonProperty]
            public String Item = String.Empty;

            /// <summary>
            /// 子项。
            /// </summary>
            [JsonProperty]
            public String SubItem = String.Empty;

            /// <summary>
            /// 交互。
            /// </summary>
            [JsonProperty]
            public String Interaction = String.Empty;

            /// <summary>
            /// 作答答案。
            /// </summary>
            [JsonProperty]
            public String Answer = String.Empty;

            /// <summary>
            /// 作答显示。
            /// </summary>
            [JsonProperty]
            public String Display = String.Empty;

            /// <summary>
            /// 作答参数。
            /// </summary>
            [JsonProperty]
            public String Parameters = String.Empty;

            /// <summary>
            /// 作答状态。
            /// </summary>
            [JsonProperty]
            public String State = String.Empty;

            /// <summary>
            /// 构造函数。
            /// </summary>
            public PageResponseItem()
            {

            }

            /// <summary>
            /// 构造函数。
            /// </summary>
            /// <param name="item">项。</param>
            /// <param name="subItem">子项。</param>
            /// <param name="interaction">交互。</param>
            /// <param name="answer">作答答案。</param>
            /// <param name="display">作答显示。</param>
            /// <param name="parameters">作答参数。</param>
            /// <param name="state">作答状态。</param>
            public PageResponseItem(String item, String subItem, String interaction,
                String answer, String display, String parameters, String state)
            {
                // Any null argument replaces the String.Empty default with null; Page is not a
                // parameter here and keeps its default.
                Item = item;
                SubItem = subItem;
                Interaction = interaction;
                Answer = answer;
                Display = display;
                Parameters = parameters;
                State = state;
            }
        }
    }
}
