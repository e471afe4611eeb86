/*
 * One recorded answer of a candidate inside a unit result. It names the page response, item,
 * sub-item and interaction it belongs to, and holds the answer's content, display text, parameters
 * and statistics. MakeFromPageResponseEntry turns a PageResponseEntry into an entry with a newly
 * generated SID and a link back to its owning unit result. MakeToPageResponseEntry converts in the
 * other direction. A round trip keeps the item, sub-item, interaction, content, display and
 * parameters, but loses the SID, the page response id, AnswerStats and the owner link, because the
 * PageResponseEntry built here is given none of them.
 */
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.Infrastructure.DataType;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class NCREMKCandidateUnitResultEntry
    {
        public NCREMKCandidateUnitResultEntry()
        { }

        /// <summary>
        /// This is the only constructor that sets AnswerStats. Neither constructor sets
        /// MarkingCandidateUnitResult.
        /// </summary>
        public NCREMKCandidateUnitResultEntry(string sid, string pageResponse, string item,
            string subItem, string interaction, string answerContent, string answerDisplay, string answerParameters, string answerStats)
        {
            this.SID = sid;
            this.PageResponse = pageResponse;
            this.Item = item;
            this.SubItem = subItem;
            this.Interaction = interaction;
            this.AnswerContent = answerContent;
            this.AnswerDisplay = answerDisplay;
            this.AnswerParameters = answerParameters;
            this.AnswerStats = answerStats;
        }

        /// <summary>
        /// AnswerStats is left null here, and this is the overload the page-response conversion
        /// uses.
        /// </summary>
        public NCREMKCandidateUnitResultEntry(string sid, string pageResponse, string item,
            string subItem, string interaction, string answerContent, string answerDisplay, string answerParameters)
        {
            this.SID = sid;
            this.PageResponse = pageResponse;
            this.Item = item;
            this.SubItem = subItem;
            this.Interaction = interaction;
            this.AnswerContent = answerContent;
            this.AnswerDisplay = answerDisplay;
            this.AnswerParameters = answerParameters;
        }

        /// <summary>
        /// A new id is generated on every call, so converting the same page response twice gives
        /// two entries with different SIDs.
        /// </summary>
        public static string MakeSID()
        {
            return SIDObject.NewSID();
        }

        /// <summary>
        /// pageResponseEntry.Answer is read three times, so a null Answer throws. The owner is
        /// assigned in the object initializer after construction, and if it is null,
        /// GetMarkingCandidateUnitResultSID later returns null.
        /// </summary>
        public static NCREMKCandidateUnitResultEntry MakeFromPageResponseEntry(NCREMKCandidateUnitResult markingCandidateUnitResult, PageResponseEntry pageResponseEntry)
        {
            return new NCREMKCandidateUnitResultEntry(
                MakeSID(), pageResponseEntry.GetPageResponseSID(), pageResponseEntry.Item, pageResponseEntry.SubItem, 
                pageResponseEntry.Interaction, pageResponseEntry.Answer.Content, pageResponseEntry.Answer.Display, pageResponseEntry.Answer.Parameters)
                { MarkingCandidateUnitResult = markingCandidateUnitResult };
        }

        /// <summary>
        /// The new PageResponseEntry is built only from item, sub-item, interaction and a new
        /// PageResponseAnswer made of content, display and parameters.
        /// </summary>
        public static PageResponseEntry MakeToPageResponseEntry(NCREMKCandidateUnitResultEntry markingCandidateUnitResultEntry)
        {
            return new PageResponseEntry(markingCandidateUnitResultEntry.Item, markingCandidateUnitResultEntry.SubItem, markingCandidateUnitResultEntry.Interaction,
                new PageResponseAnswer(markingCandidateUnitResultEntry.AnswerContent, markingCandidateUnitResultEntry.AnswerDisplay, markingCandidateUnitResultEntry.AnswerParameters)
                );
        }

        /// <summary>
        /// 标识
        /// </summary>
        public string SID
        {
            get;
            set;
        }

        /// <summary>
        /// 应答的标识
        /// </summary>
        public string PageResponse
        {
            get;
            set;
        }

        /// <summary>
        /// 项目的键值
        /// </summary>
        public string Item
        {
            get;
            set;
        }

        /// <summary>
        /// 子项目的键值
        /// </summary>
        public string SubItem
        {
            get;
            set;
        }

        /// <summary>
        /// 试题交互的键值
        /// </summary>
        public string Interaction
        {
            get;
            set;
        }

        /// <summary>
        /// 试题考生应答的内容
        /// </summary>
        public string AnswerContent
        {
            get;
            set;
        }

        /// <summary>
        /// 试题考生应答的界面显示
        /// </summary>
        public string AnswerDisplay
        {
            get;
            set;
        }

        /// <summary>
        /// 试题考生应答的参数
        /// </summary>
        public string AnswerParameters
        {
            get;
            set;
        }

        /// <summary>
        /// 试题考生应答的统计
        /// </summary>
        public string AnswerStats
        {
            get;
            set;
        }

        /// <summary>
        /// 阅卷考生的应试单元结果
        /// </summary>
        public NCREMKCandidateUnitResult MarkingCandidateUnitResult
        {
            get;
            set;
        }

        #region 方法

        /// <summary>
        /// Only Item is compared, not SubItem or Interaction, so GetAllByItem collects every entry
        /// of an item across all of its sub-items. The method is virtual, so derived classes can
        /// change this matching.
        /// </summary>
        public virtual bool EqualsItemSID(string itemSID)
        {
            return Identifier.EqualSID(this.Item, itemSID);
        }

        public string GetMarkingCandidateUnitResultSID()
        {
            // Returns null when no owning unit result has been linked, rather than throwing.
            return (this.MarkingCandidateUnitResult != null) ? this.MarkingCandidateUnitResult.SID : null;
        }
                
        #endregion
    }
}
