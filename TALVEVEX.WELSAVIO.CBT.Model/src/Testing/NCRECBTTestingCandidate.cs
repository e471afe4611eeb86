/*
 * Wraps only a candidate SID so the shared CBT base can identify a testing candidate; arrangement
 * rows read this SID directly or through GetSID.
 */
using TelleRio.SubSystem.CBT.Model.Testing;

namespace TALVEVEX.WELSAVIO.CBT.Model.Testing
{
    /// <summary>
    /// 机试考生模型
    /// </summary>
    public class NCRECBTTestingCandidate : CBTTestingCandidateBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public NCRECBTTestingCandidate()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public NCRECBTTestingCandidate(string sid)
        {
            SID = sid;
        }

        public string SID { get; set; }

        public override string GetSID()
        {
            return SID;
        }
    }
}
