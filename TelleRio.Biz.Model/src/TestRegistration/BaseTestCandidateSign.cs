/*
 * Abstract contract for a candidate's test signup: subclasses link it to its registration and
 * candidate, give the selected subject info, validate that selection and create signup info.
 */
namespace TelleRio.Biz.Model.TestRegistration
{
    public abstract class BaseTestCandidateSign
    {
        public abstract BaseTestRegistration GetTestRegistrationRef();

        public abstract Candidate.Test.BaseTestCandidate GetTestCandidate();

        public abstract BaseTestSubjectSignInfo GetTestSignSelectInfo();

        public abstract bool ValidateSignSelect();

        public abstract BaseTestCandidateSignInfo CreateSignInfo();
    }
}
