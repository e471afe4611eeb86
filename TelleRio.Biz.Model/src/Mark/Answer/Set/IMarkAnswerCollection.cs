/*
 * Declares two answer-holding contracts. The first is an add-only set. The second is an enumerable
 * collection that also counts its answers, finds one by capture point SID, and narrows to a
 * sub-collection for a list of capture point SIDs, which is the form a marking standard receives.
 */
using System.Collections.Generic;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Mark.Answer.Set
{
    /// <summary>
    /// 可加入答案的答案集
    /// </summary>
    public interface IMarkAnswerSet
    {
        void AddMarkAnswer(MarkAnswerBase markAnswer);
    }

    /// <summary>
    /// 按采集点查找答案的答案集合
    /// </summary>
    public interface IMarkAnswerCollection : IEnumerable<MarkAnswerBase>
    {
        void Add(MarkAnswerBase markAnswer);
        int GetMarkAnswerCount();
        MarkAnswerBase GetMarkAnswerByCapturePointSID(string capturePointSID);
        IMarkAnswerCollection GetMarkAnswersByCapturePointSIDs(IdentifierList capturePointSIDs);
        bool ExistsNotEmptyMarkAnswer();
        bool ExistsMarkAnswers();
    }
}
