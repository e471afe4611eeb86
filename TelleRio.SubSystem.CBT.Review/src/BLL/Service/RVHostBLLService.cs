/*
 * Reports the local machine's identity: host name and MAC come from WinHost, the IP from
 * HostInfo.GetLocalIP, and all three are gathered into a new HostInfo.
 */
using System.Transactions;
using Microsoft.Practices.EnterpriseLibrary.Data;

using TelleRio.Infrastructure.Runtime.Exp;

using TelleRio.Biz.Profile;
using TelleRio.Biz.Model;
using TelleRio.Biz.DataField;

using TelleRio.Biz.Model.Paper;
using TelleRio.Biz.Model.Template;
using TelleRio.SubSystem.CBT.Model.Host;
using TelleRio.SubSystem.CBT.QB.Exchange;
using TelleRio.Support.OS.Windows.Host;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.TestingRun;
using TelleRio.SubSystem.CBT.TestingRun.Apply;
using TelleRio.SubSystem.CBT.DAL.DAO;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Adaption;

using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Model.Paper.Timing.Bundle;
using TelleRio.Biz.Model.Paper.Timing;
using TelleRio.Biz.Model.Paper.Response;

using TelleRio.Support.Packaging;
using System.Data.Common;

namespace TelleRio.SubSystem.CBT.Review.BLL.Service
{
    public class RVHostBLLService
    {
        public RVHostBLLService() {
        }

        public string GetLocalHostIP()
        {
            return HostInfo.GetLocalIP();
        }

        public HostInfo GetLocalHostInfo()
        {
            // A new HostInfo is built on every call; nothing is cached in this service.
            HostInfo hostInfo = new HostInfo();
            hostInfo.Name = WinHost.GetHostName();
            // Goes through GetLocalHostIP so both public methods return the IP from the same
            // source.
            hostInfo.IP = this.GetLocalHostIP();
            hostInfo.MAC = WinHost.GetMAC();
            return hostInfo;
        }

    }
}
