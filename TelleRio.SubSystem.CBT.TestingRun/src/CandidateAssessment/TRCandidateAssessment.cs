/*
 * Links a candidate, held by SID, to an assessment, and records a creation time and a using state.
 * The testing SID is reached through the assessment, so a missing assessment or testing gives null
 * parts instead of exceptions. GetKeyCode joins the candidate, assessment and testing SIDs into
 * one key string.
 */
using System;
using TelleRio.SubSystem.CBT.TestingRun.Candidate;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.Biz.Model.BaseData.Apply;
using static TelleRio.Biz.DataField.UsingState;
namespace TelleRio.SubSystem.CBT.TestingRun.CandidateAssessment {
	/// <summary>
	/// 测试考生考核（即考生的应用关联）
	/// </summary>
	public class TRCandidateAssessment {


		/// <summary>
		/// Uses the local machine clock directly, not an ITRTimeSource.
		/// </summary>
		public static System.DateTime MakeCreateTime() {
			return System.DateTime.Now;
		}
		#region 主体属性

		
		private string candidateSID;
		/// <summary>
		/// 考生SID
		/// </summary>
		public string CandidateSID {
			get { return candidateSID; }
			set { candidateSID = value; }
		}


        private TRAssessment assessment;
        /// <summary>
        /// 应用
        /// </summary>
        public TRAssessment Assessment {
            get { return assessment; }
            set { assessment = value; }
        }

		private System.DateTime createTime;

		public System.DateTime CreateTime {
			get { return createTime; }
			protected set { createTime = value; }
		}

		private UsingStateValue usingState;

		/// <summary>
		/// 使用状态
		/// </summary>
		public UsingStateValue UsingState {
			get { return usingState; }
			set { usingState = value; }
		}
		#endregion


		#region 构造

        /// <summary>
        /// A new link starts as InUsing, stamped with the current time. The other constructor
        /// restores both values from storage.
        /// </summary>
        public TRCandidateAssessment(string candidateSID, TRAssessment assessment) {
			this.CandidateSID = candidateSID;
			this.Assessment = assessment;
			this.CreateTime = TRCandidateAssessment.MakeCreateTime();
            this.UsingState = UsingStateValue.InUsing;
		}

		public TRCandidateAssessment(string candidateSID, TRAssessment assessment, DateTime createTime, UsingStateValue usingState) {
			this.CandidateSID = candidateSID;
			this.Assessment = assessment;
			this.CreateTime = createTime;
			this.UsingState = usingState;
        }
        #endregion

        #region 方法

        /// <summary>
        /// A null object gives a null key rather than a key made of padding only.
        /// </summary>
        public static string GenerateKeyCode(TRCandidateAssessment obj) {
            if (obj == null) {
                return null;
            }
            return GenerateKeyCode(obj.GetTestingSID(), obj.GetCandidateSID(), obj.GetAssessmentSID());
        }

        /// <summary>
        /// The parameters come in testing, candidate, assessment order, but the output is
        /// candidate_assessment_testing. {0,4} right-aligns each part to at least four characters
        /// and never truncates, so "7", "12", "3" gives "   7_  12_   3". A null SID formats as
        /// empty and becomes four spaces.
        /// </summary>
        public static string GenerateKeyCode(string testingSID, string candidateSID, string assessmentSID) {
            return string.Format("{0,4}_{1,4}_{2,4}", candidateSID, assessmentSID, testingSID);
        }

        public string GetCandidateSID() {
            return this.CandidateSID;
        }

        public bool ExistsAssessment() {
            return this.Assessment != null;
        }

        public string GetAssessmentSID() {
            return this.ExistsAssessment() ? this.Assessment.SID : null;
        }

        public bool ExistsTesting() {
            return this.ExistsAssessment() ? this.Assessment.ExistsTesting() : false;
        }

        /// <summary>
        /// Null when either the assessment or its testing is absent.
        /// </summary>
        public string GetTestingSID() {
            return this.ExistsTesting() ? this.Assessment.GetTestingSID() : null;
        }

        public string GetKeyCode() {
            return GenerateKeyCode(this);
        }
        #endregion

	}

}
