using System.Collections.Generic;

namespace TelleRio.Biz.Model.Paper.Response
{
    /// <summary>
    /// 反应项答案：作答内容、作答显示信息与作答统计信息。
    /// </summary>
    public class PageResponseAnswer : ResponseAnswerBase
    {
        public PageResponseAnswer() { }

        public PageResponseAnswer(string content, string display, string parameters)
        {
            this.Content = content;
            this.Display = display;
            this.Parameters = parameters;
        }

        public string Content { get; set; }
        public string Display { get; set; }
        public string Parameters { get; set; }

        public override string GetAnswerContent()
        {
            return this.Content;
        }

        /// <summary>
        /// 有内容为已作答，否则为未作答。
        /// </summary>
        public override ResponseAnswerState.StateValue GetAnswerState()
        {
            return IsAnswered(this) ? ResponseAnswerState.StateValue.Completed : ResponseAnswerState.StateValue.Empty;
        }

        public static bool EqualsAnswer(PageResponseAnswer answer1, PageResponseAnswer answer2)
        {
            if (answer1 == null || answer2 == null) { return answer1 == answer2; }
            return string.Equals(answer1.Content, answer2.Content)
                && string.Equals(answer1.Display, answer2.Display)
                && string.Equals(answer1.Parameters, answer2.Parameters);
        }
    }

    /// <summary>
    /// 反应项的作答状态统计
    /// </summary>
    public class PageResponseEntryStat
    {
        public PageResponseEntryStat() { }

        public PageResponseEntryStat(PageResponseEntryKey key, int answerState)
        {
            this.Key = key;
            this.AnswerState = answerState;
        }

        public PageResponseEntryKey Key { get; set; }

        public int AnswerState { get; set; }
    }

    public interface IPageResponseEntryStatCollection : IEnumerable<PageResponseEntryStat>
    {
    }

    public class PageResponseEntryStatList : List<PageResponseEntryStat>, IPageResponseEntryStatCollection
    {
        public PageResponseEntryStatList() { }

        public PageResponseEntryStatList(IEnumerable<PageResponseEntryStat> collection) : base(collection) { }

        public void AddPageResponseEntryStats(IEnumerable<PageResponseEntryStat> entryStats)
        {
            this.AddRange(entryStats);
        }
    }
}
