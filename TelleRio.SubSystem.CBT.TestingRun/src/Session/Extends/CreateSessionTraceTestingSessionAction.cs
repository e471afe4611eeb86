/*
 * Session action recording that a session trace was created; its one parameter, SessionTraceSID,
 * is kept as XML text. GetParamContent writes the SID inside a Params element, and SetParamContent
 * reads that same shape back, so the two must change together. The first constructor takes a new
 * action SID from MakeSID. The second restores an action with a known SID and leaves
 * SessionTraceSID unset until SetParamContent runs.
 */
using TelleRio.SubSystem.CBT.Model.Session;
using System;
using System.Xml;

namespace TelleRio.SubSystem.CBT.TestingRun.Session.Extends
{
    public class CreateSessionTraceTestingSessionAction : TRSessionActionBase
    {
        #region · 构造函数 ·

        #region · CreateSessionTraceTestingSessionAction ·

        /// <summary>
        ///
        /// </summary>
        /// <param name="createTime">创建时间</param>
        /// <param name="sessionTrace"></param>
        /// <param name="sessionTraceSID">会话追踪标识</param>
        public CreateSessionTraceTestingSessionAction( DateTime createTime, TRSessionTrace sessionTrace, string sessionTraceSID )
            : base( MakeSID(), createTime, sessionTrace )
        {
            this.SessionTraceSID = sessionTraceSID;
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="sid">会话动作标识</param>
        /// <param name="createTime">创建时间</param>
        /// <param name="sessionTrace"></param>
        public CreateSessionTraceTestingSessionAction( string sid, DateTime createTime, TRSessionTrace sessionTrace )
            : base( sid, createTime, sessionTrace ) { }

        #endregion

        #endregion

        #region · 会话追踪标识 - SessionTraceSID ·

        /// <summary>
        /// 会话追踪标识；
        /// </summary>
        private string _sessionTraceSID;

        /// <summary>
        /// 会话追踪标识；
        /// </summary>
        public string SessionTraceSID
        {
            get { return _sessionTraceSID; }
            set { _sessionTraceSID = value; }
        }

        #endregion

        public override string GetParamContent()
        {
            // The elements are never attached to xmlDocument; only the Params element's OuterXml
            // is returned, and InnerText escapes characters such as '<' and '&'.
            XmlDocument xmlDocument = new XmlDocument();

            // <Params></Params>
            XmlElement xmlEleParams = xmlDocument.CreateElement("Params");

            // <SessionTraceSID></SessionTraceSID>
            XmlElement xmlEleSessionTraceSID = xmlDocument.CreateElement("SessionTraceSID");
            {
                xmlEleSessionTraceSID.InnerText = this.SessionTraceSID;
            }
            xmlEleParams.AppendChild(xmlEleSessionTraceSID);

            return xmlEleParams.OuterXml;
        }

        public override void SetParamContent( string paramContent )
        {
            XmlDocument xmlDocument = new XmlDocument();

            // Throws XmlException if paramContent is not well-formed XML. A Params root with a
            // SessionTraceSID child is expected.
            xmlDocument.LoadXml(paramContent);

            XmlNode xmlNodeParams = xmlDocument.SelectSingleNode("Params");
            XmlNode xmlNodeSessionTraceSID = xmlNodeParams.SelectSingleNode("SessionTraceSID");
            this.SessionTraceSID = xmlNodeSessionTraceSID.InnerText;
        }

        public override SessionActionFamily GetFamily()
        {
            return TRSessionActionFamily.CreateSessionTrace;
        }
    }
}
