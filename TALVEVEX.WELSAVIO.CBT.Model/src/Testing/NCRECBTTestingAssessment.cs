/*
 * Models one assessment (subject) of a computer-based test, with name, code, grade, duration,
 * begin and end times, and a link to the owning NCRECBTTesting. GetTestingSID reads the SID
 * through that link, and arrangement rows use it to resolve their test.
 * NCRECBTTestingAssessmentList is a plain list of these objects.
 */
using System;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.Model.Testing;

namespace TALVEVEX.WELSAVIO.CBT.Model.Testing
{
    /// <summary>
    /// 机试科目（考试）模型
    /// </summary>
    public class NCRECBTTestingAssessment : CBTTestingAssessmentBase
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public NCRECBTTestingAssessment()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public NCRECBTTestingAssessment(string sid, string name, string code, WELSAVIOSubjectGrade.SubjectGradeValue grade,
            TimeValue timingDuration, DateTime beginTime, DateTime endTime, NCRECBTTesting testing)
        {
            SID = sid;
            Name = name;
            Code = code;
            // Grade is stored as passed. Its enum runs from None = 0 to Four = 4, so an instance
            // built with the parameterless constructor starts at None.
            Grade = grade;
            TimingDuration = timingDuration;
            // Begin and end times are stored without any check that BeginTime comes before
            // EndTime.
            BeginTime = beginTime;
            EndTime = endTime;
            Testing = testing;
        }
        #endregion

        #region 属性访问
        public string SID { get; set; }

        public string Name { get; set; }

        public string Code { get; set; }

        /// <summary>
        /// Set/Get-科目级别
        /// </summary>
        public WELSAVIOSubjectGrade.SubjectGradeValue Grade { get; set; }

        /// <summary>
        /// Set/Get-考试时长
        /// </summary>
        public TimeValue TimingDuration { get; set; }

        public DateTime BeginTime { get; set; }

        public DateTime EndTime { get; set; }

        /// <summary>
        /// Set/Get-所属机试
        /// </summary>
        public NCRECBTTesting Testing { get; set; }
        #endregion

        #region 提供方法
        /// <summary>
        /// 取得所属机试之SID，没有机试时返回null
        /// </summary>
        public string GetTestingSID()
        {
            // Returns null rather than throwing when Testing is unset.
            return Testing == null ? null : Testing.SID;
        }
        #endregion
    }

    /// <summary>
    /// 机试科目模型列表
    /// </summary>
    public class NCRECBTTestingAssessmentList : System.Collections.Generic.List<NCRECBTTestingAssessment>
    {
    }
}
