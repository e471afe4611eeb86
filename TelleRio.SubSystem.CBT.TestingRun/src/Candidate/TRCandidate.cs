/*
 * Holds one examinee's record for a test run: identity strings, attribute strings, a photo data
 * name with its usability state, and optional links to a TRTesting and a CBTPhoto. The two
 * constructors fill these fields, and SID and XM can only change afterwards from this class or a
 * subclass. The overrides of CBTTestCandidateBase expose the SID, test code and photo image, while
 * account and summary stay null. MakeSID is static and returns a value that callers pass in as the
 * sid argument.
 */
using System;
using System.Drawing;

using static TelleRio.Biz.DataField.UsingState;
using TelleRio.SubSystem.CBT.Model.Photo;
using TelleRio.SubSystem.CBT.Model.Account;
using TelleRio.SubSystem.CBT.Model.Candidate;

using TelleRio.SubSystem.CBT.TestingRun.Testing;

namespace TelleRio.SubSystem.CBT.TestingRun.Candidate
{
    /// <summary>
    /// Examinee record for a test run, holding identity, attribute values, photo state and the
    /// testing it belongs to.
    /// </summary>
    public class TRCandidate: CBTTestCandidateBase
    {
        //-----------------------------------------------------------------------
        private string sid;
        private string xm;
        private string testCode;
        private string idCode;
        private string attrVals;
        private string attrValsArrange;
        private string attrValsRegion;
        private string photoDataName;
        /// <summary>
        /// The shorter constructor sets this to CanNotUse; the longer one takes whatever state the
        /// caller passes.
        /// </summary>
        private UsingStateValue photoDataContentUsingState;
        /// <summary>
        /// May be null; ExistsTesting and GetTestingSID check for that before reading it.
        /// </summary>
        private TRTesting testing;

        /// <summary>
        /// Neither constructor sets this, so it stays null until Photo is assigned, and ExistsPhoto
        /// and GetPhotoImage report no photo until then.
        /// </summary>
        private CBTPhoto photo;
        //-----------------------------------------------------------------------
        public TRCandidate(string sid, string xm, 
            string testCode, string idCode, string photoDataName,
            TRTesting testing)
        {
            this.SID = sid;
            this.XM = xm;
            this.TestCode = testCode;
            this.IDCode = idCode;
            this.PhotoDataName = photoDataName;
            // This constructor leaves the attribute values null and marks the photo content as
            // unusable until it is set.
            this.photoDataContentUsingState = UsingStateValue.CanNotUse;
            this.Testing = testing;
        }
        //-----------------------------------------------------------------------
        public TRCandidate(string sid, string xm, string testCode, string idCode,
            string attrVals, string attrValsArrange, string attrValsRegion,
            string photoDataName, UsingStateValue photoDataContentUsingState,
            TRTesting testing)
        {
            this.SID = sid;
            this.XM = xm;
            this.TestCode = testCode;
            this.IDCode = idCode;
            this.AttrVals = attrVals;
            // These two fields are written directly while the others go through their properties;
            // since every setter only stores the value, both routes give the same result.
            this.attrValsArrange = attrValsArrange;
            this.attrValsRegion = attrValsRegion;
            this.PhotoDataName = photoDataName;
            this.photoDataContentUsingState = photoDataContentUsingState;
            this.Testing = testing;
        }

        //-----------------------------------------------------------------------
        public static string MakeSID()
        {
            // Creates no instance and touches no instance state; because the SID setter is
            // protected, a new SID reaches an object only through a constructor argument or a
            // subclass.
            return TelleRio.Infrastructure.DataType.SIDObject.NewSID();
        }

        //-----------------------------------------------------------------------
        public string SID
        {
            get { return sid; }
            // Protected, so after construction only this class or a derived class can replace the
            // SID.
            protected set { sid = value; }
        }
        public string XM
        {
            get { return xm; }
            // Protected like SID; the name shown by GetDescription is fixed once the object is
            // built, unless a subclass changes it.
            protected set { xm = value; }
        }
        public string TestCode
        {
            get { return testCode; }
            // Public and unchecked, so TestCode can be changed or set to null at any time, and
            // GetTestCode and GetDescription reflect the change at once.
            set { testCode = value; }
        }
        public string IDCode
        {
            get { return idCode; }
            set { idCode = value; }
        }
        public string AttrVals
        {
            get { return attrVals; }
            set { attrVals = value; }
        }
        public string AttrValsArrange
        {
            get { return attrValsArrange; }
            set { attrValsArrange = value; }
        }
        public string AttrValsRegion
        {
            get { return attrValsRegion; }
            set { attrValsRegion = value; }
        }
        public string PhotoDataName
        {
            get { return photoDataName; }
            set { photoDataName = value; }
        }
        public UsingStateValue PhotoDataContentUsingState
        {
            get { return photoDataContentUsingState; }
            // Can be changed freely after construction, for example from CanNotUse to another
            // state once the photo content is ready.
            set { photoDataContentUsingState = value; }
        }
        public TRTesting Testing 
        {
            get { return testing; }
            set { testing=value; }
        }
        public CBTPhoto Photo
        {
            get { return photo; }
            set { photo = value; }
        }

        //-----------------------------------------------------------------------
        public bool ExistsTesting()
        {
            // A testing counts as present whenever the reference is non-null; its own state is not
            // inspected.
            return null != this.Testing;
        }
        public bool ExistsPhoto()
        {
            return null != this.Photo;
        }
        public string GetTestingSID()
        {
            // Null when no testing is attached.
            return this.ExistsTesting() ? this.Testing.SID : null;
        }

        //-----------------------------------------------------------------------
        // 重写CBTTestCandidateBase的虚方法
        public override CBTAccountBase GetAccount()
        {
            // No account or summary is kept for this examinee type; both return null.
            return null;
        }
        public override string GetSummary()
        {
            return null;
        }
        public override Image GetPhotoImage()
        {
            // Null when no photo has been assigned.
            return this.Photo != null ? this.Photo.Image : null;
        }
        public override string GetSID()
        {
            // Returns the SID given at construction, which may be null, since neither constructor
            // checks it.
            return this.SID;
        }
        public override string GetTestCode()
        {
            // Returns the current TestCode, including null, with no fallback value.
            return this.TestCode;
        }

        //-----------------------------------------------------------------------
        public String GetDescription()
        {
            // For example XM "A" and TestCode "T001" give "A[T001]".
            return string.Format("{0}[{1}]", this.XM, this.TestCode);
        }
    }
}
