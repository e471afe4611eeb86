/*
 * Holds the client's runtime settings so other code can read them from one object. Most settings
 * are public fields or simple pass-through properties, with no validation or defaults beyond the
 * language's own (null strings, zero numbers, false booleans). The resource, display view and
 * package configuration sections are stored as XML text. Their Get methods parse the stored text
 * into a new section object on each call, and their Set methods serialize a section back into that
 * text. The Debug.Assert checks in the Set methods run only in debug builds.
 */
using System.Diagnostics;

using TelleRio.Support.Functions;

using TelleRio.Biz.Model.Resource.Config;
using TelleRio.SubSystem.CBT.Model.DisplayView.Config;
using TelleRio.Support.Packaging.Config;

using TelleRio.SubSystem.CBT.Model.Project;

namespace TelleRio.SubSystem.CBT.TestingRun.Metadata
{
    /// <summary>
    /// Client settings kept as plain public fields and properties; several configuration sections
    /// are stored as XML text and turned back into objects on request.
    /// </summary>
    public class TRMetadata
    {
        /// <summary>
        /// These two paths, like the other public fields, are read and assigned directly with no
        /// accessor logic, so a null or empty value is kept as given.
        /// </summary>
        public string CBT_VM_SHARED_FOLDER_V_DIR_PATH_CLN_KSWJJ;
        public string CBT_VM_SHARED_FOLDER_V_DIR_PATH_CLN;

        /// <summary>
        /// Nothing here parses the caption formats string; it is kept exactly as assigned.
        /// </summary>
        public string CBT_VM_VBOX_PROCESS_NAME_KILL;
        public string CBT_VM_VBOX_VIEW_CAPTION_FORMATS;

        /// <summary>
        /// The name and the guest credentials are plain strings with no checks; an unset field
        /// stays null.
        /// </summary>
        public string CBT_VM_NAME_CLN;
        public string CBT_VM_GUEST_OS_USERNAME_CLN;
        public string CBT_VM_GUEST_OS_PASSWORD_CLN;

        public string CBT_VM_VBOX_MANAGER_FILE_PATH_CLN;

        /// <summary>
        /// The key and IV are plain strings; this class neither converts them to bytes nor checks
        /// their length.
        /// </summary>
        private string _DESDefaultKey;

        public string DESDefaultKey
        {
            get
            {
                return this._DESDefaultKey;
            }
            set
            {
                this._DESDefaultKey = value;
            }
        }

        private string _DESDefaultIV;

        public string DESDefaultIV
        {
            get
            {
                return this._DESDefaultIV;
            }
            set
            {
                this._DESDefaultIV = value;
            }
        }

        /// <summary>
        /// This key/IV pair is separate from DESDefaultKey and DESDefaultIV; setting one pair
        /// leaves the other unchanged.
        /// </summary>
        private string _QBPaperDataPackageItemFileCrypt_DES_Key;

        public string QBPaperDataPackageItemFileCrypt_DES_Key
        {
            get
            {
                return this._QBPaperDataPackageItemFileCrypt_DES_Key;
            }
            set
            {
                this._QBPaperDataPackageItemFileCrypt_DES_Key = value;
            }
        }

        private string _QBPaperDataPackageItemFileCrypt_DES_IV;

        public string QBPaperDataPackageItemFileCrypt_DES_IV
        {
            get
            {
                return this._QBPaperDataPackageItemFileCrypt_DES_IV;
            }
            set
            {
                this._QBPaperDataPackageItemFileCrypt_DES_IV = value;
            }
        }

        /// <summary>
        /// An unset option reads as false.
        /// </summary>
        public bool CBT_FILE_RSYNC_CLIENT_UPLOAD_TIMER_OPTION;

        /// <summary>
        /// There is no range check, so zero or negative intervals are stored unchanged.
        /// </summary>
        public int CBT_FILE_RSYNC_CLIENT_UPLOAD_TIMER_INTERVAL;

        public string CBT_FILE_RSYNC_CLIENT_UPLOAD_OPTIONS;

        /// <summary>
        /// The length limit is a long and the count limit is an int, so the length can hold values
        /// above int.MaxValue.
        /// </summary>
        public long CBT_FILE_RSYNC_CLIENT_UPLOAD_TOTAL_FILE_LEN_MAX;
        public int CBT_FILE_RSYNC_CLIENT_UPLOAD_TOTAL_FILE_COUNT_MAX;

