/*
 * Turns a TRAssessment into a display attribute set that holds its name and its maximum timing
 * duration in minutes.
 */
using System;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.Model.Attribute.Extends.Ext;

namespace TelleRio.SubSystem.CBT.TestingRun.Assessment
{
	public class TRAssessmentExtAttributeValueAccessor
	{
		public TRAssessmentExtAttributeValueAccessor()
		{
		}

		/// <summary>
		/// Builds a new set on every call and reads the assessment's members directly, so the
		/// assessment must not be null.
		/// </summary>
		public static ExtAttributeValueSet GetExtAttributeValues(TRAssessment assessment)
		{
			ExtAttributeValueSet extAttributeValues = new ExtAttributeValueSet();

			extAttributeValues.SetAttributeValue(new ExtStringAttributeValue(@"名称：", assessment.Name));
			// The maximum duration is converted to minutes and shown as an integer; for a duration
			// that converts to 90 minutes, the entry reads "90 分钟".
			extAttributeValues.SetAttributeValue(new ExtStringAttributeValue(@"时长：", String.Format(@"{0} 分钟", assessment.TimingMaxDuration.ConvertTo(TimeValueUnit.Minute).ToIntegerValue())));

			return extAttributeValues;
		}
	}
}
