using System.Collections.Generic;

namespace TelleRio.Biz.Model.Center.Exam
{
    /// <summary>
    /// 基础的考试中心单元
    /// </summary>
    public abstract class BaseExamCenterPart
    {
        /// <summary>
        /// 返回当前的考试中心单元的唯一标识
        /// </summary>
        /// <returns></returns>
        public abstract string GetSID();

        /// <summary>
        /// 返回考试中心单元的名字
        /// </summary>
        /// <returns></returns>
        public abstract string GetName();

        /// <summary>
        /// 返回考试中心单元下的考场列表
        /// </summary>
        /// <returns></returns>
        public abstract List<BaseExamRoom> GetRooms();

        /// <summary>
        /// 返回当前考试中心单元所属的考试中心
        /// </summary>
        /// <returns></returns>
        public abstract BaseExamCenter GetCenterRef();

        /// <summary>
        /// 返回对当前考试中心单元对应的基础中心单元的引用
        /// </summary>
        /// <returns></returns>
        public abstract BaseCenterPart GetCenterPartRef();
    }
}
