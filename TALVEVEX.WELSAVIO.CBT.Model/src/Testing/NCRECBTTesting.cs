/*
 * Holds one computer-based test with its SID, name, code, creation time and the SID of the exam it
 * belongs to, all as settable properties. The GetSID, GetName and GetCode overrides return those
 * properties so the shared CBT base type can read them. The other testing models reach this object
 * through their Testing links and read its SID.
 */
using System;
using TelleRio.SubSystem.CBT.Model.Testing;

namespace TALVEVEX.WELSAVIO.CBT.Model.Testing
{
    /// <summary>
    /// 机试（考试安排）模型
    /// </summary>
    public class NCRECBTTesting : CBTTestingBase
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public NCRECBTTesting()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public NCRECBTTesting(string sid, string name, string code, DateTime createTime, string exam)
        {
            SID = sid;
            Name = name;
            Code = code;
            CreateTime = createTime;
            // Exam holds only an SID string, not an exam object, so nothing here checks that it
            // refers to an existing exam.
            Exam = exam;
        }
        #endregion

        #region 属性访问
        /// <summary>
        /// Set/Get-SID
        /// </summary>
        public string SID { get; set; }

        /// <summary>
        /// Set/Get-名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Set/Get-代码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Set/Get-创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// Set/Get-所属考试之SID
        /// </summary>
        public string Exam { get; set; }
        #endregion

        #region 提供方法
        public override string GetSID()
        {
            return SID;
        }

        public override string GetName()
        {
            return Name;
        }

        public override string GetCode()
        {
            return Code;
        }
        #endregion
    }
}
