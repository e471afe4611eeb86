/*
 * Models the answers given on a page. PageResponseEntry is one answer, placed by an Item / SubItem
 * / Interaction path and holding a PageResponseAnswer plus an optional back-reference to its
 * owning PageResponse. PageResponseEntryList is a List of these entries that adds path-based
 * searches and the IPageResponseEntryCollection members. The static helpers on PageResponseEntry
 * read the answer state, build entries, and convert entries into StringMarkAnswer objects and a
 * MarkAnswerList for marking. They also compare two entries while ignoring their SID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.Biz.Model.Mark.Answer;
using TelleRio.Biz.Model.Mark.Answer.Extends;
using TelleRio.Biz.Model.Mark.Answer.Set;
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Item.Element;
using TelleRio.Infrastructure.DataType;
using System.Diagnostics;

namespace TelleRio.Biz.Model.Paper.Response
{
    /// <summary>
    /// PageResponseEntry列表类，可用做PageResponseEntry集合类
    /// </summary>
    public class PageResponseEntryList : List<PageResponseEntry>, IPageResponseEntryCollection
    {
        /// <summary>
        /// 无参构造函数，创建空的PageResponseEntry列表
        /// </summary>
        public PageResponseEntryList() : base() 
        {
        }

        /// <summary>
        /// 使用集合来初始化列表内容
        /// </summary>
        /// <param name="collection">每个值都会被加入到结果列表中</param>
        public PageResponseEntryList(IEnumerable<PageResponseEntry> collection)
            : base(collection)
        { 
            // Do nothing;
        }

        /// <summary>
        /// 使用若干个PageResponseEntry初始化列表
        /// </summary>
        /// <param name="collection">列表初始化值</param>
        public PageResponseEntryList(params PageResponseEntry[] collection)
            : base(collection)
        {
            // Do nothing;
        }

        #region IPageResponseEntryCollection 成员

        /// <summary>
        /// 向集合对象里面增加PageResponseEntry
        /// </summary>
        /// <param name="pageResponseEntry">将要增加到集合中的PageResponseEntry对象</param>
        /// <exception cref="ArgumentNullException">当参数是一个空引用时抛出</exception>
        public void AddPageResponseEntry(PageResponseEntry pageResponseEntry)
        {
            // Only this method rejects null. The inherited Add, AddRange and the constructors
            // still let null entries into the list.
            if (pageResponseEntry == null) { throw new ArgumentNullException(); }
            // else

            base.Add(pageResponseEntry);
        }

        /// <summary>
        /// 根据试题--大题--题目字符串，查找第一个满足条件的反应项
        /// </summary>
        /// <param name="item">试题ID</param>
        /// <param name="subItem">大题ID</param>
        /// <param name="interaction">题目ID</param>
        /// <returns>匹配到的第一个反应项</returns>
        public PageResponseEntry GetFirstEntryByPath(string item, string subItem, string interaction)
        {
            // The predicate captures the three arguments. It uses string ==, which is ordinal and
            // case-sensitive, and a null argument matches only an entry whose field is also null.
            Predicate<PageResponseEntry> p = delegate(PageResponseEntry entry)
            {
                return (entry.Item == item && entry.SubItem == subItem && entry.Interaction == interaction);
            };

            // Returns the first match in list order, or null when there is none.
            return base.Find(p);
        }

        /// <summary>
        /// 根据试题SID查找答案
        /// </summary>
        /// <param name="item">试题SID</param>
        /// <returns>满足查找条件的反应项集合</returns>
        public List<PageResponseEntry> GetEntriesByItem(string item)
        {
            // Matches on Item only, so answers from every sub-item and interaction under that item
            // are included.
            Predicate<PageResponseEntry> p = delegate(PageResponseEntry entry)
            {
                return (entry.Item == item);
            };

            // FindAll returns a new list, which is empty rather than null when nothing matches.
            return base.FindAll(p);
        }
        /// <summary>
        /// 根据指定拥有者的SID获取他的反应项
        /// </summary>
        /// <param name="snOwner">反应项拥有者的sid</param>
        /// <returns></returns>
        public PageResponseEntry GetFirstEntryBySNOwner(string snOwner)
        {
            Predicate<PageResponseEntry> p = delegate(PageResponseEntry entry)
            {
                // The SID may match at any of the three levels. For example, "S1" matches an entry
                // whose SubItem is "S1" even if its Item differs.
                return (entry.Item == snOwner || entry.SubItem == snOwner || entry.Interaction == snOwner);
            };
            // When several entries match at different levels, the one earliest in the list is
            // returned, whatever level it matched at.
            return base.Find(p);
        }

        /// <summary>
        /// 把集合转换为List列表
        /// </summary>
        /// <returns>返回类型为List的列表</returns>
        public List<PageResponseEntry> ToList()
        {
            // Copies the current contents into a new List, so later changes to either list do not
            // affect the other.
            return this.AsEnumerable().ToList<PageResponseEntry>();
        }

        /// <summary>
        /// 获得当前反应项列表的科目反应项个数
        /// </summary>
        /// <returns>当前反应项列表的科目反应项个数</returns>
        public int GetPageResponseEntryCount()
        {
            // Same as Count, for callers that only see the collection interface.
            return Count;
        }

        /// <summary>
        /// 根据下表获取元素
        /// </summary>
        /// <param name="index">指定的下标</param>
        /// <returns>返回指定下标的值</returns>
        public PageResponseEntry GetPageResponseEntryByIndex(int index) { return this[index]; }
        #endregion
    }

    /// <summary>
    /// [元素/交互项] 的响应结果。
    /// </summary>
    public class PageResponseEntry
    {
        #region 静态方法

        /// <summary>
        /// 获取试题响应反应项的作答状态。
        /// </summary>
        /// <param name="entry">试题响应反应项</param>
        /// <returns>试题响应反应项的作答状态，统一返回0～2的整百数，可通过 value / 100 计算增加序号。</returns>
        public static ResponseAnswerState.StateValue GetAnswerState(PageResponseEntry entry)
        {
            // A missing entry counts as unanswered, so callers can pass the result of a lookup
            // that found nothing.
            if (entry == null)
            {
                return ResponseAnswerState.StateValue.Empty;
            }
            // else
            Debug.Assert(entry.Answer != null);

            // The state comes from the answer object. The assert above runs only in debug builds.
            return entry.Answer.GetAnswerState();
        }

        /// <summary>
        /// 根据必填项构建PageReponsEntry对象
        /// </summary>
        /// <param name="item">条目标识符</param>
        /// <param name="subItem">子条目标识符</param>
        /// <param name="interaction">交互项标识符</param>
        /// <param name="answerContent">作答内容</param>
        /// <param name="answerDisplay">作答显示信息</param>
        /// <param name="answerParameters">作答统计信息</param>
        /// <returns>构造的反映项</returns>
        public static PageResponseEntry MakeWithStatUsage(string item, string subItem, string interaction,
            string answerContent, string answerDisplay, string answerParameters)
        {
            // Packs the three answer strings into a new PageResponseAnswer. SID and the owning
            // PageResponse are left unset.
            return new PageResponseEntry(item, subItem, interaction, 
                new PageResponseAnswer(answerContent, answerDisplay, answerParameters));
        }

        /// <summary>
        /// 将文档响应项转化为答案。
        /// </summary>
        /// <param name="pageResponseEntry">待转换的文档响应项</param>
        /// <returns>转换的必答案，如果pageResponseEntry为空，则返回空</returns>
        public static StringMarkAnswer ToStringMarkAnswer(PageResponseEntry pageResponseEntry)
        {
            // The interaction SID becomes the answer's key, and only Answer.Content is carried
            // over. The Item, SubItem, display and parameter data are dropped.
            if (pageResponseEntry == null) { return null; }
            // else

            return new StringMarkAnswer(pageResponseEntry.Interaction, pageResponseEntry.Answer.Content);
        }

        /// <summary>
        /// 将文档响应项表转化为答案集合
        /// </summary>
        /// <param name="pageResponseEntries">待转换的文档响应项列表</param>
        /// <returns>转换后的待评结果集合</returns>
        public static IMarkAnswerSet ToMarkAnswerSet(IEnumerable<PageResponseEntry> pageResponseEntries)
        {
            // MarkAnswerList is filled in the input's order and returned as IMarkAnswerSet.
            MarkAnswerList answerList = new MarkAnswerList();
            // Enumerates the input directly, so a null sequence throws here.
            foreach(PageResponseEntry entry in pageResponseEntries)
            {
                // A null entry is not skipped. It adds a null element, because ToStringMarkAnswer
                // returns null for it.
                answerList.Add(ToStringMarkAnswer(entry));
            }

            // For an empty input, the result is an empty list.
            return answerList;
        }

        /// <summary>
        /// 判断两个反应项是否相同，两者相同当前仅当除SID外各属性相同
        /// </summary>
        /// <param name="entry1">反应项1</param>
        /// <param name="entry2">反应项2</param>
        /// <returns>如果两者的SID以外的数据相同则返回真，否则返回假</returns>
        public static bool EqualsContentWithoutSID(PageResponseEntry entry1, PageResponseEntry entry2)
        {
            // If either side is null the result is false, even when both are null.
            if (entry1 == null || entry2 == null) { return false; }
            // else
            return (string.Equals(entry1.Item, entry2.Item) &&
                    string.Equals(entry1.SubItem, entry2.SubItem) &&
                    string.Equals(entry1.Interaction, entry2.Interaction) &&
                    PageResponseAnswer.EqualsAnswer(entry1.Answer, entry2.Answer)
                    );
            
        }

        #endregion

        #region fields

        /// <summary>
        /// 题型SID字段值
        /// </summary>
        private String item;

        /// <summary>
        /// 大题SID字段，对于大题来说是自己
        /// </summary>
        private String subItem;

        /// <summary>
        /// 交互项SID字段，对于题目来说是自己
        /// </summary>
        private String interaction;

        /// <summary>
        /// 反应项答案
        /// </summary>
        private PageResponseAnswer answer;

        /// <summary>
        /// 本体子的导航属性
        /// </summary>
        private PageResponse pageResponse;
        #endregion

        #region Constructs

        /// <summary>
        /// 无参构造函数，创建空的题型响应结果Response Entry。
        /// </summary>
        public PageResponseEntry()
        {
            // Do nothing;
        }

        /// <summary>
        /// 使用题型SID、[元素/交互项]标识符和答案构造一个题型响应结果Response Entry
        /// </summary>
        /// <param name="item">题型SID值</param>
        /// <param name="subItem">子条目标识符</param>
        /// <param name="interaction">交互项标识符</param>
        /// <param name="answer">反应项答案</param>
        public PageResponseEntry(string item, string subItem, string interaction, PageResponseAnswer answer)
        {
            // Values are stored through the properties with no checks, so null parts of the path
            // are allowed.
            this.Item = item;
            this.SubItem = subItem;
            this.Interaction = interaction;
            // PageResponse is not set here. It stays null until something assigns the owner.
            this.Answer = answer;
        }
        #endregion

        #region properties
        /// <summary>
        /// 条目标识符。
        /// </summary>
        public String Item { get { return item; } set { item = value; } }

        /// <summary>
        /// 子条目标识符。
        /// </summary>
        public String SubItem { get { return subItem; } set { subItem = value; } }

        /// <summary>
        /// 交互项标识符。
        /// </summary>
        public String Interaction { get { return interaction; } set { interaction = value; } }

        /// <summary>
        /// 反应项答案
        /// </summary>
        public PageResponseAnswer Answer { get { return answer; } set { answer = value; } }

        /// <summary>
        /// 反应项拥有者
        /// </summary>
        public PageResponse PageResponse { get { return pageResponse; } set { pageResponse = value; } }
        #endregion

        /// <summary>
        /// 判断条目SID是否相等
        /// </summary>
        /// <param name="item">条目SID</param>
        /// <returns>若相等则返回真，反之假</returns>
        public Boolean EqualsItem(string item)
        {
            // Goes through Identifier.EqualSID instead of the plain string == that the list
            // searches above use.
            return Identifier.EqualSID(this.Item, item);
        }

        /// <summary>
        /// 判断交互项SID是否相等
        /// </summary>
        /// <param name="interaction">交互项SID</param>
        /// <returns>若相等返回真，反之假</returns>
        public Boolean EqualsInteraction(string interaction)
        {
            // Compares only the interaction level. Item and SubItem are not checked.
            return Identifier.EqualSID(this.Interaction, interaction);
        }

        /// <summary>
        /// 获取该反应项文档响应的SID
        /// </summary>
        /// <returns></returns>
        public virtual String GetPageResponseSID()
        {
            // Returns null when the entry has no owning PageResponse, for example after either
            // constructor.
            return (this.PageResponse != null ? this.PageResponse.SID : null);
        }

    }
}
