/*
 * A session action that records a request to close one session, identified by SessionSID.
 * GetParamContent writes that SID into a small Params XML fragment and SetParamContent reads it
 * back, so a stored action is rebuilt by the second constructor followed by SetParamContent.
 */
using System;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.Model.Session;

namespace TelleRio.SubSystem.CBT.TestingRun.Session.Extends
{
    /// <summary>
    /// 关闭考试场次操作
    /// </summary>
    public class CloseSessionTestingSessionAction : TRSessionActionBase
    {
        private string _SessionSID;

        /// <summary>
        /// 会话场次SID
        /// </summary>
        public string SessionSID {
            get { return _SessionSID; }
            set { _SessionSID = value; }
        }

        /// <summary>
        /// New actions get a fresh SID from MakeSID.
        /// </summary>
        public CloseSessionTestingSessionAction(DateTime createTime, TRSessionTrace sessionTrace, string sessionSID):
            base(MakeSID(), createTime, sessionTrace)
        {
            SessionSID = sessionSID;
        }

        /// <summary>
        /// Leaves SessionSID null until SetParamContent is called.
        /// </summary>
        public CloseSessionTestingSessionAction(string sid, DateTime createTime, TRSessionTrace sessionTrace)
            :base(sid, createTime, sessionTrace)
        {
            
        }

        public override string GetParamContent()
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            System.Xml.XmlElement paramsEL = doc.CreateElement("Params");

            System.Xml.XmlElement sessionSIDEL = doc.CreateElement("SessionSID");
            sessionSIDEL.InnerText = this.SessionSID;
            paramsEL.AppendChild(sessionSIDEL);
            
            // For a SessionSID of "S1" this returns <Params><SessionSID>S1</SessionSID></Params>.
            return paramsEL.OuterXml;
        }

        public override void SetParamContent(string paramContent)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(paramContent);
            // Input without a Params root or SessionSID child makes SelectSingleNode return null,
            // and the following line then throws.
            System.Xml.XmlNode paramsNode = doc.SelectSingleNode("Params");

            System.Xml.XmlNode sessionSIDNode = paramsNode.SelectSingleNode("SessionSID");
            this.SessionSID = sessionSIDNode.InnerText;

        }

        public override SessionActionFamily GetFamily()
        {
            return TRSessionActionFamily.CloseSession;
        }
    }
}
