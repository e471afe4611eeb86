/*
 * Carries two flags, CheckSegment and CheckPackage, for a divide list entry; the parameterless
 * constructor turns both on, and the other sets them as given.
 */
namespace TelleRio.Support.Packaging.Division
{
    public class DataPackageDivideListEntryBehavior
    {
        #region
        public bool CheckSegment { get; set; }
        public bool CheckPackage { get; set; }
        #endregion

        #region
        public DataPackageDivideListEntryBehavior()
        {
            this.CheckSegment = true;
            this.CheckPackage = true;
        }

        public DataPackageDivideListEntryBehavior(bool checkSegment, bool checkPackage)
        {
            this.CheckSegment = checkSegment;
            this.CheckPackage = checkPackage;
        }
        #endregion
    }
}
