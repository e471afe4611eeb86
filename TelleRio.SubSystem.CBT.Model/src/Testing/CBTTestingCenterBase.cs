/*
 * Abstract CBT testing center built on BaseTestCenter. Subclasses supply the room collection,
 * while this class gives fixed answers for the center reference and parts and adds SID comparison.
 */
using System;
using System.Collections.Generic;
using TelleRio.Infrastructure.DataType;


using TelleRio.Biz.Model.Center.Test;

namespace TelleRio.SubSystem.CBT.Model.Testing
{
    /// <summary>
    /// CBT测试中心基类。
    /// </summary>
    public abstract class CBTTestingCenterBase :
        BaseTestCenter
    {
        /// <summary>
        /// 获取CBT测试考场。
        /// </summary>
        /// <returns>CBT测试考场集合。</returns>
        public abstract ICBTTestingRoomCollection GetCBTTestingRooms();


        #region CBTTestingCenterBase 成员

        /// <summary>
        /// 获取中心引用。
        /// </summary>
        /// <returns>考试中心。</returns>
        public override Biz.Model.Center.Exam.BaseExamCenter GetCenterRef()
        {
            // No exam center reference is given at this level, so callers receive null unless a
            // subclass overrides this.
            return null;
        }

        /// <summary>
        /// 获取中心部分类型。
        /// </summary>
        /// <returns>中心部分类型列表。</returns>
        public override List<BaseTestCenterPart> GetCenterParts()
        {
            // A new empty list is created on every call, so adding to it does not change the
            // center.
            return new List<BaseTestCenterPart>();
        }

        #endregion


        /// <summary>
        /// 相等。
        /// </summary>
        /// <param name="testingCenterSID">指定的测试中心SID。</param>
        /// <returns>相等返回真, 否则返回假。</returns>
        public Boolean EqualsSID(String testingCenterSID)
        {
            // Compares this center's GetSID value with the argument through Identifier.EqualSID.
            return Identifier.EqualSID(this.GetSID(), testingCenterSID);
        }
    }
}
