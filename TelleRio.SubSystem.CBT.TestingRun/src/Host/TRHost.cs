/*
 * TRHost ties a host SID, its HostInfo and an optional TRTesting together. Identity rests on SID
 * alone: Equals and GetHashCode ignore HostInfo and Testing, so two hosts with the same SID are
 * equal. The constructor without a SID gets one from HostBase.MakeSID, and the static Make
 * overloads are shorthands for the SID-taking constructor.
 */
using System;
using TelleRio.SubSystem.CBT.Model.Host;
using TelleRio.SubSystem.CBT.TestingRun.Testing;

namespace TelleRio.SubSystem.CBT.TestingRun.Host
{
    public class TRHost : HostBase
    {
        private String _SID;
        private HostInfo _HostInfo;
        private TRTesting _Testing;

        public TRHost(string sid, HostInfo hostInfo, TRTesting testing)
        {
            this.SID = sid;
            this.HostInfo = hostInfo;
            this.Testing = testing;
        }

        /// <summary>
        /// Used when the caller has no SID, so the base class supplies one.
        /// </summary>
        public TRHost(HostInfo hostInfo, TRTesting testing)
            : this(HostBase.MakeSID(), hostInfo, testing)
        { }

        /// <summary>
        /// Builds the HostInfo from name, MAC and IP before creating the host.
        /// </summary>
        public static TRHost Make(String sid, String hostName, String hostMAC, String hostIP, TRTesting testing)
        {
            return new TRHost(sid, new HostInfo(hostName, hostMAC, hostIP), testing);
        }

        public static TRHost Make(String sid, HostInfo hostInfo, TRTesting testing)
        {
            return new TRHost(sid, hostInfo, testing);
        }

        public String SID
        {
            get { return _SID; }
            protected set { _SID = value; }
        }

        public HostInfo HostInfo
        {
            get { return _HostInfo; }
            protected set { _HostInfo = value; }
        }

        public TRTesting Testing
        {
            get { return _Testing; }
            // Publicly settable and may be set to null to detach the testing, which ExistsTesting
            // then reports.
            set { _Testing = value; }
        }

        /// <summary>
        /// 判断是否对象存在测试
        /// </summary>
        /// <returns></returns>
        public bool ExistsTesting()
        {
            return (null != this.Testing);
        }

        /// <summary>
        /// 获取测试的SID
        /// </summary>
        /// <returns></returns>
        public String GetTestingSID()
        {
            // Returns null rather than throwing when no testing is attached.
            return ExistsTesting() ? this.Testing.SID : null;
        }

        public override string GetSID()
        {
            return this.SID;
        }

        public override HostInfo GetHostInfo()
        {
            return this.HostInfo;
        }

        public override int GetHashCode()
        {
            // The hash comes only from SID, matching Equals, so hosts can serve as dictionary keys
            // by SID.
            return this.SID.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // The static String.Equals treats two null SIDs as equal, and the is check also
            // accepts subclasses of TRHost.
            return (null != obj && obj is TRHost && String.Equals(((TRHost)obj).SID, this.SID) == true);
        }
    }
}
