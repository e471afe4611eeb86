/*
 * Declares selection of a TRAssessment from a template assessment. The paper-select and
 * paper-select-counting services are passed in on each call rather than held, and text messages
 * are reported through MessageNotifing.
 */
using System;

using TelleRio.SubSystem.CBT.Service.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Select;
using TelleRio.Support.Functions;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Assessment
{
	public interface ITRAssessmentSelectService
	{
		event EventHandler<ObjectEventArgs<string>> MessageNotifing;

        TRAssessment SelectFromTemplate(TRAssessment assessment_template, ITRAssessmentPaperSelectService testingRunPaperSelect, ITRPaperSelectCountingService testingRunPaperSelectCounting);
	}
}
