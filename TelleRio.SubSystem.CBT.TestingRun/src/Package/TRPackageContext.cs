
/*
 * Process-wide holder for four package naming strings, reached through the static Current. The
 * static constructor fills Current with a new instance whose strings are all null until callers
 * assign them. The Current setter is public, so the whole context can be swapped out.
 */
namespace TelleRio.SubSystem.CBT.TestingRun.Package
{
    public class TRPackageContext
    {
        #region singleton

        private static TRPackageContext _Current;
        /// <summary>
        /// No locking is done; concurrent readers see whichever instance was assigned last, and a
        /// caller holding the old reference keeps seeing that one.
        /// </summary>
        public static TRPackageContext Current
        {
            get
            {
                return _Current;
            }
            set
            {
                _Current = value;
            }
        }

        static TRPackageContext()
        {
            Current = new TRPackageContext();
        }
        #endregion singleton

        #region member

        /// <summary>
        /// All four values start null and stay so until set; none is checked or derived here.
        /// </summary>
        private string _DataPackageName;
        private string _DataPackageDivideListName;
        private string _DataSegmentPrefix;
        private string _DataSegmentSuffix;

        public string DataPackageName
        {
            get
            {
                return this._DataPackageName;
            }
            set
            {
                this._DataPackageName = value;
            }
        }

        public string DataPackageDivideListName
        {
            get
            {
                return this._DataPackageDivideListName;
            }
            set
            {
                this._DataPackageDivideListName = value;
            }
        }

        public string DataSegmentPrefix
        {
            get
            {
                return this._DataSegmentPrefix;
            }
            set
            {
                this._DataSegmentPrefix = value;
            }
        }

        public string DataSegmentSuffix
        {
            get
            {
                return this._DataSegmentSuffix;
            }
            set
            {
                this._DataSegmentSuffix = value;
            }
        }

        #endregion member
    }
}
