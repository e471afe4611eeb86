using System;

namespace TelleRio.SubSystem.CBT.Model.Testing
{
    /// <summary>
    /// Null Object for ICBTTestingCandidateSource.
    /// </summary>
    /// <remarks>
    /// A Singleton
    /// </remarks>
    public class NullCBTTestingCandidateSource : ICBTTestingCandidateSource
    {
        #region Singleton

        /// <summary>
        /// Created on the first GetInstance call and then shared by every caller.
        /// </summary>
        private static NullCBTTestingCandidateSource _instance = null;

        /// <summary>
        /// Constructor
        /// </summary>
        private NullCBTTestingCandidateSource()
        {
            //nop
        }

        /// <summary>
        /// Get the unique instance of this class -- A Singleton.
        /// </summary>
        /// <returns></returns>
        public static NullCBTTestingCandidateSource GetInstance()
        {
            if (_instance == null)
            {
                _instance = new NullCBTTestingCandidateSource();
            }

            return _instance;
        }

        #endregion

        #region ICBTTestingCandidateSource Members

        /// <summary>
        /// Return null.
        /// </summary>
        /// <param name="testingCandidateSID"></param>
        /// <returns></returns>
        public CBTTestingCandidateBase GetCBTTestingCandidateBySID(String testingCandidateSID)
        {
            // Always null whatever the SID, so callers must treat a null candidate as none found.
            return null;
        }

        #endregion
    }
}
