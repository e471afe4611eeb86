/*
 * Carries the identifiers needed to launch an assessment within a testing, plus the assessment
 * preprocess result stored as an XML string. SetAssessmentPreprocessResult writes that string and
 * GetAssessmentPreprocessResult parses it back. A result therefore has to be set, or the content
 * property filled, before it can be read.
 */
using System;

using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result;

namespace TelleRio.SubSystem.CBT.TestingRun.Data
{
    /// <summary>
    /// TR测评启动环境数据
    /// </summary>
    public class TRAssessmentLaunchContextData
    {
        private String _testingSID;
        private String _assessmentSID;
        private String _applyAssessmentSID;
        private String _assessmentPreprocessResultContent;

        public TRAssessmentLaunchContextData()
        {
        }
        public TRAssessmentLaunchContextData(String testingSID, String assessmentSID, String applyAssessmentSID, TRAssessmentPreprocessResult assessmentPreprocessResult)
        {
            this.TestingSID = testingSID;
            this.AssessmentSID = assessmentSID;
            this.ApplyAssessmentSID = applyAssessmentSID;
        }

        public String TestingSID { get => _testingSID; set => _testingSID = value; }
        public String AssessmentSID { get => _assessmentSID; set => _assessmentSID = value; }
        public String ApplyAssessmentSID { get => _applyAssessmentSID; set => _applyAssessmentSID = value; }
        public String AssessmentPreprocessResultContent { get => _assessmentPreprocessResultContent; set => _assessmentPreprocessResultContent = value; }

        public void SetAssessmentPreprocessResult(TRAssessmentPreprocessResult assessmentPreprocessResult)
        {
            // Keeps only the XML text produced by TRAssessmentPreprocessResult.SaveToXml, not the
            // object. Each later GetAssessmentPreprocessResult call rebuilds a new result from
            // that text.
            this.AssessmentPreprocessResultContent = TRAssessmentPreprocessResult.SaveToXml(assessmentPreprocessResult);
        }
        public TRAssessmentPreprocessResult GetAssessmentPreprocessResult()
        {
            // Null or empty content means nothing has been stored, so null is returned and the XML
            // loader is never called with empty text.
            if (String.IsNullOrEmpty(this.AssessmentPreprocessResultContent))
            {
                return null;
            }
            else
                return TRAssessmentPreprocessResult.LoadFromXml(this.AssessmentPreprocessResultContent);
        }
    }
}
