using System.Collections.Generic;

namespace TelleRio.Biz.Model.Center
{
    /// <summary>
    /// 考试中心部件
    /// </summary>
    public abstract class BaseCenterPart
    {
        /// <summary>
        /// 获取考试中心部件的SID
        /// </summary>
        /// <returns></returns>
        public abstract string GetSID();

        /// <summary>
        /// 获取考试中心部件的名称
        /// </summary>
        /// <returns></returns>
        public abstract string GetName();

        /// <summary>
        /// 获取考试中心包含的考场
        /// </summary>
        /// <returns></returns>
        public abstract List<BaseCenterRoom> GetRooms();

        /// <summary>
        /// 获取考试中心部件所属的考试中心
        /// </summary>
        /// <returns></returns>
        public abstract BaseCenter GetCenterRef();
    }


}
