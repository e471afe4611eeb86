/*
 * Holds one exam candidate's identifying strings and serves them through the candidate base-class
 * contract, together with a list type that can pass its members on as a generic candidate
 * collection. A candidate is a plain mutable holder with no validation. The six-argument
 * constructor and Make fill every field, while MakeWithSID fills only the SID and leaves the other
 * fields null. The overrides report SID as the identifier and Zkzh as the test code, and build a
 * one-line summary from Zkzh and Xm. ToCBTCandidates adds each member, in list order, to a newly
 * created CBTTestCandidateList.
 */
using System;
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.Model.Candidate;

namespace TALVEVEX.WELSAVIO.CBT.Model.Candidate
{
    /// <summary>
    /// 考生模型
    /// </summary>
    public class WELSAVIOTestCandidate : CBTTestCandidateBase
    {
        #region 变量
        // SID
        private string sid;
        // 准考证号
        private string zkzh;
        // 报名号
        private string bmh;
        // 姓名
        private string xm;
        // 身份证号
        private string sfzh;
        // 照片数据名称
        private string photoDataName;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public WELSAVIOTestCandidate()
        {

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public WELSAVIOTestCandidate(string sid, string zkzh, string bmh, string xm, string sfzh, string photoDataName)
        {
            // Assignment goes through the property setters, which only store the value, so any
            // argument may be null or empty.
            SID = sid;
            Zkzh = zkzh;
            Bmh = bmh;
            Xm = xm;
            Sfzh = sfzh;
            PhotoDataName = photoDataName;
        }
        #endregion

        #region 扩展函数
        /// <summary>
        /// 构造
        /// </summary>
        public static WELSAVIOTestCandidate Make(string sid, string zkzh, string bmh, string xm, string sfzh, string photoDataName)
        {
            // Static shorthand for the six-argument constructor, with no extra checks.
            return new WELSAVIOTestCandidate(sid, zkzh, bmh, xm, sfzh, photoDataName);
        }

        /// <summary>
        /// 构造考生(仅含SID)
        /// </summary>
        public static WELSAVIOTestCandidate MakeWithSID(string sid)
        {
            // The object initializer sets only SID, so GetTestCode returns null for this candidate
            // and the summary shows blank values.
            return new WELSAVIOTestCandidate
            {
                SID = sid
            };
        }
        #endregion

        #region 属性访问
        /// <summary>
        /// Set/Get-SID
        /// </summary>
        public string SID
        {
            get { return sid; }
            set { sid = value; }
        }

        /// <summary>
        /// Set/Get-准考证
        /// </summary>
        public string Zkzh
        {
            get { return zkzh; }
            set { zkzh = value; }
        }

        /// <summary>
        /// Set/Get-报名号
        /// </summary>
        public string Bmh
        {
            get { return bmh; }
            set { bmh = value; }
        }

        /// <summary>
        /// Set/Get-姓明
        /// </summary>
        public string Xm
        {
            get { return xm; }
            set { xm = value; }
        }

        /// <summary>
        /// 身份证
        /// </summary>
        public string Sfzh
        {
            get { return sfzh; }
            set { sfzh = value; }
        }

        /// <summary>
        /// Set/Get-照片数据名称
        /// </summary>
        public string PhotoDataName
        {
            get { return photoDataName; }
            set { photoDataName = value; }
        }
        #endregion

        #region 提供方法
        /// <summary>
        /// 取得SID
        /// </summary>
        /// <returns>
        /// 返回对应的SID
        /// </returns>
        public override string GetSID()
        {
            // Returns whatever the SID property holds, including null.
            return SID;
        }

        /// <summary>
        /// 取得考号
        /// </summary>
        /// <returns>
        /// 返回对应的考号
        /// </returns>
        public override string GetTestCode()
        {
            // The test code reported to the base contract is the Zkzh value.
            return Zkzh;
        }

        /// <summary>
        /// 取得账户
        /// </summary>
        /// <returns>
        /// 返回对应的账户
        /// </returns>
        public override TelleRio.SubSystem.CBT.Model.Account.CBTAccountBase GetAccount()
        {
            // Always returns null for this candidate type, so callers of the base contract must
            // handle a missing account.
            return null;
        }

        /// <summary>
        /// 取得摘要
        /// </summary>
        /// <returns>
        /// 返回摘要
        /// </returns>
        public override string GetSummary()
        {
            // String.Format renders a null argument as empty text. With Zkzh "A1" and Xm "B", the
            // result is the first label, A1, four spaces, the second label, then B.
            return String.Format("准考证号:{0}    姓名:{1}", this.Zkzh, this.Xm);
        }
        #endregion
    }

    /// <summary>
    /// 考生模型列表
    /// </summary>
    public class WELSAVIOTestCandidateList : List<WELSAVIOTestCandidate>, INCRETestCandidateCollection
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public WELSAVIOTestCandidateList() : base()
        { }

        /// <summary>
        /// 构造函数
        /// </summary>
        public WELSAVIOTestCandidateList(WELSAVIOTestCandidate item) : base()
        {
            // List<T>.Add accepts null for a reference type, so this constructor also stores a
            // null item.
            Add(item);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public WELSAVIOTestCandidateList(IEnumerable<WELSAVIOTestCandidate> collection)
            : base(collection)
        { }

        /// <summary>
        /// 转换为CBTTestCandidateList
        /// </summary>
        public ICBTTestCandidateCollection ToCBTCandidates()
        {
            // A new target list is built on every call, so adding to or removing from the result
            // does not change this list's membership.
            CBTTestCandidateList list = new CBTTestCandidateList();

            foreach (WELSAVIOTestCandidate info in this)
            {
                list.Add(info);
            }

            return list;
        }      

    }

}
