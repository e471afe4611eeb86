/*
 * A testing-open source that holds one testing open and resolves SID lookups against it alone. It
 * returns null when none is held or when the open's EqualsSID rejects the SID.
 */
using System;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.Model.Testing
{
    /// <summary>
    /// 创建唯一测试开放的测试开放源类。
    /// </summary>
    /// <remarks>
    /// 这种测试开放可用于单用户，单机使用，无需集中化管理的测试中心。
    /// </remarks>
    public class ObjectCBTTestingOpenSource :
        ICBTTestingOpenSource
    {
        /// <summary>
        /// 用户注册时确定的唯一一个测试开放。
        /// </summary>
        private CBTTestingOpenBase testingOpen;


        public ObjectCBTTestingOpenSource(CBTTestingOpenBase testingOpen)
        {
            // Null is accepted; every lookup then returns null until the property is set.
            this.TestingOpen = testingOpen;
        }

        /// <summary>
        /// 唯一的测试开放。
        /// </summary>
        public CBTTestingOpenBase TestingOpen  // 允许属性改写，就是为了要可序列化
        {
            get { return this.testingOpen; }
            // The public setter lets the single open be swapped, and lookups always read the
            // current value.
            set { this.testingOpen = value; }
        }


        #region ICBTTestingOpenSource 成员

        /// <summary>
        /// 根据测试开放的SID取CBT测试开放。
        /// </summary>
        /// <param name="testingOpenSID">指定的测试开放的SID。</param>
        /// <returns>CBT测试开放。</returns>
        public CBTTestingOpenBase GetCBTTestingOpenBySID(String testingOpenSID)
        {
            // Checked first so that EqualsSID is never called on null.
            if (this.TestingOpen == null)
            {
                return null;
            }

            // 判断是否相等
            if (!this.TestingOpen.EqualsSID(testingOpenSID))
            {
                // A mismatched SID gives null, the same result as having no open at all.
                return null;
            }

            // 返回测试开放
            return this.TestingOpen;
        }

        #endregion
    }
}
