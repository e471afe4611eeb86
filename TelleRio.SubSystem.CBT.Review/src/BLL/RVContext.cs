/*
 * Keeps the review module's runtime state (signed-in user, chosen paper and chosen assessment) in
 * one static instance that the services read and write, and builds prefixed identifier strings
 * from it. Each GetValid method throws ArgumentNullException when its field is unset. So the Make
 * methods need a user, and all of them except MakeTRCandidateSID also need an assessment.
 */
using System;
using TelleRio.SubSystem.CBT.Review.Model;
using TelleRio.SubSystem.CBT.Review.BLL.Service;

namespace TelleRio.SubSystem.CBT.Review.BLL
{
    /// <summary>
    /// 复核模块运行时上下文(单例)
    /// 
    /// 包括当前所选考试，登录用户，所选卷
    /// </summary>
    public class RVContext
    {
        /// <summary>
        /// Public and writable, so callers may replace it or set it to null; GetValidCurrent is the
        /// guarded way to read it.
        /// </summary>
        public static RVContext Current = new RVContext();

        public static RVContext GetValidCurrent()
        {
            if (Current == null)
            {
                throw new ArgumentNullException("RVContext.Current");
            }
            return Current;
        }

        public RVUser RVUser;
        public RVPaper RVPaper;
        public RVAssessment RVAssessment;

        public RVUser GetValidRVUser()
        {
            if (RVUser == null)
            {
                throw new ArgumentNullException("RVUser");
            }
            return RVUser;
        }

        public RVPaper GetValidRVPaper()
        {
            if (RVPaper == null)
            {
                throw new ArgumentNullException("RVPaper");
            }
            return RVPaper;
        }

        public RVAssessment GetValidRVAssessment()
        {
            if (RVAssessment == null)
            {
                throw new ArgumentNullException("RVAssessment");
            }
            return RVAssessment;
        }

        public string MakeTRCandidateSID()
        {
            // For username u1 this yields rv_cand_u1, and it throws if no user has signed in.
            return String.Format("rv_cand_{0}", GetValidRVUser().GetUsername());
        }

        public string MakeTRAssessmentSID()
        {
            // The assessment is checked before the user, so when both are unset the assessment
            // error comes first; for Name A1 and username u1 the result is rv_asse_A1_u1.
            return String.Format("rv_asse_{0}_{1}", this.GetValidRVAssessment().Name, this.GetValidRVUser().GetUsername());
        }

        public string MakeTRAASID()
        {
            return String.Format("rv_aa_{0}_{1}", this.GetValidRVAssessment().Name, this.GetValidRVUser().GetUsername());
        }

        public string MakeTRAAPSID()
        {
            return String.Format("rv_aap_{0}_{1}", this.GetValidRVAssessment().Name, this.GetValidRVUser().GetUsername());
        }
    }
}
