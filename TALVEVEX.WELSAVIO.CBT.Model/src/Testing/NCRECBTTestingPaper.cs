/*
 * Models a test paper package: identity fields, a validity window, a data name, a usage state, the
 * raw content bytes and a link to the owning test. Unlike the other testing models it derives from
 * no CBT base type, so its Get methods are ordinary members, not overrides. For storage,
 * GetDataContentUsingStateValue turns the usage state into an int through
 * UsingState.ConvertToInteger. NCRECBTTestingPaperList is a plain list of papers.
 */
using System;
using TelleRio.Biz.DataField;
using static TelleRio.Biz.DataField.UsingState;

namespace TALVEVEX.WELSAVIO.CBT.Model.Testing
{
    /// <summary>
    /// 机试试卷（数据包）模型
    /// </summary>
    public class NCRECBTTestingPaper
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public NCRECBTTestingPaper()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public NCRECBTTestingPaper(string sid, string name, string code, DateTime effectiveBeginTime, DateTime effectiveEndTime,
            string dataName, UsingStateValue dataContentUsingState, byte[] dataContent)
        {
            // Testing is not a constructor parameter, so it must be assigned afterwards, or
            // GetTestingSID returns null.
            SID = sid;
            Name = name;
            Code = code;
            // No check is made that EffectiveBeginTime comes before EffectiveEndTime.
            EffectiveBeginTime = effectiveBeginTime;
            EffectiveEndTime = effectiveEndTime;
            DataName = dataName;
            DataContentUsingState = dataContentUsingState;
            // The array is stored by reference, so later changes the caller makes to it show
            // through DataContent.
            DataContent = dataContent;
        }
        #endregion

        #region 属性访问
        public string SID { get; set; }

        public string Name { get; set; }

        public string Code { get; set; }

        /// <summary>
        /// Set/Get-有效期开始时间
        /// </summary>
        public DateTime EffectiveBeginTime { get; set; }

        /// <summary>
        /// Set/Get-有效期结束时间
        /// </summary>
        public DateTime EffectiveEndTime { get; set; }

        /// <summary>
        /// Set/Get-数据名称
        /// </summary>
        public string DataName { get; set; }

        /// <summary>
        /// Set/Get-数据内容使用状态
        /// </summary>
        public UsingStateValue DataContentUsingState { get; set; }

        /// <summary>
        /// Set/Get-数据内容
        /// </summary>
        public byte[] DataContent { get; set; }

        /// <summary>
        /// Set/Get-所属机试
        /// </summary>
        public NCRECBTTesting Testing { get; set; }
        #endregion

        #region 提供方法
        public string GetSID()
        {
            return SID;
        }

        public string GetName()
        {
            return Name;
        }

        public string GetCode()
        {
            return Code;
        }

        public string GetDataName()
        {
            return DataName;
        }

        /// <summary>
        /// 取得所属机试之SID，没有机试时返回null
        /// </summary>
        public string GetTestingSID()
        {
            // Returns null rather than throwing when Testing is unset.
            return Testing == null ? null : Testing.SID;
        }

        /// <summary>
        /// 取得数据内容使用状态的整数值（存储用）
        /// </summary>
        public int GetDataContentUsingStateValue()
        {
            return UsingState.ConvertToInteger(DataContentUsingState);
        }
        #endregion
    }

    /// <summary>
    /// 机试试卷模型列表
    /// </summary>
    public class NCRECBTTestingPaperList : System.Collections.Generic.List<NCRECBTTestingPaper>
    {
    }
}
