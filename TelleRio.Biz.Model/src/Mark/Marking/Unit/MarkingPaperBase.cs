/*
 * Abstract base for marking a paper; subclasses supply its marking units through GetMarkingUnits,
 * and the constructor does no setup.
 */
using TelleRio.Biz.Model.Mark.Marking.Result;

namespace TelleRio.Biz.Model.Mark.Marking.Unit
{
    /// <summary>
    /// 试卷的阅卷基类
    /// 它是变化的，是大变化的，因为试卷的定义在发生着变化
    /// </summary>
    public abstract class MarkingPaperBase
    {
        /// <summary>
        /// 按从小到大的顺序提取试卷的阅卷单元，该配卷单元有：客观题、主观题、作文题等
        /// </summary>
        /// <returns></returns>
        public abstract IMarkingUnitCollection GetMarkingUnits();

        public MarkingPaperBase()
        {
        }
    }
}
