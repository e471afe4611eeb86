namespace TelleRio.Biz.Model.Paper.Response
{
    /// <summary>
    /// 题目应答数据
    /// </summary>
    public abstract class ResponseAnswerBase : IResponseAnswer
    {
        /// <summary>
        /// 获取应答内容
        /// </summary>
        /// <returns></returns>
        public abstract string GetAnswerContent();

        /// <summary>
        /// 获取应答状态
        /// </summary>
        /// <returns></returns>
        public abstract ResponseAnswerState.StateValue GetAnswerState();

        /// <summary>
        /// 判断是否含有答案
        /// </summary>
        /// <param name="answer"></param>
        /// <returns></returns>
        public static bool IsAnswered(ResponseAnswerBase answer)
        {
            // A null answer and an answer with empty content both count as unanswered; state is
            // not considered.
            return (answer != null && !string.IsNullOrEmpty(answer.GetAnswerContent()));
        }
    }
}
