/*
 * Exam project whose SID, name and code are public settable strings, returned unchanged through
 * the BaseProject overrides. The parameterless constructor leaves all three null until a caller
 * sets them.
 */
using TelleRio.Biz.Model.Exam;

namespace TelleRio.SubSystem.CBT.Model.Project
{
    /// <summary>
    /// 考试项目。
    /// </summary>
    public class CBTProject : BaseProject
    {
        public CBTProject() { }

        public CBTProject(string sid, string name, string code)
        {
            this.SID = sid;
            this.Name = name;
            this.Code = code;
        }

        public string SID { get; set; }

        public string Name { get; set; }

        public string Code { get; set; }

        /// <summary>
        /// Each override returns the stored value as is, so a null property gives a null result.
        /// </summary>
        public override string GetSID() { return this.SID; }

        public override string GetName() { return this.Name; }

        public override string GetCode() { return this.Code; }
    }
}
