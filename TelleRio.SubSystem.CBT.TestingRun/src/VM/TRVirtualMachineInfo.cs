namespace TelleRio.SubSystem.CBT.TestingRun.VM
{
    /// <summary>
    /// 表示虚拟机信息。
    /// </summary>
    public class TRVirtualMachineInfo
    {
        /// <summary>
        /// Leaves every string null and UsingState at 0.
        /// </summary>
        public TRVirtualMachineInfo()
        {

        }

        /// <summary>
        /// 构造虚拟机信息。
        /// </summary>
        /// <param name="sid">系统识别号。</param>
        /// <param name="family">虚拟机系列名。</param>
        /// <param name="name">虚拟机名称。</param>
        /// <param name="code">虚拟机编码。</param>
        /// <param name="desc">虚拟机描述。</param>
        /// <param name="fileName">存储文件名称。</param>
        /// <param name="osAccountUsername">操作系统账户用户名。</param>
        /// <param name="osAccountPassword">操作系统账户用户登录口令明文。</param>
        /// <param name="usingState">启用状态值。</param>
        public TRVirtualMachineInfo(string sid, string family, string name, string code, string desc,
            string fileName, string osAccountUsername, string osAccountPassword,
            int usingState)
        {
            // All values are stored as given, with no checks.
            this.SID = sid;
            this.Family = family;
            this.Name = name;
            this.Code = code;
            this.Desc = desc;
            this.FileName = fileName;
            this.OSAccountUsername = osAccountUsername;
            this.OSAccountPassword = osAccountPassword;
            // UsingState is a plain int here rather than the UsingStateValue used by TRAssessment,
            // and no range check is made.
            this.UsingState = usingState;
        }

        /// <summary>
        /// 系统识别号。
        /// </summary>
        public string SID
        {
            get;
            set;
        }

        /// <summary>
        /// 虚拟机系列名。
        /// </summary>
        public string Family
        {
            get;
            set;
        }

        /// <summary>
        /// 虚拟机名称。
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// 虚拟机编码。
        /// </summary>
        public string Code
        {
            get;
            set;
        }

        /// <summary>
        /// 虚拟机描述。
        /// </summary>
        public string Desc
        {
            get;
            set;
        }

        /// <summary>
        /// 存储文件名称。
        /// </summary>
        public string FileName
        {
            get;
            set;
        }

        /// <summary>
        /// 操作系统账户用户名。
        /// </summary>
        public string OSAccountUsername
        {
            get;
            set;
        }

        /// <summary>
        /// 操作系统账户用户登录口令明文。
        /// </summary>
        public string OSAccountPassword
        {
            get;
            set;
        }

        /// <summary>
        /// 启用状态值。
        /// </summary>
        public int UsingState
        {
            get;
            set;
        }
    }
}