        public string CBT_FILE_RSYNC_CLIENT_DOWNLOAD_OPTIONS;

        /// <summary>
        /// An unset try count stays 0; this class puts no lower bound on it.
        /// </summary>
        public int CBT_FILE_RSYNC_CLIENT_TRY_COUNT_MAX;

        public string CBT_FILE_RSYNC_SERVER_ACCOUNT_USERNAME;
        public string CBT_FILE_RSYNC_SERVER_ACCOUNT_PASSWORD;

        public string CBT_FILE_RSYNC_SERVER_SVC_NAME;

        /// <summary>
        /// The interval is stored as given; no unit or range is enforced here.
        /// </summary>
        private int _AutoSubmitResponseInterval;

        public int AutoSubmitResponseInterval
        {
            get
            {
                return this._AutoSubmitResponseInterval;
            }
            set
            {
                this._AutoSubmitResponseInterval = value;
            }
        }

        /// <summary>
        /// The flag is an int, not a bool, so any integer is accepted; this class defines no named
        /// values for it.
        /// </summary>
        private int _MoNFlag;

        public int MoNFlag
        {
            get
            {
                return this._MoNFlag;
            }
            set
            {
                this._MoNFlag = value;
            }
        }

        /// <summary>
        /// Like MoNFlag, this is an unchecked int.
        /// </summary>
        private int _ShenYFlag;

        public int ShenYFlag
        {
            get
            {
                return this._ShenYFlag;
            }
            set
            {
                this._ShenYFlag = value;
            }
        }


        /// <summary>
        /// The mode is a raw int; the class maps no enum onto it.
        /// </summary>
        public int CBT_EXTERNAL_APP_RUNTIME_ENVIRONMENT_MODE;

        public string WELSAVIO_SUBJECT_GRADE;

        /// <summary>
        /// Each of these four options is an independent int that defaults to 0.
        /// </summary>
        public int WELSAVIO_CBT_MK_LOCATION_OPTION;
        public int WELSAVIO_CBT_MK_OCCASION_OPTION;
        public int WELSAVIO_CBT_MK_ENVIRONMENT_OPTION;
        public int WELSAVIO_CBT_MK_INVOKE_OPTION;

        /// <summary>
        /// The two executable paths are stored separately and not checked for existence.
        /// </summary>
        public string WELSAVIO_CBT_MK_EXE_AM_FILE_PATH;
        public string WELSAVIO_CBT_MK_EXE_VM_FILE_PATH;

        /// <summary>
        /// These four timer intervals are independent ints with no checks; each starts at 0 until
        /// assigned.
        /// </summary>
        public int CBT_CLN_TIMER_INTERVAL_RESPONSE_SUBMIT;
        public int CBT_CLN_TIMER_INTERVAL_TIMING_DURATION_SUBMIT;
        public int CBT_CLN_TIMER_INTERVAL_TESTING_FINISH_REFRESH;
        public int CBT_CLN_TIMER_INTERVAL_MSG_LOAD;

        /// <summary>
        /// Stored as an int flag, so values other than 0 and 1 are kept as they are.
        /// </summary>
        private int _PhotoDisplayFlag;

        public int PhotoDisplayFlag
        {
            get
            {
                return this._PhotoDisplayFlag;
            }
            set
            {
                this._PhotoDisplayFlag = value;
            }
        }

        /// <summary>
        /// The option is an int with no validation.
        /// </summary>
        private int _TRDisplayViewWebBrowserFamilyUsingOption;

        public int TRDisplayViewWebBrowserFamilyUsingOption
        {
            get
            {
                return this._TRDisplayViewWebBrowserFamilyUsingOption;
            }
            set
            {
                this._TRDisplayViewWebBrowserFamilyUsingOption = value;
            }
        }

        /// <summary>
        /// Assigning this property directly skips serialization. The text is parsed only when
        /// GetResourceConfigSection is called, so malformed XML is not detected at assignment.
        /// </summary>
        private string _ResourceConfigContent;

        public string ResourceConfigContent
        {
            get
            {
                return this._ResourceConfigContent;
            }
            set
            {
                this._ResourceConfigContent = value;
            }
        }

        /// <summary>
        /// Each call deserializes ResourceConfigContent into a new object, so edits to that object
        /// are lost until they are passed to SetResourceConfigSection.
        /// </summary>
        public ResourceConfigSection GetResourceConfigSection()
        {
            // The XML is read through a ConfigSectionBase cast on the next line, whereas
            // GetPackageConfigSection calls DeserializeFromXml directly.
            ResourceConfigSection resourceConfigSection = new ResourceConfigSection();
            ((ConfigSectionBase)resourceConfigSection).DeserializeFromXml(this.ResourceConfigContent);
            return resourceConfigSection;
        }

