/*
 * Standard paper marking result. It holds a result SID, the marked paper's SID, an Emfs value and
 * a list of standard unit results, and exposes them through the MarkingPaperResultBase overrides.
 * MakeWithPaper builds a fresh result with a SID from MakeSID, the zero Emfs default and an empty
 * unit list. GetMarkingUnitResults does not hand out the stored list. Instead it adds each stored
 * unit result to a new MarkingUnitResultList on every call.
 */
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Mark.Marking.Result.Extends.STD
{
    /// <summary>
    /// 标准的试卷批阅结果
    /// </summary>
    public class STDMarkingPaperResult : MarkingPaperResultBase
    {
        /// <summary>
        /// 短语拼写的默认参考值
        /// </summary>
        public const float EMFS_DEFAULT = 0.00f;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="sid">试卷批阅结果唯一标识</param>
        /// <param name="paperSID">试卷标识</param>
        /// <param name="emfs">短语拼写失分</param>
        public STDMarkingPaperResult(string sid, string paperSID, float emfs)
        {
            this.SID = sid;
            this.PaperSID = paperSID;
            this.Emfs = emfs;
            // Every constructed result starts with an empty, non-null unit list, so
            // GetMarkingUnitResults can iterate it straight away.
            this.MarkingUnitResults = new List<STDMarkingUnitResult>();
        }

        /// <summary>
        /// 通过试卷标识构造试卷批阅结果
        /// </summary>
        /// <param name="paperSID"></param>
        /// <returns></returns>
        public static STDMarkingPaperResult MakeWithPaper(string paperSID)
        {
            // The new SID comes from MakeSID, and Emfs starts at EMFS_DEFAULT, which is 0.00.
            return new STDMarkingPaperResult(MakeSID(), paperSID, EMFS_DEFAULT);
        }

        /// <summary>
        /// 试卷批阅结果唯一标识
        /// </summary>
        public string SID
        {
            get { return sid; }
            set { sid = value; }
        }

        /// <summary>
        /// 试卷标识
        /// </summary>
        public string PaperSID
        {
            get { return paperSID; }
            set { paperSID = value; }
        }

        /// <summary>
        /// 短语拼写失分
        /// </summary>
        public float Emfs
        {
            get { return emfs; }
            set { emfs = value; }
        }

        /// <summary>
        /// 试卷批阅结果的集合
        /// </summary>
        public List<STDMarkingUnitResult> MarkingUnitResults
        {
            get { return markingUnitResults; }
            // The setter is protected, so outside code changes the units through the list itself
            // rather than by replacing it.
            protected set { markingUnitResults = value; }
        }

        #region IMarkingPaperResult

        /// <summary>
        /// 获取试卷批阅结果的唯一标识
        /// </summary>
        /// <returns></returns>
        public override string GetSID()
        {
            return this.SID;
        }

        /// <summary>
        /// 读取试卷唯一标识
        /// </summary>
        /// <returns></returns>
        public override string GetPaperSID()
        {
            return this.PaperSID;
        }

        /// <summary>
        /// 读取短语拼写中的失分
        /// </summary>
        /// <returns></returns>
        public override float GetEmfs()
        {
            return this.Emfs;
        }

        /// <summary>
        /// 获取试卷的批阅结果
        /// </summary>
        /// <returns></returns>
        public override IMarkingUnitResultCollection GetMarkingUnitResults()
        {
            // A new collection is built on each call, so two calls return separate objects, and
            // neither is the MarkingUnitResults list itself.
            MarkingUnitResultList markingUnitResultList = new MarkingUnitResultList();
            foreach (var markingUnitResult in MarkingUnitResults)
            {
                markingUnitResultList.AddMarkingUnitResult(markingUnitResult);
            }
            return markingUnitResultList;
        }
        #endregion

        private string sid;

        private string paperSID;

        private float emfs;

        private List<STDMarkingUnitResult> markingUnitResults;
    }
}
