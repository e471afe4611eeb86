using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.TestingRun.Candidate
{
    /// <summary>
    /// 考生注册上下文数据包
    /// </summary>
    public class TRCandidateRegistContextDataBundle
    {
        /// <summary>
        /// 考试集
        /// </summary>
        public List<TRCRTesting> Testings = new List<TRCRTesting>();

        /// <summary>
        /// Testing
        /// </summary>
        public class TRCRTesting
        {
            /// <summary>
            /// 系统ID
            /// </summary>
            public string SID;
            /// <summary>
            /// 名称
            /// </summary>
            public string Name;
            /// <summary>
            /// 测评集
            /// </summary>
            public List<TRCRAssessment> Assessments = new List<TRCRAssessment>();

            /// <summary>
            /// The parameterless constructor leaves SID and Name null while Assessments starts as
            /// an empty list, so callers can add assessments without a null check.
            /// </summary>
            public TRCRTesting()
            {

            }

            /// <summary>
            /// C'tor
            /// </summary>
            /// <param name="sid"></param>
            /// <param name="name"></param>
            public TRCRTesting(string sid, string name)
            {
                this.SID = sid;
                this.Name = name;
            }
            /// <summary>
            /// ToString returns Name so a list control bound to these objects shows the name; a
            /// null Name gives null here.
            /// </summary>
            public override string ToString()
            {
                return Name;
            }
        }

        /// <summary>
        /// Assessment
        /// </summary>
        public class TRCRAssessment
        {
            /// <summary>
            /// 系统ID
            /// </summary>
            public string SID;
            /// <summary>
            /// 名称
            /// </summary>
            public string Name;

            /// <summary>
            /// The parameterless constructor leaves SID and Name null; set both before relying on
            /// them.
            /// </summary>
            public TRCRAssessment()
            {

            }

            /// <summary>
            /// C'tor
            /// </summary>
            /// <param name="sid"></param>
            /// <param name="name"></param>
            public TRCRAssessment(string sid, string name)
            {
                this.SID = sid;
                this.Name = name;
            }
            /// <summary>
            /// Returns Name for display; SID is not part of the text, so two assessments with the
            /// same name look identical.
            /// </summary>
            public override string ToString()
            {
                return Name;
            }
        }

    }
}
