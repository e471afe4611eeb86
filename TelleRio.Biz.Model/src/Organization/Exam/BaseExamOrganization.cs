/*
 * Abstract contract for an exam organization, giving its identifier, name and code, plus
 * references to an organization and an exam.
 */
namespace TelleRio.Biz.Model.Organization.Exam
{
    public abstract class BaseExamOrganization
    {
        public abstract string GetSID();
        public abstract string GetName();
        public abstract string GetCode();
        public abstract BaseOrganization GetOrgRef();
        public abstract TelleRio.Biz.Model.Exam.BaseExam GetExamRef();
    }
}
