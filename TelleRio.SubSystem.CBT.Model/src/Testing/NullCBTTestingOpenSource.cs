using System;

namespace TelleRio.SubSystem.CBT.Model.Testing
{
    /// <summary>
    /// Null Object for ICBTTestingOpenSource.
    /// </summary>
    /// <remarks>
    /// A Singleton
    /// </remarks>
    public class NullCBTTestingOpenSource : ICBTTestingOpenSource
    {
        #region Singleton

        /// <summary>
        /// Created on the first GetInstance call and then shared by every caller.
        /// </summary>
        private static NullCBTTestingOpenSource _instance = null;

        /// <summary>
        /// Constructor
        /// </summary>
        private NullCBTTestingOpenSource()
        {
            //nop
        }

        /// <summary>
        /// Get the unique instance of this class -- A Singleton.
        /// </summary>
        /// <returns></returns>
        public static NullCBTTestingOpenSource GetInstance()
        {
            if (_instance == null)
            {
                _instance = new NullCBTTestingOpenSource();
            }

            return _instance;
        }

        #endregion

        #region ICBTTestingOpenSource Members

        /// <summary>
        /// Return null.
        /// </summary>
        /// <param name="testingOpenSID"></param>
        /// <returns></returns>
        public CBTTestingOpenBase GetCBTTestingOpenBySID(String testingOpenSID)
        {
            // Always null whatever the SID, so callers must treat a null session as none found.
            return null;
        }

        #endregion
    }
}
