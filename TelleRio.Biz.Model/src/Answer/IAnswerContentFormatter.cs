/*
 * Contract for turning stored answer content into display text.
 */
namespace TelleRio.Biz.Model.Answer
{
    /// <summary>
    /// 把回答内容格式化为显示文本（如选项SID换成字母）
    /// </summary>
    public interface IAnswerContentFormatter
    {
        string FormatAnswerContent(string answerContent);
    }
}
