/*
 * Session action that records the end of an assessment and carries its SID and name. Its
 * parameters round-trip through a small XML fragment: GetParamContent writes a Params element with
 * AssessmentSID and AssessmentName children, and SetParamContent reads that same shape back. The
 * first constructor passes MakeSID() to the base as the SID. The second rebuilds an action from a
 * stored SID, and SetParamContent fills in the parameters.
 */
using System;
using TelleRio.SubSystem.CBT.Model.Session;
using System.Xml;

namespace TelleRio.SubSystem.CBT.TestingRun.Session.Extends
{
    public class EndAssessmentTestingSessionAction : TRSessionActionBase
    {
        private string __AssessmentSID = null;
        private string __AssessmentName = null;

        public string AssessmentSID
        {
            get { return __AssessmentSID; }
            set { __AssessmentSID = value; }
        }

        public string AssessmentName
        {
            get { return __AssessmentName; }
            set { __AssessmentName = value; }
        }

        public EndAssessmentTestingSessionAction(DateTime createTime, TRSessionTrace sessionTrace, string assessmentSID, string assessmentName)
            : base(MakeSID(), createTime, sessionTrace)
        {
            AssessmentSID = assessmentSID;
            AssessmentName = assessmentName;
        }

        public EndAssessmentTestingSessionAction(string sid, DateTime createTime, TRSessionTrace sessionTrace)
            : base(sid, createTime, sessionTrace)
        { }

        public override string GetParamContent()
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement paramsEle = xmlDoc.CreateElement("Params");

            //创建测评SID
            XmlElement assessmentSIDEle = xmlDoc.CreateElement("AssessmentSID");
            // Setting InnerText escapes markup characters, so a value containing < or & survives
            // the round trip.
            assessmentSIDEle.InnerText = AssessmentSID;
            paramsEle.AppendChild(assessmentSIDEle);

            //创建测评名称
            XmlElement assessmentNameEle = xmlDoc.CreateElement("AssessmentName");
            assessmentNameEle.InnerText = AssessmentName;
            paramsEle.AppendChild(assessmentNameEle);

            // The element is never appended to xmlDoc, but OuterXml still serializes it, for
            // example
            // <Params><AssessmentSID>a1</AssessmentSID><AssessmentName>Final</AssessmentName></Params>.
            return paramsEle.OuterXml;
        }

        public override void SetParamContent(string paramContent)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(paramContent);
            // The root element must be named Params. SelectSingleNode returns null for a missing
            // node, and the next SelectSingleNode or InnerText read then throws
            // NullReferenceException.
            XmlNode paramsEle = xmlDoc.SelectSingleNode("Params");

            XmlNode assessmentSIDEle = paramsEle.SelectSingleNode("AssessmentSID");
            XmlNode assessmentNameEle = paramsEle.SelectSingleNode("AssessmentName");

            AssessmentSID = assessmentSIDEle.InnerText;
            AssessmentName = assessmentNameEle.InnerText;
        }

        public override SessionActionFamily GetFamily()
        {
            return TRSessionActionFamily.EndAssessment;
        }
    }
}
