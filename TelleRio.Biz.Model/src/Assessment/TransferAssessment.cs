/*
 * Carries an assessment between packages and profiles as plain settable fields and serves them
 * through the AssessmentBase overrides. Its papers live in a TransferPaperList that is made at
 * construction.
 */
using TelleRio.Biz.Model.Paper;

namespace TelleRio.Biz.Model.Assessment
{
    /// <summary>
    /// 传递测评科目：在包、档案之间传递的测评内容（标识、名称、代码、属性值串与其试卷）
    /// </summary>
    public class TransferAssessment : AssessmentBase
    {
        public string SID { get; set; }

        public string Name { get; set; }

        public string Code { get; set; }

        /// <summary>
        /// 属性值（压缩的字符串）
        /// </summary>
        public string AttrVals { get; set; }

        /// <summary>
        /// Only the constructor sets this, so it is never null after construction, and callers fill
        /// the list in place.
        /// </summary>
        public TransferPaperList Papers { get; private set; }

        public TransferAssessment(string sid, string name, string code, string attrVals)
        {
            this.SID = sid;
            this.Name = name;
            this.Code = code;
            this.AttrVals = attrVals;
            this.Papers = new TransferPaperList();
        }

        public override string GetSID()
        {
            return this.SID;
        }

        public override string GetName()
        {
            return this.Name;
        }

        /// <summary>
        /// Exposes the papers through ToBasePapers as the IPaperCollection the base class expects.
        /// </summary>
        public override IPaperCollection GetPapers()
        {
            return this.Papers.ToBasePapers();
        }
    }
}
