/*
 * Abstract result of a marked paper. Subclasses supply its identifiers, the GetEmfs value and the
 * per-unit results. The base class flattens those unit results into one list of item results and
 * checks whether a paper identifier is present. MakeSID gives new identifiers through SIDObject.
 */
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Model.Mark.Feedback;
using TelleRio.Biz.Model.Mark.Answer;
using TelleRio.Biz.Model.Mark.Marking;

namespace TelleRio.Biz.Model.Mark.Marking.Result
{
    public abstract class MarkingPaperResultBase
    {
        public abstract string GetSID();
        public abstract string GetPaperSID();
        public abstract float GetEmfs();
        public abstract IMarkingUnitResultCollection GetMarkingUnitResults();

        /// <summary>
        /// 创建一个新的标识.
        /// </summary>
        /// <returns>返回一个新的标识.</returns>
        public static string MakeSID()
        {
            return SIDObject.NewSID();
        }

        /// <summary>
        /// 获取试题项目评阅结果集.
        /// </summary>
        /// <returns>返回试题项目评阅结果集.</returns>
        public virtual IMarkingItemResultCollection GetMarkingItemResults()
        {
            // The list keeps unit order, then each unit's own item order. No units, or units with
            // no items, give an empty list rather than null.
            MarkingItemResultList markingItemResults = new MarkingItemResultList();
            foreach (MarkingUnitResultBase single in GetMarkingUnitResults())
            {
                foreach (MarkingItemResultBase item in single.GetMarkingItemResults())
                {
                    markingItemResults.AddMarkingItemResult(item);
                }
            }
            return markingItemResults;
        }

        /// <summary>
        /// 是否存在有效的试卷.
        /// </summary>
        /// <returns>存在试卷标识时返回“真”，否则返回“假”.</returns>
        public virtual bool ExistsPaper()
        {
            // Both null and an empty identifier count as no paper.
            return !string.IsNullOrEmpty(GetPaperSID());
        }
    }
}
