namespace TelleRio.Biz.Model.Center.Test
{
    /// <summary>
    /// Test Seat
    /// </summary>
    public abstract class BaseTestSeat
    {
        /// <summary>
        /// Get Test Seat SID
        /// </summary>
        /// <returns></returns>
        public abstract string GetSID();

        /// <summary>
        /// Get Test Seat Name
        /// </summary>
        /// <returns></returns>
        public abstract string GetName();

        /// <summary>
        /// Get Test Seat Sequence
        /// </summary>
        /// <returns></returns>
        public abstract int GetSeq();
    }
}
