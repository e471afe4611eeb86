/*
 * One manifest line: the segment's file name, a check value, a load value and the behavior flags
 * for that segment.
 */
namespace TelleRio.Support.Packaging.Division
{
    public class DataPackageDivideListEntry
    {
        #region Field

        private string mSegmentName;

        public string SegmentName
        {
            get { return mSegmentName; }
            set { mSegmentName = value; }
        }

        /// <summary>
        /// SplitPackage stores the whole package's check here, the same value in every entry.
        /// </summary>
        private string mSegmentCheck;

        public string SegmentCheck
        {
            get { return mSegmentCheck; }
            set { mSegmentCheck = value; }
        }

        /// <summary>
        /// SplitPackage fills this with an empty string.
        /// </summary>
        private string mSegmentLoad;

        public string SegmentLoad
        {
            get { return mSegmentLoad; }
            set { mSegmentLoad = value; }
        }


        private DataPackageDivideListEntryBehavior mBehavior;

        public DataPackageDivideListEntryBehavior Behavior
        {
            get { return mBehavior; }
            set { mBehavior = value; }
        }

        #endregion

        public DataPackageDivideListEntry(string segName, string segCheck, string segLoad)
        {
            SegmentName = segName;
            SegmentCheck = segCheck;
            SegmentLoad = segLoad;
            // Each entry gets its own new Behavior object, so changing one entry's flags leaves
            // the others unchanged.
            Behavior = new DataPackageDivideListEntryBehavior();
        }






    }
}
