/*
 * Carries one assessment attribute entry as four mutable strings (an assessment code, a name, a
 * description and a value), with no checks on what is stored.
 */
namespace TelleRio.SubSystem.CBT.TestingRun.Assessment
{
    public class TRAssessmentAttrValContent
    {
        string m_AssessmentCode;
        string m_Name;
        string m_Desc;
        string m_Value;

        public TRAssessmentAttrValContent() { }

        /// <summary>
        /// Runs the empty constructor first, then assigns each argument through its property
        /// setter, so null or empty strings are stored exactly as passed.
        /// </summary>
        public TRAssessmentAttrValContent(string assessmentCode, string name, string desc, string value) 
            : this()
        {
            this.AssessmentCode = assessmentCode;
            this.Name = name;
            this.Desc = desc;
            this.Value = value;
        }

        public string AssessmentCode
        {
            get { return m_AssessmentCode; }
            set { m_AssessmentCode = value; }
        }
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        public string Desc
        {
            get { return m_Desc; }  
            set { m_Desc = value; }
        }
        public string Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }
    }
}
