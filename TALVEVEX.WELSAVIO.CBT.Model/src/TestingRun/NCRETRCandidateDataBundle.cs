/*
 * Data bundles for a candidate during a testing run: an empty resume bundle, a timing bundle, and
 * a record that ties a pick-reply result to its testing, assessment, candidate and session SIDs.
 * The timing bundle stores durations as floats in TimeValue's standard unit, along with three
 * timestamps. Its getters rebuild TimeValue objects, most through ToMinute, and combine them with
 * TimeValue's operators. The elapsed-time helpers subtract Zuihtjsj from Dangqsj, so both
 * timestamps must be set first.
 */
using System;
using TelleRio.Infrastructure.DataType;
using static TelleRio.Biz.DataField.UsingState;

namespace TALVEVEX.WELSAVIO.CBT.Model.TestingRun
{
    /// <summary>
    /// 续考数据包
    /// </summary>
    public class NCRETRCandidateXuKDataBundle
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public NCRETRCandidateXuKDataBundle()
        {
        }
        #endregion
    }
    /// <summary>
    /// 延时数据包
    /// </summary>
    public class NCRETRCandidateYanSDataBundle
    {
        #region 变量
        /// <summary>
        /// Held in TimeValue's standard unit. SetKssc writes it with ToStandard, and the getters
        /// read it back with MakeStandard.
        /// </summary>
        private float ksscValue;
        public float KsscValue
        {
            get { return ksscValue; }
            set { ksscValue = value; }
        }
        private float ybscValue;
        public float YbscValue
        {
            get { return ybscValue; }
            set { ybscValue = value; }
        }
        private float yyscValue;
        /// <summary>
        /// 已用时长
        /// </summary>
        public float YyscValue
        {
            get { return yyscValue; }
            set { yyscValue = value; }
        }
        private DateTime kaissj;
        public DateTime Kaissj
        {
            get { return kaissj; }
            set { kaissj = value; }
        }
        private DateTime zuihtjsj;
        public DateTime Zuihtjsj
        {
            get { return zuihtjsj; }
            set { zuihtjsj = value; }
        }
        private DateTime dangqsj;
        public DateTime Dangqsj
        {
            get { return dangqsj; }
            set { dangqsj = value; }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public NCRETRCandidateYanSDataBundle()
        {
        }
        /// <summary>
        /// Every stored value is assigned through its property, with no validation or range checks.
        /// </summary>
        public NCRETRCandidateYanSDataBundle(float ksscValue, float ybscValue, float yyscValue, float bsscValue, DateTime kaissj, DateTime zuihtjsj, DateTime dangqsj)
        {
            this.KsscValue = ksscValue;
            this.YbscValue = ybscValue;
            this.YyscValue = yyscValue;
            this.Kaissj = kaissj;
            this.Zuihtjsj = zuihtjsj;
            this.Dangqsj = dangqsj;
        }
        #endregion
        #region
        /// <summary>
        /// 获取考试时长
        /// </summary>
        public TimeValue GetKaossc()
        {
            // Unlike GetKsscWithMinute, this result is not passed through ToMinute.
            return TimeValue.MakeStandard(KsscValue);
        }
        /// <summary>
        /// 获取带分钟的考试时长
        /// </summary>
        public TimeValue GetKsscWithMinute()
        {
            return TimeValue.MakeStandard(KsscValue).ToMinute();
        }
        /// <summary>
        /// 设置考试时长
        /// </summary>
        public void SetKssc(TimeValue kssc)
        {
            // ToStandard is the counterpart of the MakeStandard used by the getters, so setting
            // and getting round-trip through the float field.
            KsscValue = kssc.ToStandard();
        }
        /// <summary>
        /// 获取带分钟的延续时长
        /// </summary>
        public TimeValue GetYbscWithMinute()
        {
            return TimeValue.MakeStandard(YbscValue).ToMinute();
        }
        /// <summary>
        /// 设置延附时长
        /// </summary>
        public void SetYbsc(TimeValue ybsc)
        {
            YbscValue = ybsc.ToStandard();
        }
        /// <summary>
        /// 带分钟的获取已用时长
        /// </summary>
        public TimeValue GetYyscWithMinute()
        {
            return TimeValue.MakeStandard(YyscValue).ToMinute();
        }
        /// <summary>
        /// 设置已用时长
        /// </summary>
        public void SetYysc(TimeValue yysc)
        {
            YyscValue = yysc.ToStandard();
        }
        /// <summary>
        /// 获取剩余时长
        /// </summary>
        public TimeValue GetSyscWithMinute()
        {
            // The three parts are combined in the order Kssc plus Ybsc minus Yysc. Each part is
            // converted with ToMinute before the arithmetic, and the result is converted again.
            return (GetKsscWithMinute() + GetYbscWithMinute() - GetYyscWithMinute()).ToMinute();
        }
        /// <summary>
        /// 获取实际的备用时长
        /// </summary>
        public TimeValue GetActualBssc(TimeValue bssc) {
            // The caller's bssc is added as given, while the other two parts go through ToMinute.
            // The sum itself is not converted.
            return GetKsscWithMinute() + GetYbscWithMinute() + bssc;
        }
        /// <summary>
        /// 获取减备用时长
        /// </summary>
        public TimeValue GetJianybssc()
        {
            // DateTime subtraction gives the gap between the two timestamps. For example, a
            // Dangqsj of 10:30 and a Zuihtjsj of 10:20 give 10 minutes. The span is negative when
            // Dangqsj is earlier. Callers can test IsEmptyZuihtjsj first.
            TimeSpan timespan = this.Dangqsj - this.Zuihtjsj;
            TimeValue jianybssc = TimeValue.FromTimeSpan(timespan);
            // YbscValue is read here with FromStandard, while the other getters use MakeStandard.
            jianybssc -= TimeValue.FromStandard(YbscValue);
            return jianybssc;
        }
        public TimeValue GetJianybsscWithMinute()
        {
            // This is GetJianybssc followed by ToMinute.
            return this.GetJianybssc().ToMinute();
        }
        /// <summary>
        /// 获取自动备分时长
        /// </summary>
        public TimeValue GetZiDBssc()
        {
            TimeSpan timespan = this.Dangqsj - this.Zuihtjsj;
            // Gives the same span as GetJianybssc, but without subtracting Ybsc.
            return TimeValue.FromTimeSpan(timespan);
        }
        /// <summary>
        /// 获取当前考试时长
        /// </summary>
        public TimeValue GetKaosscWithZiDBssc()
        {
            // Adds the unconverted exam duration to the time elapsed since Zuihtjsj.
            return GetKaossc() + GetZiDBssc();
        }
        public bool IsEmptyKaissj()
        {
            // What counts as empty is decided by DateTimeValue.IsEmpty.
            return DateTimeValue.IsEmpty(this.Kaissj);
        }
        public bool IsEmptyZuihtjsj()
        {
            return DateTimeValue.IsEmpty(this.Zuihtjsj);
        }
        #endregion
    }
    /// <summary>
    /// CandidateDataBundle-选答结果
    /// </summary>
    public class NCRETRCandidatePickReplyResultDataBundle
    {
        #region 变量
        private string testingSID;
        private string assessmentSID;
        private string candidateSID;
        private string sessionSID;
        private UsingStateValue usingState;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public NCRETRCandidatePickReplyResultDataBundle()
        {

        }

        /// <summary>
        /// The chained this() call runs first, then each value is stored through its setter with no
        /// checks.
        /// </summary>
        public NCRETRCandidatePickReplyResultDataBundle(string testingSID, string assessmentSID, string candidateSID,
            string sessionSID, UsingStateValue usingState)
            : this()
        {
            TestingSID = testingSID;
            AssessmentSID = assessmentSID;
            CandidateSID = candidateSID;
            SessionSID = sessionSID;
            UsingState = usingState;
        }
        #endregion

        #region 属性访问
        /// <summary>
        /// Set/Get-考试安排之SID
        /// </summary>
        public string TestingSID
        {
            get { return testingSID; }
            set { testingSID = value; }
        }
        /// <summary>
        /// Set/Get-考试之SID
        /// </summary>
        public string AssessmentSID
        {
            get { return assessmentSID; }
            set { assessmentSID = value; }
        }
        /// <summary>
        ///  Set/Get-考生之SID
        /// </summary>
        public string CandidateSID
        {
            get { return candidateSID; }
            set { candidateSID = value; }
        }
        /// <summary>
        /// Set/Get-会话之SID
        /// </summary>
        public string SessionSID
        {
            get { return sessionSID; }
            set { sessionSID = value; }
        }
        /// <summary>
        /// Set/Get-使用状态
        /// </summary>
        public UsingStateValue UsingState
        {
            get { return usingState; }
            set { usingState = value; }
        }
        #endregion
    }
}
