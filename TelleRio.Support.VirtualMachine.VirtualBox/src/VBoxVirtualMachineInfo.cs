/*
 * Holds one VirtualBox machine's SID, name and path, plus an optional list of host process names
 * to force-kill, and returns them through the VirtualMachineInfoBase getters. The name is the key
 * that the COM machine uses to find its IMachine and to name its guest session.
 */
using System.Collections.Generic;

namespace TelleRio.Support.VirtualMachine.VirtualBox
{
    public class VBoxVirtualMachineInfo : VirtualMachineInfoBase
    {
        #region Public Properties
        public string SID
        {
            get { return m_SID; }
            set { m_SID = value; }
        }
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        public string Path
        {
            get { return m_Path; }
            set { m_Path = value; }
        }

        /// <summary>
        /// The two shorter constructors leave this null, and only the three-argument constructor
        /// fills it, so callers test ExistsProcessNameWithKills before they use it.
        /// </summary>
        public List<string> ProcessNameWithKills
        {
            get { return m_ProcessNameWithKills; }
            protected set { m_ProcessNameWithKills = value; }
        }
        #endregion

        #region Constructors
        public VBoxVirtualMachineInfo()
            : base()
        {

        }
        public VBoxVirtualMachineInfo(string sid, string name)
            : this()
        {
            this.SID = sid;
            this.Name = name;
        }
        public VBoxVirtualMachineInfo(string sid, string name, IEnumerable<string> processNameWithKills)
            : this()
        {
            this.SID = sid;
            this.Name = name;
            this.ProcessNameWithKills = new List<string>();
            // The names go into a new list, so later changes to the caller's sequence do not show
            // here, and a null sequence makes AddRange throw ArgumentNullException.
            this.ProcessNameWithKills.AddRange(processNameWithKills);
        }
        #endregion

        #region Implements of VirtualMachineInfoBase
        public override string GetSID()
        {
            return this.SID;
        }
        public override string GetName()
        {
            return this.Name;
        }
        public override string GetPath()
        {
            return this.Path;
        }
        #endregion

        #region Public Methods
        public bool ExistsProcessNameWithKills()
        {
            // Returns false both for a null list and for an empty one, and true only when at least
            // one name is present.
            return (this.ProcessNameWithKills != null) && this.ProcessNameWithKills.Count > 0;
        }
        public IEnumerable<string> EnumProcessNameWithKills()
        {
            // Returns the live list, which may be null, and not a copy.
            return this.ProcessNameWithKills;
        }
        #endregion

        #region Private Members
        private string m_SID;
        private string m_Name;
        private string m_Path;
        private List<string> m_ProcessNameWithKills;
        #endregion
    }
}