        /// <summary>
        /// Serializes the section into the stored XML, replacing the previous content completely.
        /// </summary>
        public void SetResourceConfigSection(ResourceConfigSection configSection)
        {
            // Release builds remove this assert, so a null argument is not stopped here.
            Debug.Assert(configSection != null);
            this.ResourceConfigContent = configSection.SerializeToXml();
        }

        /// <summary>
        /// Like ResourceConfigContent, this raw XML is parsed only when the matching Get method
        /// runs.
        /// </summary>
        private string _DisplayViewConfigContent;

        public string DisplayViewConfigContent
        {
            get
            {
                return this._DisplayViewConfigContent;
            }
            set
            {
                this._DisplayViewConfigContent = value;
            }
        }

        /// <summary>
        /// Each call deserializes DisplayViewConfigContent into a new object; to keep changes,
        /// store them back with SetDisplayViewConfigSection.
        /// </summary>
        public DisplayViewConfigSection GetDisplayViewConfigSection()
        {
            // The new section is cast to ConfigSectionBase before deserializing, in the same way
            // as the resource section.
            DisplayViewConfigSection displayViewConfigSection = new DisplayViewConfigSection();
            ((ConfigSectionBase)displayViewConfigSection).DeserializeFromXml(this.DisplayViewConfigContent);
            return displayViewConfigSection;
        }

        /// <summary>
        /// Replaces the stored XML with the serialized section.
        /// </summary>
        public void SetDisplayViewConfigSection(DisplayViewConfigSection configSection)
        {
            // The assert works only in debug builds; release builds pass a null argument straight
            // on.
            Debug.Assert(configSection != null);
            this.DisplayViewConfigContent = configSection.SerializeToXml();
        }

        /// <summary>
        /// This class holds this content and the next two only as raw text, with no Get/Set section
        /// helpers to parse or serialize them.
        /// </summary>
        private string _SNSequenceConfigContent;

        public string SNSequenceConfigContent
        {
            get
            {
                return this._SNSequenceConfigContent;
            }
            set
            {
                this._SNSequenceConfigContent = value;
            }
        }

        private string _ExceptionConfigContent;

        public string ExceptionConfigContent
        {
            get
            {
                return this._ExceptionConfigContent;
            }
            set
            {
                this._ExceptionConfigContent = value;
            }
        }

        private string _TestingSessionConfigContent;

        public string TestingSessionConfigContent
        {
            get
            {
                return this._TestingSessionConfigContent;
            }
            set
            {
                this._TestingSessionConfigContent = value;
            }
        }

        /// <summary>
        /// This text is parsed into a PackageConfigSection only by GetPackageConfigSection.
        /// </summary>
        private string _PackageConfigContent;

        public string PackageConfigContent
        {
            get
            {
                return this._PackageConfigContent;
            }
            set
            {
                this._PackageConfigContent = value;
            }
        }

        /// <summary>
        /// Builds a new PackageConfigSection from the stored XML on every call, so changes must be
        /// written back with SetPackageConfigSection.
        /// </summary>
        public PackageConfigSection GetPackageConfigSection()
        {
            PackageConfigSection packageConfigSection = new PackageConfigSection();
            // Here DeserializeFromXml is called with no cast, unlike the resource and display view
            // readers.
            packageConfigSection.DeserializeFromXml(this.PackageConfigContent);
            return packageConfigSection;
        }

        /// <summary>
        /// Replaces PackageConfigContent with the serialized section.
        /// </summary>
        public void SetPackageConfigSection(PackageConfigSection configSection)
        {
            // The check is active only in debug builds.
            Debug.Assert(configSection != null);
            this.PackageConfigContent = configSection.SerializeToXml();
        }

        /// <summary>
        /// Unlike the configuration sections, the project is held as a CBTProject object, not as
        /// XML text.
        /// </summary>
        private CBTProject _Project;

        public CBTProject Project
        {
            get
            {
                return this._Project;
            }
            set
            {
                this._Project = value;
            }
        }

        /// <summary>
        /// The option is a plain int that reads 0 until assigned.
        /// </summary>
        public int CBT_HOST_IP_SOURCE_OPTION;
    }
}
