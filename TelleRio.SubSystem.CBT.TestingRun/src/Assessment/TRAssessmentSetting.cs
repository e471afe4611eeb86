/*
 * Holds the remaining-time tip value of an assessment and converts it to and from text using the
 * invariant culture. Because of that the text does not depend on the machine's locale: 1.5 is
 * always written and read as "1.5", never as "1,5".
 */
using System;
using System.Globalization;

namespace TelleRio.SubSystem.CBT.TestingRun.Assessment
{
    /// <summary>
    /// 评估设置：剩余时间提示的时刻（标准时间值）。
    /// </summary>
    public class TRAssessmentSetting
    {
        public static TRAssessmentSetting MakeWithEmpty()
        {
            return new TRAssessmentSetting(0f);
        }

        public TRAssessmentSetting(float tipTimingRemainValue)
        {
            TipTimingRemainValue = tipTimingRemainValue;
        }

        public float TipTimingRemainValue { get; set; }

        public TRAssessment Assessment { get; set; }

        public string GetTipTimingRemainValueString()
        {
            return TipTimingRemainValue.ToString(CultureInfo.InvariantCulture);
        }

        public void SetTipTimingRemainValueString(string value)
        {
            TipTimingRemainValue = float.Parse(value, CultureInfo.InvariantCulture);
        }

        public bool ExistsAssessment()
        {
            return Assessment != null;
        }

        public string GetAssessmentSID()
        {
            // Assessment must be set first, which ExistsAssessment checks; if Assessment is null,
            // this call throws NullReferenceException.
            return Assessment.SID;
        }

        public string GetTestingSID()
        {
            return Assessment.GetTestingSID();
        }
    }
}
