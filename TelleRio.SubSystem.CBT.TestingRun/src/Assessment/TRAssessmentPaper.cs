/*
 * Wraps a TRPaper as the copy handed out during a testing run, adding its creation time, a using
 * state, a usage count and a free-form extract-info string. The constructor starts each copy in
 * the Serving state with the default usage count and no extract info, so ExsitsExtractInfo is
 * false until ExtractInfo is set.
 */
#region Using Directives

using System;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.Infrastructure.DataType;
using static TelleRio.Biz.DataField.UsingState;

#endregion

namespace TelleRio.SubSystem.CBT.TestingRun.Assessment
{
    /// <summary>
    /// 测试运行中的考试用卷。相当于试卷复印品。
    /// </summary>
    public class TRAssessmentPaper
    {
        #region Public Fields

        /// <summary>
        /// The usage count the constructor gives a new copy; UsingCount has a public setter, so it
        /// can be changed afterwards.
        /// </summary>
        public static readonly Int32 DefaultUsingCount = IntCount.Zero;
        public static readonly String DefaultExtractInfo = default(String);
        public static readonly String DefaultExtractPolicy = default(String);

        #endregion Public Fields

        #region Public Methods

        /// <summary>
        /// 工厂方法。
        /// </summary>
        /// <returns></returns>
        public static DateTime MakeCreateTime()
        {
            // Returns the local clock time, the kind of value the constructor's createTime takes.
            return DateTime.Now;
        }

        #endregion Public Methods

        #region Public Constructors

        public TRAssessmentPaper(TRPaper paper, DateTime createTime)
        {
            Paper = paper;
            CreateTime = createTime;
            UsingState = UsingStateValue.Serving;
            UsingCount = DefaultUsingCount;
            ExtractInfo = null;
        }

        #endregion Public Constructors

        #region Public Properties

        public TRPaper Paper { get; protected set; }

        public DateTime CreateTime { get; protected set; }

        public UsingStateValue UsingState { get; set; }

        public Int32 UsingCount { get; set; }

        /// <summary>
        /// 用于存储试卷提取信息。
        /// </summary>
        public String ExtractInfo { get; set; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// 存在试卷提取信息？
        /// </summary>
        /// <returns></returns>
        public Boolean ExsitsExtractInfo()
        {
            // Null and the empty string both count as no extract info, but a whitespace-only
            // string does not.
            return (!String.IsNullOrEmpty(ExtractInfo));
        }

        #endregion Public Methods
    }
}
