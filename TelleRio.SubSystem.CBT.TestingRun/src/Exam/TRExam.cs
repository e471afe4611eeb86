/*
 * Holds an exam's identity and metadata in seven private fields, each exposed as a read-write
 * property, and answers the base class's SID, name and code getters from those fields. Static
 * helpers supply a new SID, the current local time as a creation time, and a placeholder exam that
 * carries only a SID. GetUsingStateValue gives the integer form of the using state.
 */
using System;

using TelleRio.Infrastructure.DataType;
using static TelleRio.Biz.DataField.UsingState;
using SSCBTEM = TelleRio.SubSystem.CBT.Model.Exam;

namespace TelleRio.SubSystem.CBT.TestingRun.Exam
{
    /// <summary>
    /// 考试类
    /// </summary>
    public class TRExam : SSCBTEM.CBTExamBase
    {
        #region 实例构造器

        /// <summary>
        /// 默认构造器
        /// </summary>
        public TRExam()
            : base()
        { }

        /// <summary>
        /// 实例构造器。
        /// </summary>
        /// <param name="sid">SID</param>
        /// <param name="code">代码</param>
        /// <param name="createTime">创建时间</param>
        /// <param name="name">名称</param>
        /// <param name="author">作者</param>
        /// <param name="iconDataName">图标数据名</param>
        /// <param name="usingState">启用状态</param>
        public TRExam(String sid, DateTime createTime,
            String name, String code, String iconDataName, String author, UsingStateValue usingState)
            : base()
        {
            // Values are stored as given with no checks, so null strings are kept. The parameter
            // order is sid, createTime, name, code, iconDataName, author, usingState; name, code,
            // iconDataName and author are adjacent strings, so a swapped argument still compiles.
            SID = sid;
            CreateTime = createTime;
            Name = name;
            Code = code;
            IconDataName = iconDataName;
            Author = author;
            UsingState = usingState;
        }

        #endregion

        #region 类功能函数集

        /// <summary>
        /// 构造SID
        /// </summary>
        /// <returns></returns>
        public static String MakeSID()
        {
            return SIDObject.NewSID();
        }

        /// <summary>
        /// 构造创建时间。
        /// </summary>
        /// <returns></returns>
        public static DateTime MakeCreateTime()
        {
            // DateTime.Now is local time, so creation times depend on the machine's time zone
            // setting.
            return DateTime.Now;
        }

        /// <summary>
        /// 构造考试
        /// </summary>
        /// <param name="examSID">考试SID</param>
        /// <returns>考试</returns>
        public static TRExam MakeWithSID(String examSID)
        {
            // Only the SID is meaningful; the create time is DateTimeValue.Empty, the state is
            // UnUsed, and name, code, icon data name and author are null, so GetName and GetCode
            // return null for such an exam.
            return new TRExam(examSID, DateTimeValue.Empty, null, null, null, null, UsingStateValue.UnUsed);
        }

        #endregion

        #region SSCBTEM.CBTExamBase成员

        /// <summary>
        /// SID
        /// </summary>
        public String SID
        {
            // Plain pass-through properties with no validation; the Get overrides below read them,
            // so a value set here is what those overrides return.
            get => sid;
            set => sid = value;
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get => createTime;
            set => createTime = value;
        }

        public String Name
        {
            get => name;
            set => name = value;
        }

        public String Code
        {
            get => code;
            set => code = value;
        }

        public String IconDataName
        {
            get => iconDataName;
            set => iconDataName = value;
        }

        public String Author
        {
            get => author;
            set => author = value;
        }

        public UsingStateValue UsingState
        {
            get => usingState;
            set => usingState = value;
        }

        #endregion

        #region 实例变量

        private String sid;

        private DateTime createTime;

        private String name;

        private String code;

        private String iconDataName;

        private String author;

        private UsingStateValue usingState;

        #endregion

        #region 实例功能函数集

        /// <summary>
        /// 获取SID
        /// </summary>
        /// <returns></returns>
        public override string GetSID()
        {
            return SID;
        }

        /// <summary>
        /// 获取名称
        /// </summary>
        /// <returns></returns>
        public override string GetName()
        {
            return Name;
        }

        /// <summary>
        /// 获取代码
        /// </summary>
        /// <returns></returns>
        public override string GetCode()
        {
            return Code;
        }

        public Int32 GetUsingStateValue()
        {
            // Delegates to the UsingState helper's ConvertToInteger for the numeric form.
            return TelleRio.Biz.DataField.UsingState.ConvertToInteger(UsingState);
        }

        #endregion
    }
}
