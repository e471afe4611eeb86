/*
 * Records the start of an assessment as a session action holding the assessment's SID and name.
 * The two values are stored as a small XML string, which GetParamContent writes and
 * SetParamContent reads back. The first constructor makes a new action with a generated SID; the
 * second takes an existing SID and leaves both values unset for SetParamContent or the setters to
 * fill.
 */
using System;

using System.Xml;

using TelleRio.SubSystem.CBT.Model.Session;

namespace TelleRio.SubSystem.CBT.TestingRun.Session.Extends
{
    public class BeginAssessmentTestingSessionAction : TRSessionActionBase
    {
        public BeginAssessmentTestingSessionAction(DateTime createTime, TRSessionTrace sessionTrace,
            string assessmentSID, string assessmentName)
            : base(SessionActionBase.MakeSID(), createTime, sessionTrace)
        {
            AssessmentSID = assessmentSID;
            AssessmentName = assessmentName;
        }

        public BeginAssessmentTestingSessionAction(string sid, DateTime createTime, TRSessionTrace sessionTrace)
            : base(sid, createTime, sessionTrace)
        {
        }

        private string _assessmentSID;
        public string AssessmentSID
        {
            get
            {
                return _assessmentSID;
            }
            set
            {
                _assessmentSID = value;
            }
        }

        private string _assessmentName;
        public string AssessmentName
        {
            get
            {
                return _assessmentName;
            }
            set
            {
                _assessmentName = value;
            }
        }

        /// <summary>
        /// For SID "A1" and name "Math" the result is
        /// &lt;Params&gt;&lt;AssessmentSID&gt;A1&lt;/AssessmentSID&gt;&lt;AssessmentName&gt;Math&lt;/AssessmentName&gt;&lt;/Params&gt;,
        /// and InnerText escapes markup characters in the values.
        /// </summary>
        public override string GetParamContent()
        {
            XmlDocument xDoc = new XmlDocument();

            XmlElement xeParams = xDoc.CreateElement("Params");

            XmlElement xeAssessmentSID = xDoc.CreateElement("AssessmentSID");
            xeAssessmentSID.InnerText = AssessmentSID;
            xeParams.AppendChild(xeAssessmentSID);

            XmlElement xeAssessmentName = xDoc.CreateElement("AssessmentName");
            xeAssessmentName.InnerText = AssessmentName;
            xeParams.AppendChild(xeAssessmentName);

            return xeParams.OuterXml;
        }

        /// <summary>
        /// Malformed XML makes LoadXml throw XmlException, and a root other than Params or a
        /// missing child element yields a null node, so the next member access throws
        /// NullReferenceException.
        /// </summary>
        public override void SetParamContent(string paramContent)
        {
            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(paramContent);

            XmlNode xnParams = xDoc.SelectSingleNode("Params");

            XmlNode xnAssessmentSID = xnParams.SelectSingleNode("AssessmentSID");
            XmlNode xnAssessmentName = xnParams.SelectSingleNode("AssessmentName");

            this.AssessmentSID = xnAssessmentSID.InnerText;
            this.AssessmentName = xnAssessmentName.InnerText;
        }

        public override SessionActionFamily GetFamily()
        {
            return TRSessionActionFamily.BeginAssessment;
        }
    }
}
