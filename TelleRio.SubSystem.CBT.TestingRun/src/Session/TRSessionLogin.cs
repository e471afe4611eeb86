/*
 * Ties a testing session to its login state, its login address and the time of last communication.
 * The address is kept as a string: SetLoginHostInfo stores a HostInfo serialized to XML, and
 * GetLoginHostInfo parses it back, building a new HostInfo on each call.
 */
using System;


using static TelleRio.Biz.DataField.LoginState;

using TelleRio.SubSystem.CBT.Model.Host;
using TelleRio.SubSystem.CBT.Model.Assessment;

namespace TelleRio.SubSystem.CBT.TestingRun.Session
{
    public class TRSessionLogin
    {
        private TRSession _session;
        private LoginStateValue _loginState;
        private string _loginAddress;
        private DateTime _loginLastCommTime;

        public TRSessionLogin()
        {
        }

        /// <summary>
        /// LoginLastCommTime is not set here, so it keeps default(DateTime), which is
        /// DateTime.MinValue.
        /// </summary>
        public TRSessionLogin(TRSession session, LoginStateValue loginState, HostInfo hostInfo)
        {
            this.Session = session;
            LoginState = loginState;
            SetLoginHostInfo(hostInfo);
        }

        /// <summary>
        /// Takes the address string as it is, so it must be in the form
        /// HostInfo.LoadFromStringWithXml can parse if GetLoginHostInfo is to be used.
        /// </summary>
        public TRSessionLogin(TRSession session, LoginStateValue loginState, string loginAddress, DateTime loginLastCommTime)
        {
            this.Session = session;
            LoginState = loginState;
            LoginAddress = loginAddress;
            LoginLastCommTime = loginLastCommTime;
        }

        public TRSession Session
        {
            get { return _session; }
            set { _session = value; }
        }

        public LoginStateValue LoginState
        {
            get { return _loginState; }
            set { _loginState = value; }
        }

        public string LoginAddress
        {
            get { return _loginAddress; }
            set { _loginAddress = value; }
        }

        public DateTime LoginLastCommTime
        {
            get { return _loginLastCommTime; }
            set { _loginLastCommTime = value; }
        }

        /// <summary>
        /// The parameterless constructor leaves Session null, which this reports as false.
        /// </summary>
        public bool ExistsSession()
        {
            return (Session != null);
        }

        public void SetLoginHostInfo(HostInfo hostInfo)
        {
            LoginAddress = HostInfo.SaveToStringWithXml(hostInfo);
        }

        public HostInfo GetLoginHostInfo()
        {
            return HostInfo.LoadFromStringWithXml(LoginAddress);
        }
    }
}
