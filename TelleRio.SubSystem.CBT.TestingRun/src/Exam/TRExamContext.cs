/*
 * Keeps at most one current exam per context, with one shared context in the static Selecting
 * property that the static constructor creates before first use, so it is non-null unless a caller
 * sets it to null. The static helpers read the exam and its SID from that shared context; lookups
 * by SID return the held exam only on a match.
 */
using System;

using System.Diagnostics;

namespace TelleRio.SubSystem.CBT.TestingRun.Exam
{
    /// <summary>
    /// 考试上下文类
    /// </summary>
    public class TRExamContext : ITRExamSource
    {
        #region 类变量

        private static TRExamContext _selecting;

        #endregion

        #region 类变量:属性访问器

        public static TRExamContext Selecting
        {
            get { return _selecting; }
            set { _selecting = value; }
        }

        #endregion

        #region 类静态构造器

        static TRExamContext()
        {
            Selecting = new TRExamContext();
        }

        #endregion

        #region 类功能函数集

        /// <summary>
        /// 获取正被选择的有效考试
        /// </summary>
        /// <returns>考试</returns>
        public static TRExam GetValidSelectingExam()
        {
            // Debug.Assert runs only in debug builds; in release a null Selecting throws
            // NullReferenceException. The result is null whenever no exam has been set.
            Debug.Assert(Selecting != null);

            return Selecting.Exam;
        }

        /// <summary>
        /// 获取正被选择的有效考试的SID
        /// </summary>
        /// <returns>考试SID</returns>
        public static String GetValidSelectingExamSID()
        {
            Debug.Assert(Selecting != null);

            return Selecting.ExamSID;
        }

        #endregion 

        #region 实例变量

        private TRExam exam;

        #endregion

        #region 实例属性:属性访问器

        /// <summary>
        /// 考试
        /// </summary>
        public TRExam Exam { get { return exam; } set { exam = value; } }

        #endregion

        #region 实例属性

        /// <summary>
        /// 考试SID
        /// </summary>
        public String ExamSID { get { return (Exam == null) ? null : Exam.SID; } }

        #endregion

        #region 实例构造器

        /// <summary>
        /// 默认构造器
        /// </summary>
        public TRExamContext()
        { }

        #endregion

        #region 实例功能函数集

        public void Clear()
        {
            Exam = null;
        }
        #endregion

        #region 实例功能函数集

        public bool ExistsExam()
        {
            return (Exam != null);
        }
        #endregion

        #region ITRExamSource成员

        public TRExam GetTestingRunExamBySID(string examSID)
        {
            // Exam is checked first so EqualsSID is never called on null; a missing exam or a
            // different SID both give null.
            if (Exam != null && Exam.EqualsSID(examSID))
            {
                return Exam;
            }
            return null;
        }

        #endregion
    }
}
