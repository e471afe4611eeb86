/*
 * Abstract arrangement step: subclasses implement AssignArrange to run their arrangement and
 * return a BaseTestArrangeAssignResult, and the base holds no state.
 */
namespace TelleRio.Biz.Model.TestArrange
{
    /// <summary>
    /// 试卷编排维度编排步骤包装类。
    /// <remarks>通常，编排步骤包装类都均为抽象类，不允许通过实例化其本身的方式来获实例对象</remarks>
    /// </summary>
    public abstract class BaseTestArrangeAssign : ITestArrangeAssign
    {
        public BaseTestArrangeAssign()
        {
        }

        /// <summary>
        /// 安排试卷
        /// </summary>
        /// <returns>编排维度编排步骤包装类结果</returns>
        public abstract BaseTestArrangeAssignResult AssignArrange();
    }
}
